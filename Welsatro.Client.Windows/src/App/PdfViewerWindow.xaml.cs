/*
 * Hosts a Blazor WebView window that shows a PDF stream, passed to the root component as its
 * Content parameter. The stream comes either from the local HTTP server for a URL or from
 * downloading AppConstants.LocalFilePath. Window activation turns desktop composition on and
 * applies a monitor display affinity to the window handle. The window talks to the rest of the app
 * through PubSubService: it announces a loaded PDF, and on close it publishes the preview-off
 * topic.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shell;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Services;

namespace App;

public partial class PdfViewerWindow
{
    /// <summary>
    /// Action codes passed to DwmEnableComposition by SetCompositionEnabled.
    /// </summary>
    private const uint DWM_EC_DISABLECOMPOSITION = 0;
    private const uint DWM_EC_ENABLECOMPOSITION  = 1;

    private string                       url;
    private IServiceProvider             _serviceProvider;
    private Stream                       _content;
    /// <summary>
    /// Declared readonly but never assigned in this class, so it keeps its default value.
    /// </summary>
    private readonly PlayContentDto      _playContentDto;
    private          ILocalHttpServer    _localHttpServer;
    private          IContainerService   _containerService;
    private          PubSubService       _pubSubService;

    #region Display Affinity

    /// <summary>
    /// Needs a created window handle, so it is called from Window_Activated rather than the
    /// constructor.
    /// </summary>
    public void SetDisplayAffinity(WindowsDeviceCoordinator.DisplayAffinity displayAffinity)
    {
        SetWindowDisplayAffinity(new WindowInteropHelper(this).Handle, displayAffinity);
    }
    
    // Windows API for window display affinity
    [DllImport("user32.dll")]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWnd, WindowsDeviceCoordinator.DisplayAffinity dwAffinity);

    // Windows API
    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enabled);

    // Windows API
    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint compositionAction);
    
    /// <summary>
    /// True only means the native call did not throw; the value DwmEnableComposition returns is not
    /// looked at.
    /// </summary>
    public static bool SetCompositionEnabled(bool enable)
    {
        try
        {
            if (enable) DwmEnableComposition(DWM_EC_ENABLECOMPOSITION);
            else DwmEnableComposition(DWM_EC_DISABLECOMPOSITION);

            return true;
        }
        catch
        {
            return false;
        }
    }

    #endregion
    
    
    public PdfViewerWindow(string url, IServiceProvider services)
    {
        this.url = url;
        InitializeComponent();
        webView.Services = _serviceProvider = services;
        webView.BlazorWebViewInitialized += BlazorWebView_BlazorWebViewInitialized;
        _pubSubService = _serviceProvider?.GetRequiredService<PubSubService>();
        _localHttpServer = _serviceProvider?.GetRequiredService<ILocalHttpServer>();
        _containerService = _serviceProvider?.GetRequiredService<IContainerService>();
        // Blocks until the stream is fetched, because the Content parameter below is built from
        // _content at that moment.
        Task.Run(() => LoadPdf()).GetAwaiter().GetResult();

        rootComponent.Parameters = new Dictionary<string, object> { { "Content", _content } };
    }

    public PdfViewerWindow(IServiceProvider services)
    {
        InitializeComponent();
        webView.Services = _serviceProvider = services;
        webView.BlazorWebViewInitialized += BlazorWebView_BlazorWebViewInitialized;
        _pubSubService = _serviceProvider?.GetRequiredService<PubSubService>();

        // The extension check is an exact, case-sensitive suffix match, so "a.PDF" falls through
        // to the message box and Content stays null.
        if (AppConstants.LocalFilePath != null && AppConstants.LocalFilePath.EndsWith(".pdf"))
        {
            // WebClient accepts local paths as file URIs as well as web addresses, reading the
            // whole file into memory.
            using var wb = new WebClient();
            var binaryFile = wb.DownloadData(AppConstants.LocalFilePath);
            _content = new MemoryStream(binaryFile);
        }
        else
        {
            MessageBox.Show("This file type is not supported");
        }
        
        rootComponent.Parameters = new Dictionary<string, object> { { "Content", _content } };
    }
    
    /// <summary>
    /// Runs once the inner WebView2 control exists; CoreWebView2 must be ensured before its
    /// settings or events can be touched.
    /// </summary>
    private async void BlazorWebView_BlazorWebViewInitialized(object? sender, BlazorWebViewInitializedEventArgs e)
    {
        if (webView.WebView != null)
        {
            await webView.WebView.EnsureCoreWebView2Async();
            webView.WebView.DefaultBackgroundColor = ColorTranslator.FromHtml(AppConstants.AppColor);
            
            webView.WebView.CoreWebView2.PermissionRequested += async (_, args) =>
            {
                args.Handled = true;
                // Camera, microphone and geolocation requests are denied; every other permission
                // kind, such as clipboard read, is allowed.
                args.State = args.PermissionKind is CoreWebView2PermissionKind.Camera
                    or CoreWebView2PermissionKind.Microphone
                    or CoreWebView2PermissionKind.Geolocation
                    ? CoreWebView2PermissionState.Deny
                    : CoreWebView2PermissionState.Allow;
            };
            
            var js = webView.WebView.CoreWebView2.Settings;

            // Outside development builds, users cannot zoom or use browser shortcuts such as
            // reload or find.
            if (!AppEnvironment.IsDev())
            {
                js.IsZoomControlEnabled = false;
                js.AreBrowserAcceleratorKeysEnabled = false;
            }
        }
        
        // Discarded on purpose, so the handler returns without waiting for the page.
        _ = WaitForBlazorLoading(webView);
    }

    private static async Task WaitForBlazorLoading(BlazorWebView blazorWebView)
    {
        // ExecuteScriptAsync returns a JSON-encoded result, so the string value arrives wrapped in
        // quotes.
        while (await blazorWebView.WebView.ExecuteScriptAsync("document.readyState") != "\"complete\"")
        {
            await Task.Yield();
        }
    }
    
    private async Task LoadPdf()
    {
        _content = await _localHttpServer.GetPdfStream(_containerService, url, CancellationToken.None);
        // Raised after _content has been replaced, with a null payload.
        _pubSubService.Publish("PdfViewer.ContentLoaded", null);
    }
    
    internal void NavigateToUrl(string url)
    {
        // Re-navigating to the current URL is a no-op, so the same PDF is not fetched twice.
        if (this.url != url)
        {
            this.url = url;
            
            // Queued on the UI dispatcher and not awaited, so the caller returns before loading
            // finishes.
            Dispatcher.InvokeAsync(async () =>
            {
                await LoadConfig();
            });
            
        }
    }

    private async Task LoadConfig()
    {
        await LoadPdf();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // Tells the print controller to switch preview off before the window closes.
        _pubSubService.Publish("PrintController.Print", AppTopics.PreViewOff);
        base.OnClosing(e);
    }
    
    private void Window_Activated(object sender, EventArgs e)
    {
        // Turns composition on again on each activation, before the affinity is applied.
        SetCompositionEnabled(true);
        var hr = DwmIsCompositionEnabled(out bool enabled);
        SetDisplayAffinity(WindowsDeviceCoordinator.DisplayAffinity.Monitor);
    }
}
