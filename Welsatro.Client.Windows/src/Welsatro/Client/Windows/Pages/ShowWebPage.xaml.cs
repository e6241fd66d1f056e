/*
 * Shows web content in a WebView2 control. It either loads the given URL directly or, for HTML
 * files, loads a URI that the local HTTP server resolves through the container service. Only the
 * resolved load publishes LOG_CONTENT. Closing publishes STOP_LOGGING and asks the container
 * service to close on a background task. Each activation requests DWM composition and sets display
 * affinity to Monitor so the content does not appear in screen captures.
 */
using System.ComponentModel;
using System.Windows;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared;
using Welsatro.Client.Core.Services.Contracts;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Windows.Pages;

public partial class ShowWebPage : Window
{

    private const uint DWM_EC_DISABLECOMPOSITION = 0;
    private const uint DWM_EC_ENABLECOMPOSITION = 1;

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
    /// True means only that the native call did not throw.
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
    private ILocalHttpServer httpServer;
    private IContainerService containerService;
    private PubSubService pubSubService;

    string url = default!;
    /// <summary>
    /// args[0] is the URL and args[1] the media type name; fewer than two elements throws
    /// IndexOutOfRangeException. For EMediaType.HTMLFile the URI is fetched asynchronously, with a
    /// message box if that fails. Any other type is loaded as given, and new Uri throws for a
    /// relative or malformed URL.
    /// </summary>
    public ShowWebPage(string[] args, ILocalHttpServer httpServer, IContainerService containerService, PubSubService pubSubService)
    {
        InitializeComponent();
        this.httpServer = httpServer;
        this.containerService = containerService;
        this.pubSubService = pubSubService;
        url = args[0];
        if (args[1] == EMediaType.HTMLFile.ToString())
            GetUri().ContinueWith(t => Dispatcher.Invoke(() => MessageBox.Show("Unable to load the page")), TaskContinuationOptions.OnlyOnFaulted);
        else
            this.webView2.Source = new Uri(args[0]);

        this.pubSubService = pubSubService;
    }
    /// <summary>
    /// Sets Source to the URI returned for url, then publishes LOG_CONTENT. A direct load from the
    /// constructor publishes nothing.
    /// </summary>
    private async Task GetUri() {
        this.webView2.Source = new Uri(await httpServer.GetWebUri(containerService, url, CancellationToken.None));
        pubSubService.Publish("LOG_CONTENT");
    }

    private void Window_Activated(object sender, EventArgs e)
    {
        ShowWebPage.EnableComposition(true);
        DwmIsCompositionEnabled(out _);

        SetDisplayAffinity(DisplayAffinity.Monitor);

    }
    /// <summary>
    /// CloseAsync(false) runs on the thread pool and is not awaited, so the window closes without
    /// waiting for it, and any exception stays in the discarded task.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        Task.Run(async () =>
        {
            await containerService.CloseAsync(false);
        });
        pubSubService.Publish("STOP_LOGGING", "stop_logging");
        base.OnClosing(e);
    }
    /// <summary>
    /// Only args[0] is compared: an equal URL is ignored, and a changed one is always resolved
    /// through GetUri whatever args[1] holds.
    /// </summary>
    public void UpdateParameters(string[] args)
    {
        if (url != args[0])
        {
            url = args[0];
            this.Dispatcher.InvokeAsync(async () =>
            {
                await GetUri();
            });
        }
    }
}
