/*
 * Hosts a Zoom meeting web client in WebView2 and guards the window while it runs. The constructor
 * builds the client URL with the meeting number and password encrypted, then starts a screen
 * check. That check runs once at once and then every five seconds, showing a blocking popup while
 * more than one screen is attached and a second screen is not allowed. An injected script reports
 * clicks on the join button as MEETING_STARTED. Reaching the meeting-end URL closes the window,
 * and closing tears everything down and publishes MEETING_CLOSED.
 */
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared.Dtos;
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace Welsatro.Client.Windows.Pages;

public partial class ShowZoomPage
{
    private readonly PubSubService pubSubService;
    private DispatcherTimer? screenCheckTimer;
    private Window? screenPopup;
    /// <summary>
    /// When true, the screen count never opens the popup; both checks only ever close it.
    /// </summary>
    private bool AllowedSecondScreen;
    /// <summary>
    /// Set by OnClosing so the first screen check, if it resumes after its await, returns before
    /// showing a popup or starting the timer.
    /// </summary>
    private bool isClosed;

    [DllImport("user32.dll")]
    static extern bool SetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity affinity);
    /// <summary>
    /// Values for SetWindowDisplayAffinity: Monitor lets the window's content show only on a
    /// physical monitor, leaving it out of screen captures, and None lifts that.
    /// </summary>
    public enum DisplayAffinity : uint
    {
        None = 0x00000000,
        Monitor = 0x00000001
    }
    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        // The handle is only non-zero once the window has a native source, which holds by the time
        // Window_Activated calls this.
        IntPtr handle = new WindowInteropHelper(this).Handle;
        SetWindowDisplayAffinity(handle, displayAffinity);
    }

    [DllImport("dwmapi.dll")]
    static extern int DwmIsCompositionEnabled(out bool enabled);

    [DllImport("dwmapi.dll")]
    static extern uint DwmEnableComposition(uint compositionAction);

    const uint DWM_EC_DISABLECOMPOSITION = 0;
    const uint DWM_EC_ENABLECOMPOSITION = 1;
    /// <summary>
    /// The result only says whether the P/Invoke call threw, for example because the DLL is
    /// missing; the returned HRESULT is not examined.
    /// </summary>
    public static bool EnableComposition(bool enable)
    {
        try
        {
            if (enable)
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



    WindowsDeviceCoordinator deviceCoordinator = new WindowsDeviceCoordinator();

    public ShowZoomPage(ZoomMeetingRequest zoomMeetingRequest, PubSubService pubSubService, bool AllowedSecondScreen)
    {
        InitializeComponent();
        this.pubSubService = pubSubService;
        this.AllowedSecondScreen = AllowedSecondScreen;
        webView2.WebMessageReceived += webView2_WebMessageReceived;

        // Encrypted values are URL-encoded so any reserved characters in the ciphertext survive
        // the query string.
        string meetingNumber = HttpUtility.UrlEncode(Utils.CryptoHelper.Encrypt(zoomMeetingRequest.MeetingNumber));
        string password = HttpUtility.UrlEncode(Utils.CryptoHelper.Encrypt(zoomMeetingRequest.MeetingPassword));
        string MeetingName = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingName);
        string UserEmail = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingEmail);
        string link = $"https://zoom-meeting-sdk-client.example?MeetingNumber={meetingNumber}&Password={password}&Username={MeetingName}&UserEmail={UserEmail}";
        webView2.Source = new Uri(link);
        // Not awaited: it runs on the UI thread until its first await, and the rest continues on
        // the dispatcher after the constructor returns.
        StartScreenProtectionAsync();
    }

    private void ShowScreenDetectionPopup(string message, string title)
    {
        // Keeps a single popup, so repeated five-second ticks with a second screen still attached
        // don't stack windows.
        if (screenPopup != null)
            return;

        screenPopup = new Window
        {
            Title = title,
            Content = new TextBlock
            {
                Text = message,
                FontSize = 18,
                Foreground = Brushes.White,
                Background = Brushes.DarkRed,
                TextAlignment = TextAlignment.Center,
                Padding = new Thickness(250),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            },
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            SizeToContent = SizeToContent.WidthAndHeight,
            Topmost = true,
            ResizeMode = ResizeMode.NoResize,
            WindowStyle = WindowStyle.ToolWindow,
            Background = Brushes.DarkRed,
            Owner = this,
            ShowInTaskbar = false
        };
        // If the user closes the popup, the field is cleared so the next tick can reopen it while
        // the second screen remains.
        screenPopup.Closed += (s, e) => screenPopup = null;
        screenPopup.Show();
    }

    private void CloseScreenDetectionPopup()
    {
        if (screenPopup != null)
        {
            screenPopup.Close();
            screenPopup = null;
        }
    }
    private async Task StartScreenProtectionAsync()
    {

        int screenCount = await deviceCoordinator.GetScreenCountAsync();
        if (isClosed)
            return;

        if (screenCount > 1 && !AllowedSecondScreen)
        {
            ShowScreenDetectionPopup("A second screen is detected. Please disconnect it to continue.", "Screen Protection");
        }
        else
        {
            CloseScreenDetectionPopup();
        }


        // A DispatcherTimer raises Tick on the UI thread, so the popup is created and closed
        // there.
        screenCheckTimer = new DispatcherTimer();
        screenCheckTimer.Interval = TimeSpan.FromSeconds(5);
        screenCheckTimer.Tick += async (s, e) => await ScreenCheckTimer_TickAsync();
        screenCheckTimer.Start();
    }

    private async Task ScreenCheckTimer_TickAsync()
    {
        int screenCount = await deviceCoordinator.GetScreenCountAsync();
        if (screenCount > 1 && !AllowedSecondScreen)
        {
            ShowScreenDetectionPopup("A second screen is detected. Please disconnect it to continue.", "Screen Protection");
        }
        else
        {
            CloseScreenDetectionPopup();
        }
    }

    private void Window_Activated(object sender, EventArgs e)
    {
        EnableComposition(true);
        bool isCompositionEnabled;
        DwmIsCompositionEnabled(out isCompositionEnabled);
        // Reapplied on every activation, so the window stays out of captures after it regains
        // focus.
        SetDisplayAffinity(DisplayAffinity.Monitor);
    }
    private async void webView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
    {
        if (e.IsSuccess)
        {
            // Exact comparison, trailing slash included: any other successful navigation gets the
            // join-button script, and only this URL closes the window.
            if (((Microsoft.Web.WebView2.Wpf.WebView2)sender).Source.AbsoluteUri != "https://meeting-end.example/")
            {
                // The script looks for buttons whose trimmed, lower-cased text is 'join', retrying
                // every 500 ms for up to 10 more attempts (about five seconds), and hooks a click
                // listener that posts 'JoinButtonClicked' through the WebView2 bridge.
                await webView2.ExecuteScriptAsync(@"
    (function waitForJoinButton(attempt = 0) {
        const maxAttempts = 10;
        const buttons = document.querySelectorAll('button');
        let found = false;
        buttons.forEach(button => {
            if (button.innerText.trim().toLowerCase() === 'join') {
                found = true;
                button.addEventListener('click', function() {
                    if (window.chrome?.webview) {
                        window.chrome.webview.postMessage('JoinButtonClicked');
                    } else {
                        window.postMessage('JoinButtonClicked', '*');
                    }
                });
            }
        });
        if (!found && attempt < maxAttempts) {
            setTimeout(() => waitForJoinButton(attempt + 1), 500);
        }
    })();
");
            }
            else
            {
                // Close must run on the UI thread, so a call from another thread is marshalled
                // through Dispatcher.Invoke.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(new Action(() => { Close(); }));
                }
                else
                {
                    Close();
                }
            }
        }
    }
    private void webView2_WebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
        // A string message arrives as JSON with its quotes, e.g. "JoinButtonClicked" with
        // surrounding quote marks, and Trim strips them before the comparison.
        string message = e.WebMessageAsJson.Trim('"');
        if (message == "JoinButtonClicked")
        {
            pubSubService.Publish("MEETING_STARTED");
        }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // Set first so a screen check still waiting on its first count stops instead of starting
        // the timer on a closing window.
        isClosed = true;
        if (screenCheckTimer != null)
        {
            screenCheckTimer.Stop();
            screenCheckTimer.Tick -= async (s, ev) => await ScreenCheckTimer_TickAsync();
            screenCheckTimer = null;
        }
        // Runs before the owner finishes closing, while the popup's Owner is still a live window.
        CloseScreenDetectionPopup(); // <-- ensure popup is closed
        webView2.Dispose();
        // Published on every close, including the one triggered by reaching the meeting-end URL.
        this.pubSubService.Publish("MEETING_CLOSED");
        base.OnClosing(e);
    }
}
