/*
 * Hosts a meeting web page in a WebView and applies the same second-screen rule as the PDF page.
 * The constructor builds a query string from the ZoomMeetingRequest, passing the meeting number
 * and password through CryptoHelper.Encrypt, URL-encoding all four values, and pointing webView2
 * at the result. When a second screen is present and not allowed, StartScreenCheck alerts and
 * starts a five-second repeating timer whose ticks either stop the timer once the extra screen is
 * gone or close the meeting. Appearing and disappearing attach and detach display monitoring and
 * screen security, and pause and resume that timer.
 */
using System.Web;
using System.Xml.Serialization;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Maui.Utils;

using Plugin.Maui.ScreenSecurity;
using Welsatro.Shared.Dtos;

namespace Welsatro.Client.Maui.Pages;

public partial class ZoomPage : ContentPage
{
    PubSubService pubSubService;
    IScreenSecurity screenSecurity;
    IBitDeviceCoordinator deviceCoordinator;
    System.Timers.Timer screenCheckTimer;
    /// <summary>
    /// Records whether the timer was enabled when the page disappeared, so OnAppearing restarts it
    /// only in that case.
    /// </summary>
    bool screenCheckWasRunning;
    CarrierService carrierService;
    public ZoomPage(ZoomMeetingRequest zoomMeetingRequest)
    {
        InitializeComponent();
        pubSubService = App.Services.GetRequiredService<PubSubService>();
        screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
        // No Elapsed handler is attached to this one; StartScreenCheck replaces it with a wired
        // timer when a second screen is found.
        screenCheckTimer = new System.Timers.Timer(5000);
        deviceCoordinator = App.Services.GetRequiredService<IBitDeviceCoordinator>();
        carrierService = App.Services.GetRequiredService<CarrierService>();

        var encryptedMeetingNumber = HttpUtility.UrlEncode(CryptoHelper.Encrypt(zoomMeetingRequest.MeetingNumber));
        var encryptedMeetingPassword = HttpUtility.UrlEncode(CryptoHelper.Encrypt(zoomMeetingRequest.MeetingPassword));
        // Name and email are only URL-encoded and do not go through CryptoHelper.
        var encryptedUsername = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingName);
        var encryptedUserEmail = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingEmail);

        // Placeholders are filled in order: meeting number, password, username, email.
        var uri = string.Format("https://conference-host.example?MeetingNumber={0}&Password={1}&Username={2}&UserEmail={3}", encryptedMeetingNumber, encryptedMeetingPassword, encryptedUsername, encryptedUserEmail);
        webView2.Source = new Uri(uri);

        StartScreenCheck();
    }

    private async Task StartScreenCheck()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;
        // A null carrierService counts as not allowing a second screen.
        if (screenCount > 1 && allowSecondScreen == false)
        {
            await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue.", "OK");
            screenCheckTimer = new System.Timers.Timer(5000);
            // Elapsed fires on a pool thread, which is why the tick hands closing to the main
            // thread.
            screenCheckTimer.Elapsed += async (s, e) => await ScreenCheckTimer_TickAsync();
            // AutoReset keeps it firing every 5000 ms until a tick or CloseMeeting stops it.
            screenCheckTimer.AutoReset = true;
            screenCheckTimer.Start();
        }
    }

    private async Task HandleDisplaysChanged(int screenCount)
    {
        var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;

        if (screenCount > 1 && allowSecondScreen == false)
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    var retry = true;
                    // allowSecondScreen is fixed, so the body runs once: a recount of 1 ends the
                    // loop here and the meeting stays, a recount above 1 closes it and clears
                    // retry.
                    while (retry && (screenCount > 1 && allowSecondScreen == false))
                    {
                        await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue. The PDF Page will close otherwise.", "Retry");
                        screenCount = await deviceCoordinator.GetScreenCountAsync();
                        if (screenCount > 1 && allowSecondScreen == false)
                        {
                            CloseMeeting();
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

    private async Task ScreenCheckTimer_TickAsync()
    {
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        // With a null carrierService the comparison is false, so only a single screen stops the
        // timer.
        if (screenCount <= 1 || carrierService?.IsAllowedSecondScreen == true)
        {
            if (screenCheckTimer != null)
            {
                screenCheckTimer.Stop();
            }
        }
        else
        {
            // Posted to the main thread because CloseMeeting sets webView2.Source and navigates.
            MainThread.BeginInvokeOnMainThread(CloseMeeting);
        }
    }

    /// <summary>
    /// Stops and disposes the timer before the page is popped so no further tick can call in again;
    /// exceptions are swallowed.
    /// </summary>
    private void CloseMeeting()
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
            webView2.Source = null;
            // Then pop the page on the UI thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                {
                    // Pops this page when something sits beneath it, otherwise returns to the root
                    // page.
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

    protected override void OnAppearing()
    {
        // Subscribe to displays changed event
        DisplayService.OnDisplaysChanged += HandleDisplaysChanged;

        DisplayService.StartMonitoring();
        screenSecurity.ActivateScreenSecurityProtection();
        // Resumes the timer only if it was running when the page last disappeared, then clears the
        // flag.
        if (screenCheckWasRunning)
        {
            screenCheckWasRunning = false;
            screenCheckTimer?.Start();
        }
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        // Unsubscribe to avoid memory leaks
        DisplayService.OnDisplaysChanged -= HandleDisplaysChanged;
        
        DisplayService.StopMonitoring();
        screenSecurity.DeactivateScreenSecurityProtection();
        // Read before Stop, because Stop sets Enabled to false.
        screenCheckWasRunning = screenCheckTimer?.Enabled == true;
        screenCheckTimer?.Stop();
        base.OnDisappearing();
    }
}
