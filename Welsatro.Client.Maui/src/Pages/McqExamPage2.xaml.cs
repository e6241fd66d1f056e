/*
 * Hosts an exam or attempt component inside a Blazor web view and handles leaving it. The
 * component type comes from the constructor, and once the web view is initialized the component
 * receives the page's id as ExamId or AttemptId. While the page is loaded, it listens for two
 * pub/sub messages: one pops to the root, and the other runs the same return path as the hardware
 * back button. That path looks the id up as an attempt in the offline database, then either
 * rebuilds the stack on a playlist route or pops to the root. Screen protection is switched on as
 * the page appears and off as it disappears.
 */
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;

namespace Welsatro.Client.Maui.Pages;

public partial class McqExamPage2
{
    private PubSubService pubSubService;
    private IScreenSecurity screenSecurity;
    /// <summary>
    /// Holds an exam id or an attempt id, depending on componentType, but
    /// NavigateBackToContentSection only ever compares it with attempt ids.
    /// </summary>
    private Guid id;
    private RootComponent rootComponent;
    private Type componentType;
    /// <summary>
    /// Combined unsubscribe delegate for both subscriptions; null means nothing is currently
    /// subscribed.
    /// </summary>
    private Action? pubSubDisposal;

    public McqExamPage2(Guid id, Type componentType)
    {
        InitializeComponent();
        this.id = id;
        this.componentType = componentType;

#pragma warning disable WMC003 // Each page constructor must accept an instance of PubSubService as its first parameter.
        pubSubService = App.Services?.GetRequiredService<PubSubService>()!;
#pragma warning restore WMC003 // Each page constructor must accept an instance of PubSubService as its first parameter.
        screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();

        // The component's parameters are supplied in this handler, not when the root component is
        // built below.
        blazorWebView.BlazorWebViewInitialized += BlazorWebView_BlazorWebViewInitialized;

        rootComponent = new RootComponent();
        rootComponent.Selector = "#app-container";
        rootComponent.ComponentType = componentType;
        blazorWebView.RootComponents.Add(rootComponent);


        void SubscribeAll()
        {
        pubSubDisposal = pubSubService.Subscribe("CLOSE_EXAM", async args =>
        {
            await Navigation?.PopToRootAsync()!;
        });

        // Using += chains the second unsubscribe action onto the first, so one Invoke releases
        // both subscriptions.
        pubSubDisposal += pubSubService.Subscribe("BACK_TO_EXAM_REPORT", async args =>
        {
            await NavigateBackToContentSection();
        });
        }

        SubscribeAll();
        // Subscriptions are dropped on Unloaded and restored on Loaded; the null check keeps the
        // first Loaded after the constructor from subscribing twice.
        Loaded += (_, _) => { if (pubSubDisposal is null) SubscribeAll(); };
        Unloaded += (_, _) => { pubSubDisposal?.Invoke(); pubSubDisposal = null; };
    }
    /// <summary>
    /// ExamPage receives the id as ExamId, and any other component type receives it as AttemptId.
    /// </summary>
    private void BlazorWebView_BlazorWebViewInitialized(object sender, BlazorWebViewInitializedEventArgs e)
    {
        // pass the exam id or attempt id to the component
        rootComponent.Parameters = componentType == typeof(ExamPage) ?
            new Dictionary<string, object> { { "ExamId", id } } :
            new Dictionary<string, object> { { "AttemptId", id } };
    }
    protected override void OnAppearing()
    {
        screenSecurity.ActivateScreenSecurityProtection();
        base.OnAppearing();
    }
    protected override void OnDisappearing()
    {
        screenSecurity.DeactivateScreenSecurityProtection();
        base.OnDisappearing();
    }

    protected override bool OnBackButtonPressed()
    {
        // The navigation task is started without being awaited; returning true marks the press as
        // handled, so the default back navigation does not also run.
        NavigateBackToContentSection();
        return true;
    }

    private async Task NavigateBackToContentSection()
    {
        try
        {
            // The context is resolved from the provider and disposed when the method exits.
            using var efDbContext = App.Services.GetRequiredService<OfflineDbContext>();

            // Get the current attempt
            var attempt = efDbContext.Attempts.FirstOrDefault(a => a.AttemptId == id);

            // Check if the exam is part of a playlist
            Guid? playlistId = null;
            Guid? examId = null;
            // Playlist data is reached only through the attempt: first the attempt, then its
            // UserExamAttempts row, then a PlayExams row that matches both the attempt's exam and
            // that playlist.
            if (attempt != null)
            {
                var userExamAttempt = efDbContext.UserExamAttempts.FirstOrDefault(u => u.AttemptGuid == id);
                if (userExamAttempt != null)
                {
                    playlistId = userExamAttempt.PlayListId;
                    var playExam = efDbContext.PlayExams
                        .FirstOrDefault(e => e.ExamId == attempt.ExamId && e.PlaylistId == playlistId);
                    if (playExam != null)
                    {
                        examId = playExam.ExamId;
                    }
                }
            }

            // Both values are needed; for example, playlist P and exam E give the route
            // "/playlist/P/E". If the attempt, the link row or the PlayExams match is missing, one
            // value stays null and control falls to the pop-to-root branch.
            if (playlistId.HasValue && examId.HasValue)
            {
                // Navigate to the playlist content section
                string playListRouteUrl = $"/playlist/{playlistId}/{examId}";

                // Removing index 1 repeatedly strips every page above the root, including this
                // one.
                var nav = Application.Current?.MainPage?.Navigation;
                if (nav != null)
                {
                    // pop to root
                    while (nav.NavigationStack.Count > 1)
                    {
                        nav.RemovePage(nav.NavigationStack[1]); // Remove the page directly above the root page
                    }

                    // Create a new MainPage directly
                    var clientMauiSettings = App.Services.GetRequiredService<ClientMauiSettings>();
                    var pubSubService = App.Services.GetRequiredService<PubSubService>();
                    var screenSecurity = App.Services.GetRequiredService<IScreenSecurity>();
                    var coordinator = App.Services.GetRequiredService<Core.Services.Contracts.IBitDeviceCoordinator>();

                    // A new MainPage is pushed on top of the root, and NAVIGATE_TO with the
                    // playlist route is published only after this push completes.
                    await nav.PushAsync(new MainPage(
                        clientMauiSettings,
                        pubSubService,
                        screenSecurity,
                        coordinator
                    ));

                    // Then navigate to the specific playlist URL
                    App.Services.GetRequiredService<PubSubService>().Publish("NAVIGATE_TO", playListRouteUrl);
                }
            }
            else
            {
                // If not part of a playlist, go back to the root page
                var navigation = Navigation;  // Capture Navigation property
                if (navigation != null)
                {
                    await navigation.PopToRootAsync();
                }
            }
        }
        catch
        {
            // Fallback to basic navigation
            var navigation = Navigation;  // Capture Navigation property
            // Any exception from the lookups or the stack rebuild ends in the same pop to the
            // root.
            if (navigation != null)
            {
                await navigation.PopToRootAsync();
            }
        }
    }
}
