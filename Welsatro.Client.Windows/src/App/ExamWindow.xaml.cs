/*
 * Hosts an exam page in a Blazor WebView and swaps its root component when messages arrive from
 * the pub-sub service. The constructor mounts ExamPage. Initialization of the WebView configures
 * WebView2 and subscribes the message handlers. Those handlers remount the view as a submit page,
 * a result page or a detailed report. Each time the window is activated, it asks Windows to show
 * its content only on a monitor. A five-second timer counts screens and closes the window when
 * more than one is present and a second screen is not allowed.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Windows.Services;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Helpers;
using Welsatro.Shared.Services;

#endregion

namespace App;

public partial class ExamWindow : Window
{
    /// <summary>
    /// Values passed to SetWindowDisplayAffinity; Monitor asks Windows to show the window's content
    /// only on a physical monitor, so screen captures of it appear blank.
    /// </summary>
    public enum DisplayAffinity : uint
    {
        None = 0x0,
        Monitor = 0x1,
    }

    private IServiceProvider? _services;

    /// <summary>
    /// Kept so that OnClosingWhenExamSaveAndExit can pass the exam id to ExamSubmitPage after the
    /// original root component is replaced.
    /// </summary>
    private Guid _examId = Guid.Empty;

    /// <summary>
    /// Replaced by a new instance in OnClosingWhenExamSaveAndExit; LoadExam removes and re-adds
    /// whichever instance is current.
    /// </summary>
    private RootComponent _rootComponent;

    /// <summary>
    /// Set to null in OnClosing; CheckScreenCountAsync skips closing once it is null.
    /// </summary>
    private DispatcherTimer? _timer;

    private PubSubService? pubSubService;
    /// <summary>
    /// Holds the Action returned by each Subscribe call; OnClosing invokes every one of them.
    /// </summary>
    private List<Action> subscriptions = new List<Action>();

    private WindowsDeviceCoordinator deviceCoordinator = new WindowsDeviceCoordinator();

    [DllImport("user32.dll")]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWnd, DisplayAffinity dwAffinity);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool SetProcessDPIAware();

    [DllImport("dwmapi.dll", EntryPoint = "DwmEnableComposition")]
    static extern uint DwmEnableComposition(uint uCompositionAction);

    [DllImport("dwmapi.dll")]
    private static extern int DwmIsCompositionEnabled(out bool pfEnabled);

    /// <summary>
    /// Resolved on each access; it is null when no provider is set or the service is not
    /// registered.
    /// </summary>
    private CarrierService? CurrentCarrierService => _services?.GetService<CarrierService>();

    public void SetDisplayAffinity(DisplayAffinity displayAffinity) =>
        SetWindowDisplayAffinity(new WindowInteropHelper(this).Handle, displayAffinity);

    /// <summary>
    /// Returns false only when the DWM call throws; the numeric result of DwmEnableComposition is
    /// ignored.
    /// </summary>
    public static bool SetCompositionEnabled(bool enable)
    {
        try
        {
            if (enable)
            {
                DwmEnableComposition(1);
            }
            else
            {
                DwmEnableComposition(0);
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The component is added before its parameters, selector and type are set. The Initialized
    /// handler is attached here so that the WebView setup and the subscriptions run once the
    /// control is ready.
    /// </summary>
    public ExamWindow(Guid examId, IServiceProvider services)
    {
        InitializeComponent();

        _rootComponent = new RootComponent();
        WebView.RootComponents.Add(_rootComponent);
        _rootComponent.Parameters = new Dictionary<string, object?>
        {
            [nameof(ExamPage.ExamId)] = examId
        };

        WebView.Services = _services = services;
        WebView.BlazorWebViewInitialized += SetBlazorWebViewConfigAsync;

        _examId = examId;
        _rootComponent.Selector = @"#welsatro-examPage";
        _rootComponent.ComponentType = typeof(ExamPage);
    }

    /// <summary>
    /// Runs on every activation, so display affinity is applied again each time the window regains
    /// focus.
    /// </summary>
    private void OnWindowActivated(object? sender, EventArgs e)
    {
        SetCompositionEnabled(true);
        DwmIsCompositionEnabled(out _);
        SetDisplayAffinity(DisplayAffinity.Monitor);
    }

    async void SetBlazorWebViewConfigAsync(object? sender, BlazorWebViewInitializedEventArgs e)
    {
        if (WebView.WebView is not null)
        {
            await WebView.WebView.EnsureCoreWebView2Async();

            WebView.WebView.DefaultBackgroundColor = ColorTranslator.FromHtml("#F8F9FA");

            // Grants every permission request from the page without prompting.
            WebView.WebView.CoreWebView2.PermissionRequested += async (object? _, Microsoft.Web.WebView2.Core.CoreWebView2PermissionRequestedEventArgs e) =>
            {
                e.Handled = true;
                e.State = Microsoft.Web.WebView2.Core.CoreWebView2PermissionState.Allow;
            };

            var settings = WebView.WebView.CoreWebView2.Settings;
            // Outside the dev environment, zooming and browser shortcut keys are turned off.
            if (!AppEnvironment.IsDev())
            {
                settings.IsZoomControlEnabled = false;
                settings.AreBrowserAcceleratorKeysEnabled = false;
            }
        }

        // GetRequiredService throws if PubSubService is not registered.
        pubSubService = _services?.GetRequiredService<PubSubService>();

        subscriptions.Add(pubSubService.Subscribe(PubSubMessages.ExamPauseForSuspend, CloseAsync));
        subscriptions.Add(pubSubService.Subscribe(PubSubMessages.ExamCommitCandidatedAnswers, HandleCommitCandidateAnswers));
        subscriptions.Add(pubSubService.Subscribe(PubSubMessages.ExamCommitCandidatedAnswersOnExitPage, HandleCommitCandidateAnswersOnExitPage));
        subscriptions.Add(pubSubService.Subscribe(PubSubMessages.ExamLoadResultPage, HandleLoadResultPage));

        _ = WaitForBlazorLaunchAsync(WebView);
    }

    /// <summary>
    /// Stops the timer first, so that a pending tick cannot trigger a second Close. The WebView
    /// disposal is not awaited.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        if (_timer != null)
        {
            _timer.Stop();
            _timer = null;
        }

        WebView?.DisposeAsync();

        subscriptions.ForEach(subscription => subscription());

        base.OnClosing(e);
    }

    /// <summary>
    /// ExecuteScriptAsync returns JSON, so a visible body yields the quoted string "visible". The
    /// loop repeats while that holds and yields between polls.
    /// </summary>
    private static async Task WaitForBlazorLaunchAsync(BlazorWebView blazorWebView)
    {
        while (await blazorWebView.WebView.ExecuteScriptAsync(@"document.querySelector('body').style.visibility") == "\"visible\"")
        {
            await Task.Yield();
        }
    }

    /// <summary>
    /// Removing and re-adding the component is what makes the WebView render it again with the new
    /// ExamId.
    /// </summary>
    public void LoadExam(Guid examId)
    {
        WebView.RootComponents.Remove(_rootComponent);
        _rootComponent.Parameters = new Dictionary<string, object?>()
        {
            [nameof(ExamPage.ExamId)] = examId
        };
        WebView.RootComponents.Add(_rootComponent);
    }

    /// <summary>
    /// After 500 ms, the method mounts a fresh component. For example, a null result shows
    /// ExamSubmitPage with _examId. A Guid with detailed=false shows ExamResult with that
    /// AttemptId, and with detailed=true it shows DetailedExamReport. A non-null result that is not
    /// a Guid makes the cast throw.
    /// </summary>
    private void OnClosingWhenExamSaveAndExit(object? result, bool detailed = false)
    {
        _ = Dispatcher.InvokeAsync(async () =>
        {
            await Task.Delay(500);

            var tmp = WebView.RootComponents.Contains(_rootComponent);
            if (tmp)
            {
                WebView.RootComponents.Remove(_rootComponent);
            }

            _rootComponent = new RootComponent
            {
                Selector = @"#welsatro-examPage"
            };

            _rootComponent.ComponentType = result switch
            {
                not null => detailed ? typeof(DetailedExamReport) : typeof(ExamResult),
                null => typeof(ExamSubmitPage)
            };
            _rootComponent.Parameters = result is null
                ? new Dictionary<string, object?>
                {
                    { nameof(ExamPage.ExamId), _examId }
                }
                : new Dictionary<string, object?>
                {
                    { nameof(ExamResult.AttemptId), (Guid)result }
                };


            WebView.RootComponents.Add(_rootComponent);
        });
    }

    /// <summary>
    /// Starts the five-second screen-count poll as soon as the window is initialized.
    /// </summary>
    protected override void OnInitialized(EventArgs e)
    {
        _timer = new DispatcherTimer();
        _timer.Tick += new EventHandler(CheckAlt);
        _timer.Interval = TimeSpan.FromSeconds(5);
        _timer.Start();

        base.OnInitialized(e);
    }

    private async void CheckAlt(object? sender, EventArgs e)
    {
        await CheckScreenCountAsync();
    }

    /// <summary>
    /// Closes the window unless IsAllowedSecondScreen is exactly true. For example, with 2 screens
    /// and no CarrierService, the result is null, which is not true, so the timer stops, a warning
    /// is shown and the window closes.
    /// </summary>
    private async Task CheckScreenCountAsync()
    {
        int screenCount = await deviceCoordinator.GetScreenCountAsync();

        var result = CurrentCarrierService?.IsAllowedSecondScreen;
        if (result != true && screenCount > 1 && _timer != null)
        {
            _timer.Stop();

            System.Windows.MessageBox.Show("Используется несколько экранов!", "Сохранение резултатов", MessageBoxButton.OK, MessageBoxImage.Warning);

            Dispatcher.Invoke(() => Close());
        }
    }

    /// <summary>
    /// The payload is ignored; an ExamPauseForSuspend message simply closes the window.
    /// </summary>
    private async Task CloseAsync(object? payload)
    {
        Close();
    }

    /// <summary>
    /// Both commit messages lead to the same remount: the submit page for a null payload, or
    /// ExamResult for an attempt id.
    /// </summary>
    private async Task HandleCommitCandidateAnswers(object? payload) => OnClosingWhenExamSaveAndExit(payload, false);

    private async Task HandleCommitCandidateAnswersOnExitPage(object? payload) => OnClosingWhenExamSaveAndExit(payload, false);

    /// <summary>
    /// Same remount, but a non-null attempt id opens DetailedExamReport instead of ExamResult.
    /// </summary>
    private async Task HandleLoadResultPage(object? payload) => OnClosingWhenExamSaveAndExit(payload, true);
}
