/*
 * Counts online displays through CoreGraphics and reports changes to subscribers. StartMonitoring
 * registers a native reconfiguration callback that recounts displays and raises OnDisplaysChanged
 * with the new count, and StopMonitoring unregisters it; all state is static and process-wide.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Welsatro;

public class DisplayService
{
    [DllImport("/System/Library/Frameworks/CoreGraphics.framework/CoreGraphics", EntryPoint = "CGGetOnlineDisplayList")]
    static extern int CGGetOnlineDisplayList(uint maxDisplays, [Out] uint[] activeDisplays, out uint displayCount);

    public static event Func<int, Task> OnDisplaysChanged;

    public static int GetConnectedDisplays()
    {
        // The 16 passed as maxDisplays caps the reported count, so the result never exceeds 16.
        var displayIds = new uint[16];

        // Zero means success; any error code falls back to reporting one display.
        if (CGGetOnlineDisplayList(16, displayIds, out var displayCount) == 0)
        {
            var displays = (int)displayCount;
            return displays;
        }
        else
        {
            return 1;
        }
    }

    [DllImport("/System/Library/Frameworks/CoreGraphics.framework/CoreGraphics", EntryPoint = "CGDisplayRegisterReconfigurationCallback")]
    private static extern void CGDisplayRegisterReconfigurationCallback(DisplayReconfigurationCallback callback, nint userInfo);

    [DllImport("/System/Library/Frameworks/CoreGraphics.framework/CoreGraphics", EntryPoint = "CGDisplayRemoveReconfigurationCallback")]
    private static extern void CGDisplayRemoveReconfigurationCallback(DisplayReconfigurationCallback callback, nint userInfo);

    private delegate void DisplayReconfigurationCallback(uint display, uint flags, nint userInfo);

    /// <summary>
    /// The static field keeps the delegate alive while native code holds its pointer, and lets
    /// removal pass the identical delegate registered.
    /// </summary>
    static DisplayReconfigurationCallback displayCallback = new DisplayReconfigurationCallback(OnDisplayChanged);

    public static void StartMonitoring()
    {
        CGDisplayRegisterReconfigurationCallback(displayCallback, nint.Zero);
    }

    public static void StopMonitoring()
    {
        CGDisplayRemoveReconfigurationCallback(displayCallback, nint.Zero);
    }

    private static void OnDisplayChanged(uint display, uint flags, nint userInfo)
    {
        // The display id and flags are ignored; every notification triggers a full recount.
        var displays = GetConnectedDisplays();

        OnDisplaysChanged?.Invoke(displays);
    }
}
