/*
 * Hosts an exam in a WPF window through a Blazor WebView, and keeps the window hidden from screen
 * capture and closed on extra monitors. The constructor attaches the ExamPage root component and
 * hooks the WebView's initialization event. That handler configures the browser, subscribes to
 * pub/sub topics and then starts Blazor by script. The topics either close the window or replace
 * the single root component with a submit, result or detailed report page. A five-second timer
 * started in OnInitialized polls the screen count and closes the window when a second screen is
 * not allowed. OnClosing stops that timer, disposes the WebView and runs every stored unsubscribe
 * action.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Web.WebView2.Core;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Windows.Pages;

public partial class ShowExamPage : Window
{
    [DllImport("user32.dll")]
    static extern bool SetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity affinity);


    [DllImport("user32.dll")]
    private static extern bool SetProcessDPIAware();

    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool enabled);

    [DllImport("dwmapi.dll")]
    private static extern uint DwmEnableComposition(uint compositionAction);

    /// <summary>
    /// Argument values for DwmEnableComposition: 0 turns desktop composition off and 1 turns it on.
    /// </summary>
    private const uint DWM_EC_DISABLECOMPOSITION = 0x00000000;
    private const uint DWM_EC_ENABLECOMPOSITION = 0x00000001;

    /// <summary>
    /// Resolved from the service provider on every access. It is null when Services is unset or
    /// CarrierService is not registered, and the screen check treats null as second screens not
    /// allowed.
    /// </summary>
    private CarrierService? carrierService => Services?.GetService<CarrierService>();

    /// <summary>
    /// WindowInteropHelper.Handle is zero until the window's native source exists. Window_Activated
    /// calls this, and by then the handle is valid.
    /// </summary>
    public void SetDisplayAffinity(DisplayAffinity displayAffinity)
    {
        var helper = new WindowInteropHelper(this);
        SetWindowDisplayAffinity(helper.Handle, displayAffinity);
    }

    /// <summary>
    /// Monitor asks Windows to show the window's content only on a physical display, so screen
    /// captures of it come out blank; None lifts that.
    /// </summary>
    public enum DisplayAffinity : uint
    {
        None = 0x00000000,
        Monitor = 0x00000001
    }

    /// <summary>
    /// Disables or enables DWM composition.
    /// Returns true on success; false on failure.
    /// </summary>
    public static bool EnableComposition(bool enable)
    {
        // True means only that the native call returned without throwing; the uint it returns is
        // not examined.
        try
        {
            if (enable)
                DwmEnableComposition(DWM_EC_ENABLECOMPOSITION);
            else
                DwmEnableComposition(DWM_EC_DISABLECOMPOSITION);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private IServiceProvider Services;
    private Guid examId;
    private PubSubService? pubSubService;
    /// <summary>
    /// Holds the unsubscribe actions returned by PubSubService.Subscribe, which OnClosing runs in
    /// order.
    /// </summary>
    private List<Action> pubSubDisposals = new List<Action>();
    private Guid attemptId;
    /// <summary>
    /// The one component rendered into #app-container. NavigateToExamReport replaces it with a new
    /// instance, and UpdateParameters removes and re-adds it.
    /// </summary>
    private Microsoft.AspNetCore.Components.WebView.Wpf.RootComponent rootComponent;
    private Welsatro.Client.Windows.Services.WindowsDeviceCoordinator deviceCoordinator = new();
    /// <summary>
    /// Null before OnInitialized and after OnClosing. The tick handler checks it, so a tick that
    /// finishes after close does nothing.
    /// </summary>
    private DispatcherTimer? screenCheckTimer;


    public ShowExamPage(Guid examId, IServiceProvider services)
    {
        InitializeComponent();
        this.examId = examId;

        // === CREATE rootComponent FIRST ===
        rootComponent = new Microsoft.AspNetCore.Components.WebView.Wpf.RootComponent
        {
            Selector = "#app-container",
            ComponentType = typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamPage),
            Parameters = new Dictionary<string, object?>
            {
                ["ExamId"] = examId
            }
        };
        // Added before Services and the initialization handler are set, so it is already in
        // RootComponents when StartBlazor runs.
        BlazorWebViewControl.RootComponents.Add(rootComponent);
        // Stores the provider on the control, for the Blazor components, and in the field used for
        // the PubSubService and CarrierService lookups.
        BlazorWebViewControl.Services = this.Services = services;
        BlazorWebViewControl.BlazorWebViewInitialized += async (a, e) =>
        {
            if (BlazorWebViewControl.WebView is not null)
            {
                // CoreWebView2 is null until this completes, so the background, permission and
                // settings steps below must come after it.
                await BlazorWebViewControl.WebView.EnsureCoreWebView2Async();
                BlazorWebViewControl.WebView.DefaultBackgroundColor = System.Drawing.ColorTranslator.FromHtml("#0D2960");


                // Grants every permission the page requests, without prompting the user.
                BlazorWebViewControl.WebView.CoreWebView2.PermissionRequested += async (sender, args) =>
                {
                    args.Handled = true;
                    args.State = CoreWebView2PermissionState.Allow;
                };

                var settings = BlazorWebViewControl.WebView.CoreWebView2.Settings;
                // Outside the dev environment the user cannot zoom or use browser shortcut keys
                // such as reload or find.
                if (!AppEnvironment.IsDev())
                {
                    settings.IsZoomControlEnabled = false;
                    settings.AreBrowserAcceleratorKeysEnabled = false;
                }
            }

            // GetRequiredService throws if PubSubService is not registered. If Services is null,
            // pubSubService stays null and the Subscribe call below throws.
            this.pubSubService = Services?.GetRequiredService<PubSubService>();
            pubSubDisposals.Add(pubSubService.Subscribe("CLOSE_EXAM", async (args) =>
            {
                Close();
            }));

            // BACK_TO_EXAM_REPORT and FINISH_EXAM route the same way; EXAM_DETAILS passes
            // showDetails true to pick the detailed report.
            pubSubDisposals.Add(pubSubService.Subscribe("BACK_TO_EXAM_REPORT", async (args) =>
            {
                NavigateToExamReport(args);
            }));

            pubSubDisposals.Add(pubSubService.Subscribe("FINISH_EXAM", async (args) =>
            {
                NavigateToExamReport(args);
            }));

            pubSubDisposals.Add(pubSubService.Subscribe("EXAM_DETAILS", async (args) =>
            {
                NavigateToExamReport(args, true);
            }));

            // only after listener added, start the blazor app
            _ = StartBlazor(BlazorWebViewControl);
        };
    }

    /// <summary>
    /// ExecuteScriptAsync returns the JSON text of the script's result. While that text is "null"
    /// the call is retried, yielding between attempts so the UI thread keeps processing messages.
    /// </summary>
    static async Task StartBlazor(Microsoft.AspNetCore.Components.WebView.Wpf.BlazorWebView blazorWebView)
    {
        while (await blazorWebView.WebView.ExecuteScriptAsync("Blazor.start()") == "null")
        {
            await Task.Yield();
        }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // The timer is stopped and cleared first, so a tick already awaiting the screen count sees
        // null and neither warns nor closes again.
        if(screenCheckTimer!= null) {
            screenCheckTimer.Stop();
            screenCheckTimer = null;
        }
        // DisposeAsync is started but not awaited, so closing carries on while the WebView tears
        // down.
        BlazorWebViewControl?.DisposeAsync();
        // Each action came from one Subscribe call, so this ends the window's four subscriptions.
        pubSubDisposals.ForEach(a => a());
        base.OnClosing(e);
    }

    public void UpdateParameters(Guid examId)
    {
        // The component is removed before its parameters change and added back afterwards, so the
        // WebView renders it again with the new ExamId. The examId field keeps the constructor's
        // value, so a later null-argument navigation still uses that id.
        BlazorWebViewControl.RootComponents.Remove(rootComponent);
        rootComponent.Parameters = new Dictionary<string, object?>
        {
            ["ExamId"] = examId
        };
        BlazorWebViewControl.RootComponents.Add(rootComponent);
    }

    private void NavigateToExamReport(object args, bool showDetails = false)
    {
        // Queued on the control's dispatcher and not awaited, so the caller returns at once. The
        // swap happens on the UI thread after a 500 ms delay.
        BlazorWebViewControl.Dispatcher.InvokeAsync(async () =>
        {
            await Task.Delay(500);
            // The Contains check allows for the component having already been removed by an
            // earlier navigation.
            if (BlazorWebViewControl.RootComponents.Contains(rootComponent))
            {
                BlazorWebViewControl.RootComponents.Remove(rootComponent);
            }
            // Examples: FINISH_EXAM with a boxed Guid gives ExamResult with AttemptId set to that
            // Guid. FINISH_EXAM with null gives ExamSubmitPage with this window's ExamId.
            // EXAM_DETAILS with a Guid gives DetailedExamReport. A non-null argument that is not a
            // Guid throws at the cast.
            rootComponent = new Microsoft.AspNetCore.Components.WebView.Wpf.RootComponent
            {
                Selector = "#app-container",
                ComponentType = args switch
                {
                    not null => showDetails
                        ? typeof(Welsatro.Client.Core.Components.Pages.Exams.DetailedExamReport)
                        : typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamResult),
                    null => typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamSubmitPage),
                },
                Parameters = args == null
                    ? new Dictionary<string, object?>
                    {
                        ["ExamId"] = examId
                    }
                    : new Dictionary<string, object?>
                    {
                        ["AttemptId"] = (Guid)args
                    }
            };

            BlazorWebViewControl.RootComponents.Add(rootComponent);
        });
    }

    // Call this when the window (or your app) is activated/visible

    private void Window_Activated(object sender, EventArgs e)
    {
        // Runs on every activation, so the capture-blocking affinity is applied again each time
        // the window regains focus.
        EnableComposition(true);
        DwmIsCompositionEnabled(out bool isEnabled);
        SetDisplayAffinity(DisplayAffinity.Monitor);
    }

    private async Task ScreenCheckTimer_TickAsync()
    {
        // Example: two screens with no CarrierService, or with IsAllowedSecondScreen false, stops
        // the timer and closes the window. One screen, or two with IsAllowedSecondScreen true,
        // changes nothing.
        var screenCount = await deviceCoordinator.GetScreenCountAsync();
        if (screenCheckTimer != null && !(carrierService?.IsAllowedSecondScreen ?? false) && screenCount > 1)
        {
            // The timer is stopped before the modal MessageBox. The box's message loop could
            // otherwise deliver more ticks and stack further warnings while it is open.
            screenCheckTimer.Stop();
            MessageBox.Show("Second screen detected, remove second screen.", "Screen Protection", MessageBoxButton.OK, MessageBoxImage.Warning);
            Dispatcher.Invoke(()=> {
                Close();
            });
        }
    }

    protected override void OnInitialized(EventArgs e)
    {
        // The timer starts at initialization, before the window is shown. The first check runs one
        // interval, five seconds, after Start.
        screenCheckTimer = new DispatcherTimer();
        screenCheckTimer.Interval = TimeSpan.FromSeconds(5);
        screenCheckTimer.Tick += async (s, a) => await ScreenCheckTimer_TickAsync();
        screenCheckTimer.Start();
        base.OnInitialized(e);

    }
}
