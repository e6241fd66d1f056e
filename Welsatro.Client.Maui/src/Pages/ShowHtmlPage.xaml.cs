/*
 * Shows content in a web view with screen-capture protection on, and closes it when a second
 * display is found and the carrier does not allow one. The constructor resolves its services from
 * App.Services and reads the content location from args[0] and a media type name from args[1].
 * HTML content is loaded from an address supplied by the local HTTP server, and any other type is
 * loaded straight from args[0]. Both paths then run a one-off screen count check. Protection is
 * switched on when the page appears, and switched off when it disappears, right after a
 * stop-logging message is published.
 */
using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Maui.Pages;

public partial class ShowHtmlPage : ContentPage
{
    IScreenSecurity _screenSecurity;
    private readonly ILocalHttpServer httpServer;
    private readonly IContainerService containerService;
    private readonly PubSubService pubSubService;
    IScreenSecurity screenSecurity;
    private System.Timers.Timer screenCheckTimer;
    private string url;

    private IBitDeviceCoordinator deviceCoordinator;
    private CarrierService carrierService;

    /// <summary>
    /// args needs at least two entries, and args[1] is compared against the string name of an
    /// EMediaType member.
    /// </summary>
    public ShowHtmlPage(string[] args)
	{
		InitializeComponent();
        httpServer = App.Services?.GetRequiredService<ILocalHttpServer>() ?? null;
        containerService = App.Services?.GetRequiredService<IContainerService>() ?? null;
        pubSubService = App.Services?.GetRequiredService<PubSubService>() ?? null;
        screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
        screenCheckTimer = new System.Timers.Timer(5000);
        deviceCoordinator = App.Services.GetRequiredService<IBitDeviceCoordinator>();
        carrierService = App.Services.GetRequiredService<CarrierService>();
        url = args[0];
        if (args[1] == EMediaType.Html.ToString())
        {
            // The continuation runs only when GetUri faults, and it shows the error alert on the
            // main thread; a successful load schedules nothing more.
            GetUri().ContinueWith(t => MainThread.BeginInvokeOnMainThread(() => DisplayAlert("Error", "Unable to load the page", "Ok")), TaskContinuationOptions.OnlyOnFaulted);
            StartScreenCheck();
        }
        else
        {
            // args[0] must be an absolute URI here, or the Uri constructor throws inside the page
            // constructor.
            webView2.Source = new Uri(args[0]);
            StartScreenCheck();
        }
    }

    private async Task GetUri()
    {
        // The address comes from the local HTTP server using the container service, and
        // LOG_CONTENT is published only after the source has been set.
        webView2.Source = await httpServer.GetWebUri(containerService, url, CancellationToken.None);
        pubSubService.Publish("LOG_CONTENT");
    }
    /// <summary>
    /// Errors from the pop are caught and discarded, so a back tap never throws out of this
    /// handler.
    /// </summary>
    private async void OnBackClicked(object sender, EventArgs e)
    {
        try
        {
            // Only pop if the current page is not the first in the stack
            if (Navigation.NavigationStack.Count > 1)
            {
                await Navigation.PopAsync();
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// A null carrierService counts as not allowed. Example: with 2 screens and the flag false, the
    /// alert is shown, the page pops and the timer is disposed.
    /// </summary>
    private async Task StartScreenCheck()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;

        if (screenCount > 1 && !allowSecondScreen)
        {

            // The Yes/No answer is ignored, so the page pops whichever button is pressed.
            await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue.", "Yes", "No");
            await Navigation.PopAsync();
            screenCheckTimer?.Dispose();
        }
    }

    /// <summary>
    /// allowSecondScreen is read once, and only screenCount is refreshed after each Retry. If more
    /// than one screen remains, CloseHTML runs and the loop stops; if the count drops to one, the
    /// while condition ends the loop.
    /// </summary>
    private async Task HandleDisplaysChanged(int screenCount)
    {
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;

        if (screenCount > 1 && !allowSecondScreen)
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // Show alert to notify user
                    bool retry = true;

                    // Loop until condition changes
                    while (retry && screenCount > 1 && !allowSecondScreen)
                    {
                        await Application.Current.MainPage.DisplayAlert(
                            "Screen Protection",
                            "A second screen is detected. Please disconnect it to continue. The PDF Page will close otherwise.",
                            "Retry"
                        );

                        // Re-check screens and permission
                        screenCount = await deviceCoordinator.GetScreenCountAsync();

                        if (screenCount > 1 && !allowSecondScreen)
                        {
                            // Close/Hide the external presentation
                            CloseHTML();
                            retry = false; // exit loop
                        }
                    }
                });
            }
            catch (Exception)
            {

            }
        }
    }

    /// <summary>
    /// Stops and disposes the timer once one screen or fewer remains, or once a second screen is
    /// allowed.
    /// </summary>
    private async Task ScreenCheckTimer_TickAsync()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;

        if (screenCount <= 1 || allowSecondScreen)
        {
            screenCheckTimer?.Stop();
            screenCheckTimer?.Dispose();
        }
    }

    /// <summary>
    /// Clears the web view, then pops one page if the stack holds more than one, otherwise pops to
    /// root; any exception is swallowed.
    /// </summary>
    private void CloseHTML()
    {
        try
        {
            screenCheckTimer?.Stop();
            screenCheckTimer?.Dispose();
            webView2.Source = null;
            MainThread.BeginInvokeOnMainThread(async () =>
           {
               if (Application.Current?.MainPage?.Navigation?.NavigationStack.Count > 1)
               {
                   await Application.Current.MainPage.Navigation.PopAsync();
               }
               else
               {
                   await Application.Current.MainPage.Navigation.PopToRootAsync();
               }
           });
        }
        catch (Exception)
        {

        }
    }

    protected override void OnAppearing()
    {
        screenSecurity.ActivateScreenSecurityProtection();
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        // The stop-logging message goes out before protection is switched off.
        pubSubService.Publish("STOP_LOGGING", "stop_logging");
        screenSecurity.DeactivateScreenSecurityProtection();
        base.OnDisappearing();
    }
}
