/*
 * Supplies device and platform facts to the shared client through UIKit and MAUI device APIs, so
 * it targets Apple platforms. The interface methods are async but finish synchronously, and some
 * of them return fixed values. The helpers below query screens, sysctl and DeviceInfo directly.
 */
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using UIKit;

namespace Welsatro.Client.Maui.Services;

public class MauiDeviceCoordinator : IBitDeviceCoordinator
{
    /// <summary>
    /// Holds the last value returned by GetScreenCountAsync; nothing else reads or writes it.
    /// </summary>
    private int screenCount = 0;

    #region IBitDeviceCoordinator Implementation
    // ReSharper disable once HeapView.ClosureAllocation
    public async Task ApplyTheme(bool isDark)
    {
        // Sets the MAUI theme first. It then hides the title in the title bar of the first UIKit
        // window's scene, if that window has a scene.
        Application.Current!.UserAppTheme = isDark ? AppTheme.Dark : AppTheme.Light;
        var scene = UIApplication.SharedApplication.Windows[0].WindowScene;
        if (scene != null)
            scene.Titlebar!.TitleVisibility =
                UITitlebarTitleVisibility.Hidden;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<string> GetDeviceIdAsync()
    {
        // Returns the vendor identifier as a string; the null-forgiving operators assume UIKit
        // supplies one.
        return UIDevice.CurrentDevice.IdentifierForVendor!.ToString()!;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<string> GetPlatformNameAsync()
    {
        // The checks run in order and the first match wins. GetSecondaryPlatformNameAsync uses the
        // same order with a maui- prefix, so iOS gives ios here and maui-ios there.
        if (AppPlatform.IsIOS)
        {
            return "ios";
        }

        if (AppPlatform.IsAndroid)
        {
            return "android";
        }

        if (AppPlatform.IsMacOS)
        {
            return "maccatalyst";
        }

        if (AppPlatform.IsWindows)
        {
            return "windows";
        }

        return "unknown";
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<int> GetScreenCountAsync()
    {
        // Refreshes the stored count on every call.
        screenCount = DisplayService.GetConnectedDisplays();
        return screenCount;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<string> GetSecondaryPlatformNameAsync()
    {
        if (AppPlatform.IsIOS)
        {
            return "maui-ios";
        }

        if (AppPlatform.IsAndroid)
        {
            return "maui-android";
        }

        if (AppPlatform.IsMacOS)
        {
            return "maui-maccatalyst";
        }

        if (AppPlatform.IsWindows)
        {
            return "maui-windows";
        }

        return "unknown";
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<bool> IsLaptopAsync()
    {
        // Always false, as are IsDeveloperModeEnabled and IsRemoteDesktop; SetSecureAsync does
        // nothing.
        return false;
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<bool> IsVirtualizedEnvironmentAsync()
    {
        // Only the Virtual device type counts, and Unknown maps to false.
        return Microsoft.Maui.Devices.DeviceInfo.Current.DeviceType switch
        {
            Microsoft.Maui.Devices.DeviceType.Physical => false,
            Microsoft.Maui.Devices.DeviceType.Virtual => true,
            _ => false
        };
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task SetSecureAsync(string secureKey = "")
    {
    }

    // ReSharper disable once HeapView.ClosureAllocation
    public async Task<bool> IsDeveloperModeEnabled()
    {
        return false;
    }

    #endregion

    #region Helpers
    public bool IsRemoteDesktop()
    {
        return false;
    }

    public bool HasMultipleScreensAsync()
    {
        // Synchronous despite its name; true when UIKit lists more than one screen.
        return UIScreen.Screens.Length > 1;
    }

    /// <summary>
    /// Checks whether the CPU features reported by sysctl indicate a hypervisor
    /// </summary>
    public bool IsRunningInVirtualMachineAsync()
    {
        try
        {
            // ReSharper disable once HeapView.ObjectAllocation
            using var process = new System.Diagnostics.Process();

            // ReSharper disable once HeapView.ObjectAllocation
            process.StartInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = "/usr/sbin/sysctl",
                Arguments = "machdep.cpu.features",
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            // Standard output is read to the end before WaitForExit, so the child process cannot
            // block on a full pipe.
            process.Start();
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();

            // Matches VMM anywhere in the feature list. A missing binary or any other exception
            // gives false.
            return output.Contains("VMM");
        }
        catch
        {
            return false;
        }
    }
    
    public async Task<string> GetSystemInfoAsync()
    {
        var manufacturer = Microsoft.Maui.Devices.DeviceInfo.Manufacturer;
        var model = Microsoft.Maui.Devices.DeviceInfo.Model;
        var deviceName = Microsoft.Maui.Devices.DeviceInfo.Name;
        var version = Microsoft.Maui.Devices.DeviceInfo.VersionString;
        var platform = Microsoft.Maui.Devices.DeviceInfo.Platform.ToString();
        var idiom = Microsoft.Maui.Devices.DeviceInfo.Idiom.ToString();
        var deviceType = Microsoft.Maui.Devices.DeviceInfo.DeviceType.ToString();

        // Builds five labelled lines joined by newlines: platform, device as manufacturer, model
        // and name, OS version, idiom and device type.
        return $"Platform: {platform}\n" +
               $"Device: {manufacturer} {model} ({deviceName})\n" +
               $"OS Version: {version}\n" +
               $"Idiom: {idiom}\n" +
               $"Device Type: {deviceType}";
    }
    #endregion
}
