/*
 * Plays video content in a window whose Blazor root component takes its parameters from a
 * five-item tuple, given at construction or later through UpdateParameters. Once the BlazorWebView
 * is initialized, the window configures WebView2, subscribes to BACK_BTN_PRESSED so the page can
 * close the window, and starts Blazor from script. The subscription's unsubscribe action is kept
 * in pubSubDispose. On closing, that action is invoked, STOP_LOGGING and CLOSE_VIDEO are
 * published, and web view disposal is started. Each activation requests DWM composition and sets
 * display affinity to Monitor.
 */
using System.ComponentModel;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.Web.WebView2.Core;
using System.Drawing;
using System.Drawing.Text;
using Bit.BlazorUI;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Enums;
using Microsoft.Extensions.Caching.Memory;
using System.Windows.Threading;
using Microsoft.AspNetCore.Components;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Windows.Pages;

public partial class ShowVodPage : Window
{
    private IServiceProvider Services;
    /// <summary>
    /// Holds the PlayContentDto from the latest tuple; every GetParamsDict call rewrites it.
    /// </summary>
    PlayContentDto? contentDto;
    /// <summary>
    /// Unsubscribe action for BACK_BTN_PRESSED. It stays null until the web view has been
    /// initialized, which is why OnClosing calls it with ?..
    /// </summary>
    Action? pubSubDispose;

    private const uint DWM_EC_DISABLECOMPOSITION = 0;
    private const uint DWM_EC_ENABLECOMPOSITION = 1;

    /// <summary>
    /// Values passed to SetWindowDisplayAffinity: None clears the affinity, and Monitor limits the
    /// window's content to being shown on a monitor, so screen captures do not show it.
    /// </summary>
    public enum DisplayAffinity : uint
    {
        None = 0,
        Monitor = 0x1
    }

    /// <summary>
    /// Prevents what is being displayed in the window from being captured by screen capture software or hardware.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity affinity);
    [DllImport("user32.dll", SetLastError = true)] 
    private static extern bool SetProcessDPIAware();
    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enabled);

    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint compositionAction);

    /// <summary>
    /// Sets the window's DisplayAffinity.
    /// </summary>
    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        // Get the window handle (HWND)
        var hwnd = new WindowInteropHelper(this).Handle;

        // Set the desired display affinity
        SetWindowDisplayAffinity(hwnd, displayAffinity);
    }

    /// <summary>
    /// Reports only whether the native call threw; the returned status code is ignored.
    /// </summary>
    public static bool EnableComposition(bool enable)
    {
        try
        {
            if (enable == true)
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

    public ShowVodPage(object args, IServiceProvider services)
    {
        InitializeComponent();
        // Parameters are built before Services is assigned. GetParamsDict throws
        // InvalidCastException for anything other than the exact tuple type.
        BlazorRootComponent.Parameters = GetParamsDict(args);
        BlazorWebViewControl.Services = Services = services;
        BlazorWebViewControl.BlazorWebViewInitialized += async (object a, BlazorWebViewInitializedEventArgs e) =>
        {
            if (BlazorWebViewControl.WebView != null)
            {
                await BlazorWebViewControl.WebView.EnsureCoreWebView2Async();
                BlazorWebViewControl.WebView.DefaultBackgroundColor = ColorTranslator.FromHtml("#0D2960");
                var _webView2Settings = BlazorWebViewControl.WebView.CoreWebView2.Settings;
                if (!AppEnvironment.IsDev())
                {
                    _webView2Settings.IsZoomControlEnabled = false;
                    _webView2Settings.AreBrowserAcceleratorKeysEnabled = false;
                }
            }
            // GetRequiredService throws if PubSubService is not registered. The lookup runs inside
            // this handler, so the subscription only exists once initialization has fired.
            var _pubSubService = Services.GetRequiredService<PubSubService>();
            pubSubDispose = _pubSubService.Subscribe("BACK_BTN_PRESSED", async o =>
                {
                    // Pressing back in the page closes the window, which runs OnClosing and
                    // removes this subscription.
                    this.Close();
                });
            _ = StartBlazor(BlazorWebViewControl);
        };
    }

    Dictionary<string, object> GetParamsDict(object args) {
        // Tuple order is Source, SubtitleUrl, Thumbnails, QuizJson, PlayContentDto. Item2 maps to
        // SubtitleUrl and Item3 to Thumbnails, so callers must build the tuple in exactly that
        // order. A null args passes the cast and then throws NullReferenceException at Item5.
        var valueTupel = ((Tuple<string, string, string, string, PlayContentDto>)args);
        contentDto = valueTupel.Item5;
        return new Dictionary<string, object>
        {
            { "Source", valueTupel.Item1 },
            { "QuizJson", valueTupel.Item4 },
            { "Thumbnails", valueTupel.Item3 },
            { "SubtitleUrl", valueTupel.Item2 },
            { "PlayContentDto", valueTupel.Item5 },
        };
    }
    
    /// <summary>
    /// Repeats Blazor.start() with a yield between tries while the JSON-encoded result is the text
    /// "null", with no limit on tries.
    /// </summary>
    private static async Task StartBlazor(BlazorWebView blazorWebView)
    {
        while(await blazorWebView.WebView.ExecuteScriptAsync("Blazor.start()") == "null")
        {
            await Task.Yield();
        }
    }


    /// <summary>
    /// On every activation, composition is requested before the Monitor affinity is applied to this
    /// window's handle.
    /// </summary>
    private void Window_Activated(object sender, EventArgs e)
    {
        ShowVodPage.EnableComposition(true);
        DwmIsCompositionEnabled(out _);

        SetDisplayAffinity(DisplayAffinity.Monitor);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // With a null provider, both publications are skipped, but the unsubscribe and the
        // disposal still run.
        var _pubSubService = Services?.GetRequiredService<PubSubService>();
        _pubSubService?.Publish("STOP_LOGGING");
        _pubSubService?.Publish("CLOSE_VIDEO");
        pubSubDispose?.Invoke();
        // Disposal is started without awaiting, so base.OnClosing runs while the web view may
        // still be tearing down.
        _ = BazorClose();
        base.OnClosing(e);
    }
    /// <summary>
    /// The ValueTask from DisposeAsync is discarded, so this method completes without waiting for
    /// disposal.
    /// </summary>
    private async Task BazorClose() {
        BlazorWebViewControl?.DisposeAsync();
    }
    /// <summary>
    /// Removing and re-adding the same root component around the parameter change makes the web
    /// view mount it again with the new dictionary. GetParamsDict also updates contentDto as a side
    /// effect.
    /// </summary>
    public void UpdateParameters(object args)
    {
        BlazorWebViewControl.RootComponents.Remove(BlazorRootComponent);
        BlazorRootComponent.Parameters = GetParamsDict(args);
        BlazorWebViewControl.RootComponents.Add(BlazorRootComponent);
    }
}
