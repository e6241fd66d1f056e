using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Windows.Services;
using Welsatro.Client.Windows.Utils;
using Welsatro.Shared.Dtos;

namespace App;

public partial class ZoomMeetingWindow
{
    // SetWindowDisplayAffinity is a Win32 API function that allows you to set a display affinity for a window. This means you can control whether a window's content should be captured or recorded by screen capture software.
    // The function takes an HWND (window handle) and a DWORD value representing the desired display affinity. The display affinity can be set to one of three values:

    // WDA_NONE: The window's content can be captured and recorded normally.
    // WDA_MONITOR: The window's content cannot be captured or recorded, but it will appear as a black rectangle in screenshots and recordings.
    // WDA_EXCLUDEFROMCAPTURE: The window's content cannot be captured or recorded at all, and it will not appear in screenshots or recordings.

    [DllImport("user32.dll")]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWnd, DisplayAffinity dwAffinity);

    public enum DisplayAffinity : uint
    {
        None = 0x00000000,
        Monitor = 0x00000001,
    }

    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        var hWnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
        SetWindowDisplayAffinity(hWnd, displayAffinity);
    }

    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool pfEnabled);

    public static bool SetCompositionEnabled(bool enable)
    {
        try
        {
            if (enable)
                DwmEnableComposition(1); // DWM_EC_ENABLECOMPOSITION
            else
                DwmEnableComposition(0); // DWM_EC_DISABLECOMPOSITION

            return true;
        }
        catch
        {
            return false;
        }
    }

    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint uCompositionAction);

    private readonly PubSubService _pubSubService;
    private readonly WindowsDeviceCoordinator _windowsDeviceCoordinator = new();
    private System.Windows.Threading.DispatcherTimer? _windowCheckTimer;
    private System.Windows.Window? _notificationWindow;
    private bool _allowSecondScreen;
    private bool _isClosed;

    public ZoomMeetingWindow(ZoomMeetingRequest zoomMeetingRequest, PubSubService pubSubService, bool AllowedSecondScreen)
    {
        InitializeComponent();

        var encryptedPassword = HttpUtility.UrlEncode(CryptoHelper.Encrypt(zoomMeetingRequest.MeetingPassword!));
        var encryptedNumber = HttpUtility.UrlEncode(CryptoHelper.Encrypt(zoomMeetingRequest.MeetingNumber!));
        var encryptedName = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingName); // This would be displayed anyway so don't encrypt it
        var encryptedEmail = HttpUtility.UrlEncode(zoomMeetingRequest.MeetingEmail); // This would be displayed anyway so don't encrypt it, actually we would need this in plain text to login to zoom

        _pubSubService = pubSubService;
        _allowSecondScreen = AllowedSecondScreen;
        webView.WebMessageReceived += WebView_WebMessageReceived;

        var url = string.Format("https://meeting.example/zoom?mn={0}&pwd={1}&un={2}&email={3}", encryptedNumber, encryptedPassword, encryptedName, encryptedEmail);
        webView.Source = new Uri(url);
        StartWindowCheck();
    }
    private void DisplayGeneratedText(string message, string title)
    {
        if (_notificationWindow != null)
        {
            return;
        }
        _notificationWindow = new System.Windows.Window
        {
            Title = title,
            Content = new System.Windows.Controls.TextBlock
            {
                Text = message,
                FontSize = 18,
                Foreground = System.Windows.Media.Brushes.White,
                Background = System.Windows.Media.Brushes.DarkRed,
                TextAlignment = System.Windows.TextAlignment.Center,
                Padding = new System.Windows.Thickness(250),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                VerticalAlignment = System.Windows.VerticalAlignment.Center
            },
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
            Topmost = true,
            ResizeMode = System.Windows.ResizeMode.NoResize,
            WindowStyle = System.Windows.WindowStyle.ToolWindow,
            Background = System.Windows.Media.Brushes.DarkRed,
            Owner = this,
            ShowInTaskbar = false
        };

        _notificationWindow.Closed += (_, _) => _notificationWindow = null;
        _notificationWindow.Show();
    }

    private void CloseNotification()
    {
        if (_notificationWindow != null)
        {
            _notificationWindow.Close();
            _notificationWindow = null;
        }
    }

    private async Task StartWindowCheck()
    {
        // Get the count of available screens to determine if a second screen is connected
        var screenCount = await _windowsDeviceCoordinator.GetScreenCountAsync();
        if (_isClosed)
            return;
        if (screenCount > 1 && !_allowSecondScreen)
        {
            // If more than one screen is detected and second screen is not allowed, display a generated message
            DisplayGeneratedText("Please remove your second screen to use Zoom.", "Zoom alert");
        }
        else
        {
            // If only one screen is detected or second screen is allowed, close any existing notifications
            CloseNotification();
        }

        // Set up and start a timer to regularly check the screen count
        _windowCheckTimer = new System.Windows.Threading.DispatcherTimer();
        _windowCheckTimer.Tick += async (sender, e) => await CheckScreenCount();
        _windowCheckTimer.Interval = TimeSpan.FromSeconds(5); // Set the interval for checking the window status
        _windowCheckTimer.Start();
    }

    private async Task CheckScreenCount()
    {
        var screenCount = await _windowsDeviceCoordinator.GetScreenCountAsync();
        if (screenCount > 1 && !_allowSecondScreen)
        {
            DisplayGeneratedText("Please remove your second screen to use Zoom.", "Zoom alert");
        }
        else
        {
            CloseNotification();
        }
    }

    private async void NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
    {
        if (e.IsSuccess != true)
        {
            return;
        }
        // Close the window once the WebView is back on the home page
        if (((Microsoft.Web.WebView2.Wpf.WebView2)sender).Source.AbsoluteUri == "https://app.zoom.us/wc/home")
        {
            if (!Dispatcher.CheckAccess())
                Dispatcher.Invoke(new Action(CloseWindow));
            else
                Close();
            return;
        }
        // Execute JavaScript to close the WebView if the message 'harmonyclose' is found in the page
        await webView.ExecuteScriptAsync(@"if (document.body.innerHTML.toLowerCase().indexOf('harmonyclose') != -1){ window.chrome.webview.postMessage('harmonyclose'); }");
    }

    private void CloseWindow()
    {
        base.Close();
    }

    private void BindingWindow_OnActivated(object sender, EventArgs e)
    {
        // Enable DWM composition to prevent screen sharing
        SetCompositionEnabled(true);
        DwmIsCompositionEnabled(out _);
        SetDisplayAffinity(DisplayAffinity.Monitor);
    }

    private void WebView_WebMessageReceived(object? sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
        if (e.WebMessageAsJson.Trim('"') == "harmonyclose")
        {
            _pubSubService.Publish("PreLoadSupportScreen");
        }
    }
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        _isClosed = true;
        if (_windowCheckTimer != null)
        {
            _windowCheckTimer.Stop();
            _windowCheckTimer.Tick -= async (sender, args) => await CheckScreenCount();
            _windowCheckTimer = null;
        }
        CloseNotification();

        webView.Dispose();
        _pubSubService.Publish("ExitZoomWindow");
        base.OnClosing(e);
    }
}
