namespace Welsatro.Client.Core.Services.Contracts;

/// <summary>
/// What the host tells about and does with the device (the Windows and MAUI hosts implement it).
/// </summary>
public interface IBitDeviceCoordinator
{
    Task ApplyTheme(bool isDark);
    Task<string> GetDeviceIdAsync();
    Task<string> GetPlatformNameAsync();
    Task<string> GetSecondaryPlatformNameAsync();
    Task<int> GetScreenCountAsync();
    Task<bool> IsLaptopAsync();
    Task<bool> IsVirtualizedEnvironmentAsync();
    Task<bool> IsDeveloperModeEnabled();
    bool IsRemoteDesktop();
    Task SetSecureAsync(string secureKey = "");
    bool HasMultipleScreensAsync();
    bool IsRunningInVirtualMachineAsync();
    Task<string> GetSystemInfoAsync();
}
