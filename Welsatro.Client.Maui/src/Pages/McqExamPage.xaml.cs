/*
 * Hosts a Blazor component inside a native page for an exam or an exam attempt, and passes it the
 * Guid once the web view has initialized. While the page is visible, screen capture protection is
 * on and display changes are watched. If a second screen appears and the carrier service does not
 * allow one, the user is warned and the exam is closed. Pub/sub messages close the exam or return
 * to the report; they are unsubscribed on Unload and subscribed again on Load. The back button
 * uses offline database records to go back to the playlist view, or else pops to the root page.
 */
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Core;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Exams;
using System.Timers;


namespace Welsatro.Client.Maui.Pages
{

    public partial class McqExamPage : ContentPage
    {
        /// <summary>
        /// Resolved through App.Services?., so it can be null, but SubscribeAll dereferences it
        /// without a check.
        /// </summary>
        private PubSubService? pubSubService;
        IScreenSecurity screenSecurity;
        /// <summary>
        /// Sent as "ExamId" when componentType is ExamPage and as "AttemptId" otherwise; the back
        /// navigation always looks it up as an attempt id.
        /// </summary>
        private Guid id;
        private RootComponent rootComponent;
        private Type componentType;
        /// <summary>
        /// Interval of 5000 ms; StartScreenCheck, the tick handler and CloseExam stop or dispose
        /// it.
        /// </summary>
        private System.Timers.Timer screenCheckTimer;
        private IBitDeviceCoordinator deviceCoordinator;
        private CarrierService carrierService;
        /// <summary>
        /// Holds the combined unsubscribe delegates; null means nothing is subscribed, and the
        /// Loaded handler relies on that.
        /// </summary>
        private Action? pubSubDisposal;

        public McqExamPage(Guid id, Type componentType)
        {
            InitializeComponent();
            this.id = id;
            this.componentType = componentType;
            pubSubService = App.Services?.GetRequiredService<PubSubService>();
            screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
            screenCheckTimer = new System.Timers.Timer(5000);
            deviceCoordinator = App.Services.GetRequiredService<IBitDeviceCoordinator>();
            carrierService = App.Services.GetRequiredService<CarrierService>();
            blazorWebView.BlazorWebViewInitialized += BlazorWebView_BlazorWebViewInitialized;
            rootComponent = new RootComponent();
            rootComponent.Selector = "#app-container";
            rootComponent.ComponentType = componentType;
            blazorWebView.RootComponents.Add(rootComponent);

            void SubscribeAll()
            {
            // The plain assignment starts a new chain, and the += below adds the second
            // unsubscribe action to it.
            pubSubDisposal = pubSubService.Subscribe("CLOSE_EXAM", async (args) =>
            {
                await Navigation?.PopToRootAsync();
            });
            pubSubDisposal += pubSubService.Subscribe("BACK_TO_EXAM_REPORT", async (args) =>
            {
                await NavigateBackToContentSection();
            });
            }

            SubscribeAll();
            // Subscribes again only after Unloaded has cleared the field, so the first Loaded
            // after construction adds no duplicate handlers.
            Loaded += (_, _) => { if (pubSubDisposal is null) SubscribeAll(); };
            Unloaded += (_, _) => { pubSubDisposal?.Invoke(); pubSubDisposal = null; };
        }

        private void BlazorWebView_BlazorWebViewInitialized(object sender, BlazorWebViewInitializedEventArgs e)
        {
            // Only one parameter is passed, and its name depends on the hosted component type.
            rootComponent.Parameters = new Dictionary<string, object> {
                                                    {
                                                        componentType == typeof(ExamPage)
                                                        ? "ExamId" : "AttemptId"
                                                        ,id
                                                    }
            };
            StartScreenCheck();
        }

        private async Task StartScreenCheck()
        {
            // This is a one-time check. A null carrier service counts as not allowing a second
            // screen, and the page is popped whichever alert button the user picks.
            var count = await deviceCoordinator.GetScreenCountAsync();
            if (count > 1 && !(carrierService?.IsAllowedSecondScreen ?? false))
            {
                await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue.", "Yes", "No");
                await Navigation.PopAsync();
                screenCheckTimer?.Dispose();
            }
        }

