/*
 * Reports Windows device facts and applies window-level display settings for the client through
 * IBitDeviceCoordinator. It uses WMI queries, Win32 and DWM calls through P/Invoke, and Windows
 * Forms state. The coordinator keeps no instance state, so each method runs its own queries at the
 * time it is called. The affinity and theme methods act on Application.OpenForms, so they affect
 * only the forms open at that moment. Apart from GetScreenCountAsync awaiting IsLaptopAsync, none
 * of the async methods awaits anything, so they all finish synchronously.
 */
using App;
using Babel.Licensing;
using Microsoft.Extensions.Configuration;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Licensing;
using System;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Welsatro.Client.Windows.Services;

public class WindowsDeviceCoordinator : IBitDeviceCoordinator
{
    /// <summary>
    /// The values are passed unchanged to the native SetWindowDisplayAffinity call: None clears the
    /// setting, and Monitor asks Windows to show the window only on a physical monitor, which keeps
    /// its content out of screen captures.
    /// </summary>
    public enum DisplayAffinity : uint
    {
        None = 0,
        Monitor = 0x00000001,
    }

    private const int SM_CMONITORS = 80; // Number of display monitors
    /// <summary>
    /// These are the only two flags DwmEnableComposition receives: 0 turns composition off and 1
    /// turns it on.
    /// </summary>
    const uint DWM_EC_DISABLECOMPOSITION = 0;
    const uint DWM_EC_ENABLECOMPOSITION = 1;

    [DllImport("user32.dll")]
    private static extern int GetSystemMetrics(int nIndex);

