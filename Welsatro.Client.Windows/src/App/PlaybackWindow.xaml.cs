/*
 * Hosts a Blazor web view that plays content and shields it from screen capture. The constructor
 * turns a tuple of arguments into root component parameters, and RefreshRootComponent does the
 * same again later. Once the web view is initialized, it sets a dark background, denies camera,
 * microphone and geolocation, and turns off zoom and browser shortcuts outside dev. It also
 * subscribes to a pub/sub close event and polls until Blazor's reconnection handler exists. Each
 * activation turns on DWM composition and monitor-only display affinity, and closing unsubscribes,
 * publishes two events and queues disposal of the web view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Services;

namespace App;

public partial class PlaybackWindow
{
    private const uint DwmEcDisableComposition = 0;
    private const uint DwmEcEnableComposition = 1;

    [DllImport("user32.dll")]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWindow, DisplayAffinity dwAffinity);

    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();

    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enabledFlag);
    
    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint enabled);

    public enum DisplayAffinity : uint
    {
        None = 0,
        /// <summary>
        /// Maps to the Win32 monitor-only affinity: the window shows on the monitor but appears
        /// blank in screen captures.
        /// </summary>
        Monitor = 0x00000001
    }

    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        SetWindowDisplayAffinity(new WindowInteropHelper(this).Handle, displayAffinity);
    }

    public static bool TrySetCompositionEnabled(bool enable)
    {
        try
        {
            // A true argument maps to case 0 and enables composition; false disables it.
            switch (enable ? 0 : 1)
            {
                case 0:
                    DwmEnableComposition(DwmEcEnableComposition);
                    break;
                default:
                    DwmEnableComposition(DwmEcDisableComposition);
                    break;
            }

            // DwmEnableComposition's result is ignored, so this returns false only when the native
            // call throws.
            return true;
        }
        catch
        {
            return false;
        }
    }
    
    private IServiceProvider? _services;
    private PlayContentDto? _preloadedContent;

    private Action? _unsubscribeCollectionChanged;

    public PlaybackWindow(object args, IServiceProvider services)
    {
        // InitializeComponent must run first because it creates rootComponent and webView.
        InitializeComponent();

        rootComponent.Parameters = BuildParameters(args);

        _services = webView.Services = services;

        webView.BlazorWebViewInitialized += WebView_OnBlazorWebViewInitialized;
    }

    private Dictionary<string, object?> BuildParameters(object args)
    {
        // Any other argument shape throws InvalidCastException. Note that Item4 and Item3 are
        // assigned before Item2, not in tuple order.
        var tuple = (Tuple<string, string, string, string, PlayContentDto>)args;

        _preloadedContent = tuple.Item5;

        return new Dictionary<string, object?>
        {
            { "ClientAppInfos", tuple.Item1 },
            { "ApplicationUrl", tuple.Item4 },
            { "ApplicationType", tuple.Item3 },
            { "UserAuthToken", tuple.Item2 },
            { "PreloadedContent", tuple.Item5 }
        };
    }

    /// <summary>
    /// Loops with no timeout until the script returns something other than the JSON text "null",
    /// yielding between attempts.
    /// </summary>
    private static async Task PreWebViewRendered(BlazorWebView webView)
    {
        while (true)
        {
            var result = await webView.WebView.ExecuteScriptAsync("Blazor.defaultReconnectionHandler._reconnectCallback");

            // ExecuteScriptAsync returns JSON, so an undefined or null callback both give the
            // string "null".
            if (result != "null")
            {
                break;
            }

            await Task.Yield();
        }
    }

    /// <summary>
    /// This handler is async void, so an exception thrown here is not observed by any caller.
    /// </summary>
    private async void WebView_OnBlazorWebViewInitialized(object? sender, BlazorWebViewInitializedEventArgs e)
    {
        if (webView.WebView is not null)
        {
            await webView.WebView.EnsureCoreWebView2Async();

            webView.WebView.DefaultBackgroundColor = ColorTranslator.FromHtml("#0f0f0f");

            webView.WebView.CoreWebView2.PermissionRequested += async (_, args) =>
            {
                args.Handled = true;
                args.State = args.PermissionKind is CoreWebView2PermissionKind.Camera
                    or CoreWebView2PermissionKind.Microphone
                    or CoreWebView2PermissionKind.Geolocation
                    ? CoreWebView2PermissionState.Deny
                    : CoreWebView2PermissionState.Allow;
            };

            var settings = webView.WebView.CoreWebView2.Settings;

            if (AppEnvironment.IsDev() is false)
            {
                settings.IsZoomControlEnabled = false;
                settings.AreBrowserAcceleratorKeysEnabled = false;
            }
        }

        // The unsubscribe action is kept so that OnClosing can remove this handler.
        _unsubscribeCollectionChanged = _services!.GetRequiredService<PubSubService>().Subscribe("OnClosePlaybackWindowEvent", WindowOnClosed);

        // Started without awaiting; any failure is not observed.
        _ = PreWebViewRendered(webView);
    }

    public void RefreshRootComponent(object args)
    {
        // Removing the component and adding it back re-renders it with the new parameters, which
        // need the same tuple shape as the constructor.
        webView.RootComponents.Remove(rootComponent);

        rootComponent.Parameters = BuildParameters(args);

        webView.RootComponents.Add(rootComponent);
    }

    private void Window_OnActivated(object? sender, EventArgs e)
    {
        TrySetCompositionEnabled(true);
        // The composition state read here is discarded.
        DwmIsCompositionEnabled(out _);
        SetDisplayAffinity(DisplayAffinity.Monitor); 
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        var pubService = _services?.GetRequiredService<PubSubService>();

        // Unsubscribing first stops a later close event from calling Close on a window that is
        // already closing.
        _unsubscribeCollectionChanged?.Invoke();
        
        pubService?.Publish("OnUncaughtExceptionEvent", null);
        
        pubService?.Publish("OnMainWindowCloseEvent");

        // Queued on the dispatcher rather than awaited, so disposal runs after OnClosing returns.
        Dispatcher.InvokeAsync(DisposeWebViewAsync);

        base.OnClosing(e);
    }
    
    private async Task WindowOnClosed(object? _)
    {
        Close();
    }

    private async Task DisposeWebViewAsync()
    {
        // The DisposeAsync task is discarded, so disposal errors are not observed.
        _ = webView?.DisposeAsync();
    }
}
