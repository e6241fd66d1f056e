/*
 * The device coordinator of a build for no device platform (plain net10.0, where MauiDeviceCoordinator's
 * UIKit calls don't exist): it applies the theme to the app and reports the machine as one physical
 * screen, as MauiDeviceCoordinator does for what it can't tell.
 */
namespace Welsatro.Client.Maui.Services;

public class PlainDeviceCoordinator : IBitDeviceCoordinator
{
    public async Task ApplyTheme(bool isDark)
    {
        Application.Current!.UserAppTheme = isDark ? AppTheme.Dark : AppTheme.Light;
    }

    public async Task<string> GetDeviceIdAsync() => Environment.MachineName;

    public async Task<string> GetPlatformNameAsync() => "unknown";

    public async Task<string> GetSecondaryPlatformNameAsync() => "unknown";

    public async Task<int> GetScreenCountAsync() => 1;

    public async Task<bool> IsLaptopAsync() => false;

    public async Task<bool> IsVirtualizedEnvironmentAsync() => false;

    public async Task SetSecureAsync(string secureKey = "")
    {
    }

    public async Task<bool> IsDeveloperModeEnabled() => false;

    public bool IsRemoteDesktop() => false;

    public bool HasMultipleScreensAsync() => false;

    public bool IsRunningInVirtualMachineAsync() => false;

    public async Task<string> GetSystemInfoAsync() => $"Platform: {Environment.OSVersion}\nDevice: {Environment.MachineName}";
}