    [DllImport("user32.dll", EntryPoint = "SetWindowDisplayAffinity")]
    private static extern bool NativeSetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity affinity);

    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();
    
    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enable);
    
    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint state);

    /// <summary>
    /// Handles a single window and passes back the native success flag as it is.
    /// </summary>
    private bool SetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity affinity)
    {
        return NativeSetWindowDisplayAffinity(hwnd, affinity);
    }

    /// <summary>
    /// Applies the affinity to every form open at call time; forms opened later keep their own
    /// setting. The per-form results are not checked, and the method returns true in every case.
    /// </summary>
    private bool SetWindowDisplayAffinity(DisplayAffinity affinity)
    {
        foreach (Form form in Application.OpenForms)
        {
            NativeSetWindowDisplayAffinity(form.Handle, affinity);
        }
        return true;
    }

    /// <summary>
    /// The first step of the start's display set-up (App.Startup.ConfigureDisplay): visual styles, then text
    /// rendering, then DPI, as ApplicationConfiguration.Initialize does them.
    /// </summary>
    public static int MapStateCode(int code) => code & 1;

    /// <summary>
    /// The HRESULT from DwmEnableComposition is not inspected, so true means only that the call did
    /// not throw; an exception such as a missing entry point yields false.
    /// </summary>
    public static bool EnableComposition(bool enable)
    {
        try
        {
            if (enable)
            {
                DwmEnableComposition(DWM_EC_ENABLECOMPOSITION);
            }
            else
            {
                DwmEnableComposition(DWM_EC_DISABLECOMPOSITION);
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    public async Task ApplyTheme(bool isDark)
    {
        // The app-wide color mode is set first; only after that is the caption color of the first
        // open form changed.
        Application.SetColorMode(isDark
            ? SystemColorMode.Dark
            : SystemColorMode.Classic);

        // With no forms open, only the color mode changes.
        if (Application.OpenForms.Count > 0)
        {
            Application.OpenForms[0].FormCaptionBackColor = ColorTranslator.FromHtml(isDark
                ? Welsatro.Client.Core.Styles.ThemeColors.PrimaryDarkBgColor
                : Welsatro.Client.Core.Styles.ThemeColors.PrimaryLightBgColor);
        }
    }

    public async Task<string> GetDeviceIdAsync()
    {
        // The key comes entirely from HardwareId.ToMachineKey; no caching happens here.
        return new HardwareId().ToMachineKey(5);
    }

    public async Task<string> GetPlatformNameAsync()
    {
        return Constant.WindowsPlatformName;

    }

    public async Task<string> GetSecondaryPlatformNameAsync()
    {
        return Constant.HardMacKick;
    }

    /// <summary>
    /// Both the normal path and the exception path return GetSystemMetrics(SM_CMONITORS), so a WMI
    /// failure still produces the monitor count.
    /// </summary>
    public async Task<int> GetScreenCountAsync()
    {
        try
        {
            int n = 0;
            using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Battery");
            foreach (ManagementObject obj in searcher.Get())
            {
                var lengthype = obj["ChassisLength"];
                var mphysType = obj["MPhysicalPresence"];
                if (Convert.ToBoolean(obj["BatteryStatus"]))
                {
                    n++;

                    if (!await this.IsLaptopAsync())
                    {
                        if (Convert.ToInt32(lengthype) > 0 || Convert.ToInt32(mphysType) > 0)
                        {
                            float pheigy = (Convert.ToInt32(lengthype)) / 2.54f;
                            float mheigy = (Convert.ToInt32(mphysType)) / 2.54f;
                            var slat = Math.Sqrt(Math.Pow(pheigy, 2) + Math.Pow(mheigy, 2));
                            if (slat > 29)
                            {
                                n++;
                            }
                        }

                        if (Convert.ToInt32(lengthype) == 0 || Convert.ToInt32(mphysType) == 0)
                        {
                            n++;
                        }
                    }
                }
            }

            return GetSystemMetrics(SM_CMONITORS);
        }
        catch
        {
            return GetSystemMetrics(SM_CMONITORS);
        }
    }

    /// <summary>
    /// Returns true as soon as it finds a Win32_Battery instance whose BatteryStatus converts to a
    /// non-empty string, and false when there are no such instances.
    /// </summary>
    public async Task<bool> IsLaptopAsync()
    {
        try
        {
            using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Battery");
            using var results = searcher.Get();
            foreach (ManagementBaseObject obj in results)
            {
                var status = Convert.ToString(obj["BatteryStatus"]);
                _ = Convert.ToString(obj["PowerManagementCapabilities"]);
                if (!string.IsNullOrEmpty(status))
                {
                    return true;
                }
            }

            return false;
        }
        catch
        {
            return true; // Assume laptop if detection fails
        }
    }

    public async Task<bool> IsVirtualizedEnvironmentAsync()
    {
        // A new license is created and validated on every call.
        ILicenseManager _licenseManager = new SignedLicenseManager();
        var license = _licenseManager.Create();
        try
        {
            // The result depends only on whether Validate throws: a throw gives true, and a normal
            // return gives false.
            _licenseManager.Validate(license);
            return false;
        }
        catch
        {
            return true; // license failed
        }
    }

    public async Task<bool> IsDeveloperModeEnabled()
    {
        return false;
    }

    public bool IsRemoteDesktop()
    {
        // True when the process runs inside a Remote Desktop session.
        return SystemInformation.TerminalServerSession;
    }

    public async Task SetSecureAsync(string secureKey = "")
    {
        // The comparison is exact and case-sensitive. Only "noPermission" clears the affinity; any
        // other value, including the default empty string, sets Monitor.
        if (secureKey == "noPermission")
        {
            SetWindowDisplayAffinity(DisplayAffinity.None);
            return;
        }

        SetWindowDisplayAffinity(DisplayAffinity.Monitor);
    }

    public bool HasMultipleScreensAsync()
    {
        // Counts the screens Windows Forms enumerates at call time, so two attached monitors give
        // true.
        return System.Windows.Forms.Screen.AllScreens.Length > 1;
    }

    public bool IsRunningInVirtualMachineAsync()
    {
        try
        {
            // Check for VM indicators
            using var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_ComputerSystem");
            // Returns during the first loop pass, so only the first Win32_ComputerSystem instance
            // is checked. Contains is case-sensitive, so a model of "VMware7,1" gives true while
            // "vmware" does not.
            foreach (ManagementObject obj in searcher.Get())
            {
                string model = obj["Model"]?.ToString() ?? "";
                string manufacturer = obj["Manufacturer"]?.ToString() ?? "";

                // Common VM indicators
                return model.Contains("Virtual") ||
                    model.Contains("VMware") ||
                    model.Contains("VirtualBox") ||
                    model.Contains("Virtual") && manufacturer.Contains("Microsoft Corporation");
            }
        }
        catch
        {
            // ignore
        }

        // Reached when the query yields no instances or throws.
        return false;
    }

    public async Task<string> GetSystemInfoAsync()
    {
        try
        {
            // Every line ends in CRLF, so the block shows as separate lines in Windows text
            // controls.
            string OSVersion = $"OS: {Environment.OSVersion.VersionString}\r\n";
            string netDomain = $"Net Domain: NA" + $"\r\n";
            string hostName = $"Host Name: {Environment.MachineName}" + $"\r\n";

            return $"-Version Info-\r\n" +
                $"System-Version: {Client.Core.BuildInfo.Version}" + $"\r\n" +
                OSVersion +
                netDomain +
                hostName;
        }
        catch
        {
            // For a string, default is null, so callers must handle a null result.
            return default;
        }
    }
}
