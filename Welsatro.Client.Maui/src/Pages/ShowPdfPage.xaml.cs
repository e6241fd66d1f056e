/*
 * Shows a PDF in a Syncfusion PdfViewer and leaves the page when more than one screen is found and
 * the carrier service does not allow a second screen. The url constructor asks the local HTTP
 * server for a stream through the container service and publishes LOG_CONTENT once it is loaded.
 * The parameterless constructor instead downloads AppConstants.LocalFilePath into a memory stream.
 * While visible, the page listens for DisplayService display changes and turns on screen security
 * protection; leaving undoes both and publishes STOP_LOGGING, and a display change with a
 * disallowed second screen can end in ClosePDF.
 */
using System.IO;
using System.Net;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Syncfusion.Maui.PdfViewer;

using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Maui.Utils;

namespace Welsatro.Client.Maui.Pages;

public partial class ShowPdfPage : ContentPage
{
    ILocalHttpServer httpServer;
    IContainerService containerService;
    PubSubService pubSubService;

    IScreenSecurity screenSecurity;
    private System.Timers.Timer screenCheckTimer;
    IBitDeviceCoordinator deviceCoordinator;
    CarrierService carrierService;
    string url;

    private readonly Shared.Dtos.Playlists.PlayContentDto _playContentDto;


    public ShowPdfPage(string url)
    {
        InitializeComponent();
        this.url = url;
        httpServer = App.Services?.GetRequiredService<ILocalHttpServer>();
        containerService = App.Services?.GetRequiredService<IContainerService>();
        pubSubService = App.Services?.GetRequiredService<PubSubService>();
        screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
        // Five-second timer; ClosePDF and StartScreenCheck stop or dispose it.
        screenCheckTimer = new System.Timers.Timer(5000);
        deviceCoordinator = App.Services.GetRequiredService<IBitDeviceCoordinator>();
        carrierService = App.Services.GetRequiredService<CarrierService>();

        // GetPdfStream is not awaited; this continuation runs only if it faults, and it posts the
        // alert to the main thread because the continuation may run on a pool thread.
        GetPdfStream().ContinueWith(t => MainThread.BeginInvokeOnMainThread(() => DisplayAlert("Error", "Unable to load the PDF", "Ok")), TaskContinuationOptions.OnlyOnFaulted);
        // Not awaited, so the constructor returns before the screen count is known and the check
        // runs alongside loading.
        StartScreenCheck();
    }

    public ShowPdfPage()
    {
        InitializeComponent();
        pubSubService = App.Services?.GetRequiredService<PubSubService>();
        screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
        deviceCoordinator = App.Services.GetRequiredService<IBitDeviceCoordinator>();
        carrierService = App.Services.GetRequiredService<CarrierService>();

        // A null path, or one not ending exactly in ".pdf" (so ".PDF" fails), shows an alert
        // instead of loading.
        if (AppConstants.LocalFilePath != null && AppConstants.LocalFilePath.EndsWith(".pdf"))
        {
            using var webClient = new WebClient();
            // DownloadData blocks the constructor until the whole file is in a byte array, which
            // is wrapped in a MemoryStream for the viewer.
            var memoryStram = new MemoryStream(webClient.DownloadData(AppConstants.LocalFilePath));
            pdfViewer.DocumentSource = memoryStram;
        }
        else
        {
            DisplayAlert("Error", "Invalid file path", "Ok");
        }
    }


    private async Task GetPdfStream()
    {
        // The viewer gets the stream only after the server call completes, and LOG_CONTENT is
        // published only when that succeeds.
        pdfViewer.DocumentSource = await httpServer.GetPdfStream(containerService, url, CancellationToken.None);
        pubSubService.Publish("LOG_CONTENT");
    }

    private async Task StartScreenCheck()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        // A null carrierService counts as a second screen not being allowed.
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;
        if (screenCount > 1 && allowSecondScreen == false)
        {
            // Either answer leads to the same result: the page is popped and the timer disposed.
            await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue.", "Yes", "No");
            await Navigation.PopAsync();
            screenCheckTimer?.Dispose();
        }
    }

    private async Task HandleDisplaysChanged(int screenCount)
    {
        // This method will only be called when displays change

        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;

        if (screenCount > 1 && allowSecondScreen == false)
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    var retry = true;
                    // allowSecondScreen never changes inside the loop, so the body runs once:
                    // after the alert, a recount of 1 ends the loop through this condition and the
                    // page stays, while a recount of 2 closes the PDF and clears retry.
                    while (retry && (screenCount > 1 && allowSecondScreen == false))
                    {
                        await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue. The PDF Page will close otherwise.", "Retry");
                        screenCount = await deviceCoordinator.GetScreenCountAsync();
                        if (screenCount > 1 && allowSecondScreen == false)
                        {
                            ClosePDF();
                            retry = false; //blindly set retry to false to break out of the loop if allowSecondScreen is false
                        }
                    }
                });
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Stops the timer once only one screen remains or a second screen is allowed; otherwise it
    /// leaves the timer running.
    /// </summary>
    private async Task ScreenCheckTimer_TickAsync()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        if (screenCount <= 1 || carrierService?.IsAllowedSecondScreen == true)
        {
            if (screenCheckTimer != null)
            {
                screenCheckTimer.Stop();
            }
        }
    }

    /// <summary>
    /// Any exception while stopping the timer, clearing the viewer or scheduling navigation is
    /// swallowed.
    /// </summary>
    private void ClosePDF()
    {
        try
        {
            // Stop the timer to prevent further triggers.
            if (screenCheckTimer != null)
            {
                screenCheckTimer.Stop();
                screenCheckTimer?.Dispose();
            }
            // Clear out the document source if needed.
            pdfViewer.DocumentSource = null;
            // Then pop the page on the UI thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                {
                    // Pops this page when something sits beneath it, otherwise falls back to the
                    // root page.
                    if (Application.Current?.MainPage.Navigation.NavigationStack.Count > 1)
                    {
                        await Application.Current.MainPage.Navigation.PopAsync();
                    }
                    else
                    {
                        await Application.Current.MainPage.Navigation.PopToRootAsync();
                    }
                }
            });
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Pops only when a page lies beneath this one, and ignores navigation failures.
    /// </summary>
    private async void OnBackClicked(object sender, EventArgs e)
    {
        try
        {
            if (Navigation.NavigationStack.Count > 1)
                await Navigation.PopAsync();
        }
        catch
        {
        }

    }
    /// <summary>
    /// Each appearance subscribes once and OnDisappearing unsubscribes once, which keeps the
    /// handler count balanced across repeated visits.
    /// </summary>
    protected override void OnAppearing()
    {
        // Subscribe to displays changed event
        DisplayService.OnDisplaysChanged += HandleDisplaysChanged;

        DisplayService.StartMonitoring();
        screenSecurity.ActivateScreenSecurityProtection();

        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        // Unsubscribe to avoid memory leaks
        DisplayService.OnDisplaysChanged -= HandleDisplaysChanged;

        DisplayService.StopMonitoring();

        // Pairs with the LOG_CONTENT published after loading.
        pubSubService.Publish("STOP_LOGGING", "stop_logging");
        screenSecurity.DeactivateScreenSecurityProtection();
        base.OnDisappearing();
    }
}
