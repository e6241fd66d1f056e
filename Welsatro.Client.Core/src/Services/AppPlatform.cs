namespace Welsatro.Client.Core.Services;

public static class AppPlatform
{
    /// <summary>
    /// Set by a host that shows the UI in a BlazorWebView.
    /// </summary>
    public static bool IsBlazorHybrid { get; set; }

    public static bool IsWindows => OperatingSystem.IsWindows();
    public static bool IsAndroid => OperatingSystem.IsAndroid();
    public static bool IsIOS => OperatingSystem.IsIOS() || OperatingSystem.IsMacCatalyst();
    public static bool IsMacOS => OperatingSystem.IsMacOS();
}
