/*
 * Hosts a Blazor exam page inside a WPF window and keeps the exam to a single display. The
 * constructor mounts the exam component. Once the WebView is ready, it configures the browser,
 * subscribes to pub-sub messages and starts a watchdog that waits for the page's SignalR
 * connection. A separate screen check runs at startup and then every five seconds on a
 * DispatcherTimer, closing the window if more than one display is reported. Pub-sub messages
 * either swap the mounted root component for the submit, result or detailed report page, or close
 * the window; closing unsubscribes and stops the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using System.Linq;
using System.Security;
using System.Threading;
using System.Net.Sockets;
using System.Management;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.FileProviders.Physical;
using Welsatro.Client.Core;
using Welsatro.Client.Core.Theming;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Windows.Services;
using System.Windows.Threading;

namespace App
{
    /// <summary>
    /// Interaction logic for ExamWindow2.xaml
    /// </summary>
    public partial class ExamWindow2 : Window
    {
        private readonly IServiceProvider _services;
        private readonly Guid _examId;
        private PubSubService _pubSubService;
        private Guid _attemptId;
        /// <summary>
        /// Root component currently mounted at "#app"; navigation replaces it, so later swaps and
        /// reloads remove the one actually shown.
        /// </summary>
        private RootComponent _component;
        private DispatcherTimer? _timer;
        /// <summary>
        /// Set in OnClosing so a screen check that finishes after the window closed does not start
        /// the timer.
        /// </summary>
        private bool _isClosing;
        /// <summary>
        /// Unsubscribe actions returned by each Subscribe call, all run once in OnClosing.
        /// </summary>
        private List<Action> _unsubscribes = new();

        /// <summary>
        /// DWM_EC action codes passed to DwmEnableComposition.
        /// </summary>
        private const uint DwmEcDisableComposition = 0u;
        private const uint DwmEcEnableComposition = 1u;

        /// <summary>
        /// Affinity values for SetWindowDisplayAffinity; Monitor asks Windows to show the window's
        /// content only on a physical monitor, so screen captures do not show it.
        /// </summary>
        public enum DisplayAffinity : uint
        {
            None = 0x00000000,
            Monitor = 0x00000001,
        }

        [DllImport("user32.dll")]
        private static extern bool SetWindowDisplayAffinity(IntPtr hwnd, DisplayAffinity Affinity);

        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        public void SetDisplayAffinity(DisplayAffinity displayAffinity)
        {
            // WindowInteropHelper.Handle is IntPtr.Zero until the native window exists; the native
            // call's result is not checked.
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            SetWindowDisplayAffinity(hwnd, displayAffinity);
        }

        [DllImport("dwmapi.dll")]
        static extern int DwmIsCompositionEnabled(out bool enabled);

        [DllImport("dwmapi.dll")]
        private static extern uint DwmEnableComposition(uint uCompositionAction);

        public static bool SetCompositionEnabled(bool enable)
        {
            try
            {
                // true maps to 0x00 and so to DwmEcEnableComposition; false maps to 0x01 and
                // DwmEcDisableComposition.
                var val = enable ? 0x00 : 0x01;
                if (val == 0x00) DwmEnableComposition(DwmEcEnableComposition); else DwmEnableComposition(DwmEcDisableComposition);

                // Returns false only when the P/Invoke call throws; the native return code is
                // ignored, so true does not confirm the change.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private WindowsDeviceCoordinator _examLockService = new WindowsDeviceCoordinator();

        public ExamWindow2(Guid examId, IServiceProvider services)
        {
            InitializeComponent();

            _examId = examId;
            _services = services;

            // Exam page mounted at "#app" with the exam id; ReloadExam reuses this same instance.
            _component = new RootComponent()
            {
                Selector = "#app",
                ComponentType = typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamPage2),
                Parameters = new Dictionary<string, object>()
                {
                    [nameof(Welsatro.Client.Core.Components.Pages.Exams.ExamPageBase.ExamId)] = examId,
                }
            };
            BlazorView.RootComponents.Add(_component);
            BlazorView.Services = _services;

            BlazorView.BlazorWebViewInitialized += async (_, _) =>
            {
                if (BlazorView.WebView is not null)
                {
                    // CoreWebView2 is not usable until this await completes, so it must come
                    // before the background, permission and settings steps.
                    await BlazorView.WebView.EnsureCoreWebView2Async();
                    // Prefixing "#FF" gives an opaque ARGB colour: a value like "#RRGGBB" becomes
                    // "#FFRRGGBB".
                    BlazorView.WebView.DefaultBackgroundColor =
                        System.Drawing.ColorTranslator.FromHtml("#FF" + WelsatroColors.Gray900.Replace("#", ""));
                    BlazorView.WebView.CoreWebView2.PermissionRequested += async (_, args) =>
                    {
                        // Every permission the page requests is granted without a prompt.
                        args.Handled = true;

                        args.State = Microsoft.Web.WebView2.Core.CoreWebView2PermissionState.Allow;
                    };

                    var webViewSettings = BlazorView.WebView.CoreWebView2.Settings;
                    // Outside the dev environment, zoom and browser shortcut keys are turned off.
                    if (!Welsatro.Shared.Services.AppEnvironment.IsDev())
                    {
                        webViewSettings.IsZoomControlEnabled = false;
                        webViewSettings.AreBrowserAcceleratorKeysEnabled = false;
                    }
                }

                _pubSubService = _services?.GetRequiredService<PubSubService>()!;

                // Each subscription's unsubscribe action is kept so OnClosing can detach the
                // handlers.
                _unsubscribes.Add(_pubSubService.Subscribe(PubSubMessages.ExamPauseForSuspend, HandleCloseExamPageEvent));
                _unsubscribes.Add(_pubSubService.Subscribe(PubSubMessages.ExamCommitCandidatedAnswers, HandleExamSubmitEvent));
                _unsubscribes.Add(_pubSubService.Subscribe(PubSubMessages.ExamLoadResultPage, HandleExamResultEvent));
                // Not awaited; the watchdog polls in the background.
                _ = StartComponentWatchDog(BlazorView);
            };
            // The screen check starts immediately, without waiting for WebView initialisation.
            _ = StartScreenMonitor();
        }

        /// <summary>
        /// Polls every 500 ms until window.isSignalRConnected() reports true. ExecuteScriptAsync
        /// returns JSON text, so a boolean true arrives as the string "true". Script errors are
        /// swallowed and retried, and there is no timeout, so the loop ends only once the
        /// connection is seen.
        /// </summary>
        private static async Task StartComponentWatchDog(BlazorWebView webView)
        {
            while (true)
            {
                try
                {
                    await Task.Delay(500);
                    if (webView.WebView is null) continue;

                    var isSignalRConnected = await webView.WebView.ExecuteScriptAsync("window.isSignalRConnected()");
                    if (isSignalRConnected != "true") continue;
                    break;
                }
                catch (Exception ex)
                {
                    // SignalR JS isn't loaded yet or CoreWebView2 issue
                    // Do nothing, loop again
                }
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Disposal is started but not awaited before the unsubscribes run.
            BlazorView?.DisposeAsync();
            _unsubscribes.ForEach(unsub => unsub());
            _isClosing = true;

            if (_timer is not null)
            {
                _timer.Stop();
                _timer = null;
            }

            base.OnClosing(e);
        }

        public void ReloadExam(Guid examId)
        {
            // Removing and re-adding the same RootComponent with a new parameter dictionary makes
            // Blazor mount a fresh page for the new exam id.
            BlazorView.RootComponents.Remove(_component);

            _component.Parameters = new Dictionary<string, object>()
            {
                [nameof(Welsatro.Client.Core.Components.Pages.Exams.ExamPageBase.ExamId)] = examId,
            };

            BlazorView.RootComponents.Add(_component);
        }

        private void OnFocus(object? sender, EventArgs e)
        {
            // Re-enables composition and reapplies Monitor affinity each time the handler runs.
            SetCompositionEnabled(true);
            DwmIsCompositionEnabled(out var compositionEnabled);
            SetDisplayAffinity(DisplayAffinity.Monitor);
        }

        private async Task StartScreenMonitor()
        {
            // At startup, more than one display shows a warning and closes the window without ever
            // creating the timer.
            if (await _examLockService.GetScreenCountAsync() > 1)
            {
                MessageBox.Show("More than one display is connected\nPlease disconnect the additional displays and start the exam again", "Attention", MessageBoxButton.OK, MessageBoxImage.Warning);
                // Close must run on the UI thread, so it is marshalled through Invoke when called
                // from elsewhere.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(Close);
                }
                else
                {
                    Close();
                }
                return;
            }

            // The window may have closed while the screen count was awaited; returning here keeps
            // the timer from starting after OnClosing.
            if (_isClosing)
            {
                return;
            }
            _timer = new DispatcherTimer();
            _timer.Interval = TimeSpan.FromSeconds(5);
            _timer.Tick += _watchdog_Tick;
            _timer.Start();
        }

        private async Task CheckScreenCount()
        {
            if (await _examLockService.GetScreenCountAsync() > 1)
            {
                // The timer stops before the modal box because MessageBox pumps messages, and
                // further ticks would otherwise stack more dialogs.
                _timer?.Stop();
                MessageBox.Show("Internal network port for the exam client is being occupied\nPlease contact support for assistance", "Attention", MessageBoxButton.OK, MessageBoxImage.Warning);
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(Close);
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// async void because it is an event handler; the tick fires every 5 seconds until stopped.
        /// </summary>
        private async void _watchdog_Tick(object? sender, EventArgs e)
        {
            await CheckScreenCount();
        }

        /// <summary>
        /// Handles the commit-answers message; the payload is passed on unchanged as the attempt
        /// id, or null.
        /// </summary>
        private async Task HandleExamSubmitEvent(object? guid)
        {
            HandleAppNavigationEvent(guid);
        }

        private async Task HandleExamResultEvent(object? guid)
        {
            HandleAppNavigationEvent(guid, true);
        }

        /// <summary>
        /// Chooses the page from the payload. Null mounts ExamSubmitPage with ExamId = _examId. A
        /// Guid with viewResults true mounts DetailedExamReport, and a Guid with viewResults false
        /// mounts ExamResult, both with AttemptId set to that Guid. A non-Guid payload throws on
        /// the cast.
        /// </summary>
        private void HandleAppNavigationEvent(object? guid, bool viewResults = false)
        {
            BlazorView.Dispatcher.InvokeAsync(async () =>
            {
                await Task.Delay(500);

                // The component may already have been removed, for example by an earlier swap, so
                // removal is conditional.
                if (BlazorView.RootComponents.Contains(_component))
                {
                    BlazorView.RootComponents.Remove(_component);
                }

                var component = new RootComponent()
                {
                    Selector = _component.Selector,
                    ComponentType = guid is not null ?
                        viewResults ?
                        typeof(Welsatro.Client.Core.Components.Pages.Exams.DetailedExamReport) :
                        typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamResult) :
                        typeof(Welsatro.Client.Core.Components.Pages.Exams.ExamSubmitPage),
                    Parameters = guid is null ?
                        new Dictionary<string, object>()
                        {
                            [nameof(Welsatro.Client.Core.Components.Pages.Exams.ExamPageBase.ExamId)] = _examId,
                        } :
                        new Dictionary<string, object>()
                        {
                            ["AttemptId"] = (Guid)guid,
                        }
                };

                BlazorView.RootComponents.Add(component);
                // Stored so the next navigation or ReloadExam removes this page rather than the
                // old one.
                _component = component;
            });
        }

        /// <summary>
        /// Handles the pause-for-suspend message by closing the window on the UI thread.
        /// </summary>
        private async Task HandleCloseExamPageEvent(object? obj)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(Close);
            }
            else
            {
                Close();
            }
        }
    }
}
