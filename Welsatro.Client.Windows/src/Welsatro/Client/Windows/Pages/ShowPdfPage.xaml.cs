/*
 * Hosts a PDF in a window whose BlazorWebView receives the document as a Stream parameter named
 * "Stream". One constructor fetches the stream for a URL through the local HTTP server and the
 * container service. The other reads the file at AppConstants.LocalFilePath into memory. Both wire
 * the web view so that, once initialized, it gets its background and settings and Blazor is
 * started from script. Each activation requests DWM composition and sets the window's display
 * affinity to Monitor, and closing publishes STOP_LOGGING, which pairs with the LOG_CONTENT
 * published after a stream fetch succeeds.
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
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Windows.Pages;

public partial class ShowPdfPage : Window
{

    /// <summary>
    /// Action codes that EnableComposition hands to DwmEnableComposition: 0 turns composition off
    /// and 1 turns it on.
    /// </summary>
    private const uint DWM_EC_DISABLECOMPOSITION = 0;
    private const uint DWM_EC_ENABLECOMPOSITION = 1;

    /// <summary>
    /// Prevents what is being displayed in the window from being captured by screen capture software or hardware.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool SetWindowDisplayAffinity(IntPtr hwnd, WindowsDeviceCoordinator.DisplayAffinity affinity);
    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enabled);

    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint compositionAction);

    /// <summary>
    /// Sets the window's DisplayAffinity.
    /// </summary>
    public void SetDisplayAffinity(WindowsDeviceCoordinator.DisplayAffinity displayAffinity)
    {
        // Get the window handle (HWND)
        var hwnd = new WindowInteropHelper(this).Handle;

        // Set the desired display affinity
        SetWindowDisplayAffinity(hwnd, displayAffinity);
    }

    /// <summary>
    /// Returns true whenever the native call does not throw, because the status code from
    /// DwmEnableComposition is discarded; false only comes from an exception such as a missing
    /// dwmapi.dll entry point.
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
    /// <summary>
    /// Resolved only in the URL-taking constructor; the other constructor leaves httpServer and
    /// containerService null, so GetPdfStream and UpdateParameters rely on the first one.
    /// </summary>
    private ILocalHttpServer httpServer;
    private IContainerService containerService;
    private IServiceProvider Services;
    private PubSubService pubSubService;
    public ShowPdfPage(string url, IServiceProvider services)
    {
        InitializeComponent();
        this.url = url;
        // The same provider backs the Blazor components and the service lookups below.
        blazorWebViewControl.Services = Services = services;
        InitializeBlazorWebView();
        // With a null provider, the ?. leaves these fields null. GetPdfStream then throws a
        // NullReferenceException inside its task, which reaches the message box below.
        pubSubService = Services?.GetRequiredService<PubSubService>();
        httpServer = Services?.GetRequiredService<ILocalHttpServer>();
        containerService = Services?.GetRequiredService<IContainerService>();
        // GetPdfStream is started without awaiting. Only if its task faults does the continuation
        // run, and it marshals the message box onto the UI thread with Dispatcher.Invoke because
        // it may not run there.
        GetPdfStream().ContinueWith(t => Dispatcher.Invoke(() => MessageBox.Show("Unable to load the PDF")), TaskContinuationOptions.OnlyOnFaulted);
        rootComponent.Parameters = new Dictionary<string, object>
    {
        { "Stream", stream },
    };


    }

    private string url;
    private Stream stream;
    private readonly PlayContentDto _playContentDto;
    public ShowPdfPage(IServiceProvider services)
    {
        InitializeComponent();
        blazorWebViewControl.Services = Services = services;
        InitializeBlazorWebView();
        // String.EndsWith(string) is case-sensitive, so a path ending in ".PDF" takes the else
        // branch.
        if (Welsatro.Shared.AppConstants.LocalFilePath != null && Welsatro.Shared.AppConstants.LocalFilePath.EndsWith(".pdf"))
        {
            // DownloadData reads the whole resource synchronously on the UI thread into a byte
            // array, which then backs the MemoryStream given to the component.
            using var webClient = new System.Net.WebClient();
            byte[] pdfBytes = webClient.DownloadData(Welsatro.Shared.AppConstants.LocalFilePath);
            stream = new MemoryStream(pdfBytes);
        }
        else
        {
            // On this branch stream stays null. This constructor resolves no httpServer or
            // containerService on either branch.
            MessageBox.Show("Invalid file path");
        }
        pubSubService = Services?.GetRequiredService<PubSubService>();
        rootComponent.Parameters = new Dictionary<string, object>
    {
        { "Stream", stream },
    };
    }

    private void InitializeBlazorWebView()
    {
        // Runs after the BlazorWebView has created its WebView2 control. EnsureCoreWebView2Async
        // must finish before CoreWebView2.Settings can be read.
        blazorWebViewControl.BlazorWebViewInitialized += async (object a, BlazorWebViewInitializedEventArgs e) =>
        {
            if (blazorWebViewControl.WebView != null)
            {
                await blazorWebViewControl.WebView.EnsureCoreWebView2Async();
                blazorWebViewControl.WebView.DefaultBackgroundColor = ColorTranslator.FromHtml("#0D2960");
                var _webView2Settings = blazorWebViewControl.WebView.CoreWebView2.Settings;
                // Zoom controls and browser accelerator keys stay enabled only in the dev
                // environment.
                if (!AppEnvironment.IsDev())
                {
                    _webView2Settings.IsZoomControlEnabled = false;
                    _webView2Settings.AreBrowserAcceleratorKeysEnabled = false;
                }
            }
            // StartBlazor is fire-and-forget and runs whether or not WebView was null above.
            _ = StartBlazor(blazorWebViewControl);
        };

    }
    /// <summary>
    /// Re-runs Blazor.start() in the page, yielding between attempts, for as long as
    /// ExecuteScriptAsync returns the JSON text "null". Any other result ends the loop, and there
    /// is no limit on the number of attempts.
    /// </summary>
    private static async Task StartBlazor(BlazorWebView blazorWebView)
    {
        while (await blazorWebView.WebView.ExecuteScriptAsync("Blazor.start()") == "null")
        {
            await Task.Yield();
        }
    }
    /// <summary>
    /// Replaces the stream field with the one the local HTTP server returns for url, then publishes
    /// LOG_CONTENT. If the fetch throws, the publish is skipped and the returned task faults.
    /// </summary>
    private async Task GetPdfStream()
    {
        this.stream = await httpServer.GetPdfStream(containerService, url, CancellationToken.None);
        pubSubService.Publish("LOG_CONTENT");
    }


    /// <summary>
    /// Runs on every activation. Composition is requested first, because Monitor display affinity
    /// relies on desktop composition; the affinity is then applied to this window's HWND.
    /// </summary>
    private void Window_Activated(object sender, EventArgs e)
    {
        ShowPdfPage.EnableComposition(true);
        DwmIsCompositionEnabled(out _);

        SetDisplayAffinity(WindowsDeviceCoordinator.DisplayAffinity.Monitor);

    }
    /// <summary>
    /// Reloads only when the URL differs, so a repeated call with the same URL does nothing. The
    /// fetch is queued on the dispatcher instead of being awaited by the caller.
    /// </summary>
    internal void UpdateParameters(string args)
    {
        if (url != args)
        {
            url = args;
            this.Dispatcher.InvokeAsync(async () =>
            {
                await GetPdfStream();
            });
        }
    }
    /// <summary>
    /// STOP_LOGGING is published with "stop_logging" as its argument before the base closing logic
    /// runs.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        pubSubService.Publish("STOP_LOGGING", "stop_logging");
        base.OnClosing(e);
    }
}
