/*
 * Hosts a WebView2 page whose address comes from the launch arguments. For any media type other
 * than HTMLFile, args[0] is loaded as a URI directly; for an HTML file, the local HTTP server
 * supplies the URI that gets loaded. Each activation sets the window's display affinity to
 * Monitor. Closing cancels the shared server token, closes the container on a background task and
 * publishes a closed notice. UpdateStartUrl swaps in a new path and reloads it through the server
 * on the dispatcher.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.ComponentModel;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Enums;

namespace App;

public partial class MainWindow : Window
{
    private const uint DWM_EC_DISABLECOMPOSITION = 0u;

    private const uint DWM_EC_ENABLECOMPOSITION = 1u;

    [DllImport("user32.dll")]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWnd, DisplayAffinity dwAffinity);

    private readonly ILocalHttpServer _httpServer;

    private readonly IContainerService _containerService;

    private readonly PubSubService _pubSubService;

    /// <summary>
    /// Shared by every GetWebUri call and cancelled once in OnClosing.
    /// </summary>
    private readonly CancellationTokenSource _serverCancellation = new();
    public enum DisplayAffinity : uint
    {
        None = 0,
        Monitor = 1
    }
    /// <summary>
    /// Holds the current path passed to GetWebUri; UpdateStartUrl compares against it to skip
    /// reloading an unchanged path.
    /// </summary>
    private string getSupportWebPath = string.Empty;

    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool isEnabled);

    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint uCompositionAction);
    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        var windowHandle = new WindowInteropHelper(this).Handle;
        SetWindowDisplayAffinity(windowHandle, displayAffinity);
    }
    public static bool SetCompositionEnabled(bool enable)
    {
        try
        {
            // True maps to action code 1 and false to 0 before the DWM call.
            uint compositionAction = enable ? DWM_EC_ENABLECOMPOSITION : DWM_EC_DISABLECOMPOSITION;
            DwmEnableComposition(compositionAction);
            return true;
        }
        catch
        {
            return false;
        }
    }


    public MainWindow(
        string[] args,
        ILocalHttpServer httpServer,
        IContainerService containerService,
        PubSubService pubSubService)
    {
        InitializeComponent();

        _httpServer = httpServer;

        _containerService = containerService;
        _pubSubService = pubSubService;

        // Both args[0] and args[1] are read, so at least two arguments must be supplied; args[1]
        // is compared with the HTMLFile name to choose the route.
        getSupportWebPath = args[0];

        if (args[1] != EMediaType.HTMLFile.ToString())
            WebView.Source = new Uri(args[0]);
        else
        {
            InitializeWebViewAsync();
        }

        _pubSubService = pubSubService;

    }

    private async Task InitializeWebViewAsync()
    {
        WebView.Source = new Uri((await _httpServer.GetWebUri(_containerService, getSupportWebPath, _serverCancellation.Token)));

        // This publish happens only after the server URI has been assigned to the view.
        _pubSubService.Publish(ResourceStrings.GetString(24900), null);
    }

    private void Window_Activated(object? sender, EventArgs e)
    {
        SetCompositionEnabled(true);
        DwmIsCompositionEnabled(out _);
        // Monitor affinity has Windows show this window's content only on the monitor, keeping it
        // out of screen captures.
        SetDisplayAffinity(DisplayAffinity.Monitor);
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        _serverCancellation.Cancel();
        _ = Task.Run(async () => await _containerService.CloseAsync(false));

        _pubSubService.Publish(RxChannel.PRODUCT_WEB_TEMPLETE_CLOSED, RxChannel.RELOAD_BIT_GEN);

        base.OnClosing(e);
    }

    public void UpdateStartUrl(string[] args)
    {
        if (getSupportWebPath != args[0])
        {
            getSupportWebPath = args[0];

            // WebView.Source is assigned on the UI thread, so the reload is queued on the
            // dispatcher; an unchanged args[0] skips this entirely.
            Dispatcher.InvokeAsync(SetUIPath);
        }
    }

    private async Task SetUIPath()
    {
        WebView.Source = new Uri((await _httpServer.GetWebUri(_containerService, getSupportWebPath, _serverCancellation.Token)));
    }
}