        private async Task HandleDisplaysChanged(int screenCount)
        {
            // Read once, so a change to the carrier setting during the retry loop is not seen.
            var allowSecondScreen = carrierService?.IsAllowedSecondScreen ?? false;
            if (screenCount > 1 && !allowSecondScreen)
            {
                try
                {
                    // DisplayAlert must run on the UI thread. Any exception is swallowed, which
                    // leaves the page as it was.
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        bool retry = true;
                        // Runs at most once: with 2 screens, the alert shows and the count is
                        // queried again. If it is still 2, CloseExam runs and retry becomes false.
                        // If it is 1, the loop condition fails.
                        while (retry && (screenCount > 1 && !allowSecondScreen))
                        {
                            await Application.Current.MainPage.DisplayAlert("Screen Protection", "A second screen is detected. Please disconnect it to continue. The PDF Page will close otherwise.", "Retry");
                            screenCount = await deviceCoordinator.GetScreenCountAsync();
                            if (screenCount > 1 && !allowSecondScreen)
                            {
                                CloseExam();
                                retry = false;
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
            var count = await deviceCoordinator.GetScreenCountAsync();
            // The timer stops once only one screen is left or a second screen is allowed.
            if (count <= 1 || (carrierService?.IsAllowedSecondScreen ?? false))
            {
                screenCheckTimer?.Stop();
            }
        }

        private void CloseExam()
        {
            try
            {
                screenCheckTimer?.Stop();
                screenCheckTimer?.Dispose();
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Pops one page at a time while pages sit above the root; if any link in the
                    // null-conditional chain is null, the comparison is false and the loop ends.
                    while (Application.Current?.MainPage?.Navigation?.NavigationStack.Count > 1)
                        await Application.Current.MainPage.Navigation.PopAsync();
                    await Application.Current.MainPage.Navigation.PopToRootAsync();
                });
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnAppearing()
        {
            // Undone with -= in OnDisappearing, so repeated appearances do not stack handlers.
            DisplayService.OnDisplaysChanged += HandleDisplaysChanged;
            DisplayService.StartMonitoring();
            // Protection stays active only between OnAppearing and OnDisappearing.
            screenSecurity.ActivateScreenSecurityProtection();
            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The task is not awaited. Returning true tells the platform the back press was
            // handled, so it does not pop the page itself.
            NavigateBackToContentSection();

            return true;
        }

        private async Task NavigateBackToContentSection()
        {
            try
            {
                // The context is disposed when the try block exits, including on an exception.
                using var context = App.Services.GetRequiredService<OfflineDbContext>();
                // The chain runs from the attempt by id, to the user's attempt record for the
                // playlist, to the play exam that matches both the attempt's exam and that
                // playlist. Any missing link leaves a null and ends in PopToRootAsync.
                var attempt = context.Attempts.FirstOrDefault(a => a.AttemptId == id);
                Guid? playlistId = null;
                Guid? examId = null;
                if (attempt != null)
                {
                    var userInExam = context.UserExamAttempts.FirstOrDefault(u => u.AttemptGuid == id);
                    if (userInExam != null)
                    {
                        playlistId = userInExam.PlayListId;
                        var playExam = context.PlayExams
                            .FirstOrDefault(e => e.ExamId == attempt.ExamId && e.PlaylistId == playlistId);
                        if (playExam != null)
                        {
                            examId = playExam.ExamId;
                        }
                    }
                }

                if (playlistId.HasValue && examId.HasValue)
                {
                    // For example, playlist a and exam b give "/playlist/a/b".
                    var uri = $"/playlist/{playlistId}/{examId}";
                    var navigation = Application.Current?.MainPage?.Navigation;
                    if (navigation != null)
                    {
                        // Removing index 1 again and again leaves only the root page, so the new
                        // MainPage is pushed directly above it.
                        while (navigation.NavigationStack.Count > 1)
                        {
                            navigation.RemovePage(navigation.NavigationStack[1]);
                        }

                        await navigation.PushAsync(new MainPage(
                            App.Services.GetRequiredService<ClientMauiSettings>(),
                            App.Services.GetRequiredService<PubSubService>(),
                            App.Services.GetRequiredService<IScreenSecurity>(),
                            App.Services.GetRequiredService<IBitDeviceCoordinator>()
                        ));
                        // Published after the push so the new MainPage can route to the playlist
                        // exam view.
                        App.Services.GetRequiredService<PubSubService>().Publish("NAVIGATE_TO", uri);
                    }
                }
                else
                {
                    await Navigation?.PopToRootAsync();
                }
            }
            catch
            {
                // fallback navigation در صورت خطا
                await Navigation?.PopToRootAsync();
            }
        }

        protected override void OnDisappearing()
        {
            // Matches the += in OnAppearing, so a hidden page no longer reacts to display changes.
            DisplayService.OnDisplaysChanged -= HandleDisplaysChanged;
            DisplayService.StartMonitoring();
            screenSecurity.DeactivateScreenSecurityProtection();
            base.OnDisappearing();
        }
    }
}
