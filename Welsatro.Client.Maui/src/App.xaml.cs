/*
 * Sets up the app shell. The constructor wraps the injected main page in a navigation stack and
 * exposes the service provider through a static property. It then subscribes to pub/sub messages
 * that push native pages, set the title, close the app, or drive a Zoom meeting. The Zoom flow
 * keeps state in a field: SHOW_ZOOM_MEETING_VIEWER stores the request, and ZOOM_MEETING_ANDROID
 * later joins with it, so that order is required. OnStart applies the system theme.
 * CheckForUpdates prompts once per store version, using a storage flag.
 */
using System.Threading.Channels;
using BlazorApplicationInsights.Interfaces;
using System.Text.Json;
using Maui.AppStores;
using Maui.InAppReviews;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Dispatching;
using Welsatro.Client.Core.Components.Pages.Exams;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Maui.Pages;
using Welsatro.Shared;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Resources;
using Welsatro.Shared.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.ApplicationModel;
using Syncfusion.Licensing;

namespace Welsatro.Client.Maui;

public partial class App
{
    /// <summary>
    /// Static, so the version suffix added by the APP_VERSION handler persists across App
    /// instances.
    /// </summary>
    private static string Title = "WelsatroPlay";

    private readonly Page mainPage;
    private readonly IStorageService storageService;
    private readonly ILogger<App> logger;
    private readonly IExceptionHandler exceptionHandler;
    private readonly IBitDeviceCoordinator deviceCoordinator;
    private readonly IStringLocalizer<AppStrings> localizer;
    private readonly Action pubSubDispose;
    /// <summary>
    /// Null until SHOW_ZOOM_MEETING_VIEWER runs, so ZOOM_MEETING_ANDROID must be published after
    /// it.
    /// </summary>
    private ZoomMeetingRequest zoomMeetingRequest = default!;

    /// <summary>
    /// Handlers resolve IAppCloser and IZoomSDKService through this when a message arrives, not at
    /// construction.
    /// </summary>
    public static IServiceProvider Services { get; private set; } = default!;


    public App(MainPage mainPage, PubSubService pubSubService, IStorageService storageService,
        ILogger<App> logger, IExceptionHandler exceptionHandler, IBitDeviceCoordinator deviceCoordinator,
        IStringLocalizer<AppStrings> localizer, IServiceProvider serviceProvider)
    {
        this.logger = logger;
        this.localizer = localizer;
        this.storageService = storageService;
        this.exceptionHandler = exceptionHandler;
        this.deviceCoordinator = deviceCoordinator;
        // This wrapper supplies the Navigation stack that every Push handler below uses, and
        // CreateWindow hands this same instance to the window.
        this.mainPage = new NavigationPage(mainPage);

        Services = serviceProvider;

        SyncfusionLicenseProvider.RegisterLicense(AppConstants.SFRuntimeLicense);
        // The handler is moved onto the UI dispatcher before the review prompt runs. The stored
        // flag is set before the request, so only the first PROFILE_UPDATED asks for a review,
        // while later ones find "true" and skip.
        pubSubDispose = pubSubService.Subscribe("PROFILE_UPDATED", async _ =>
        {
            await Dispatcher.DispatchAsync(async () =>
            {
                if (await storageService.GetItem("StoreReviewRequested") != "true") // Ask for StoreReview
                {
                    await storageService.SetItem("StoreReviewRequested", "true", true);

                    await InAppReview.Current.RequestAsync();
                }
            });
        });

        // The argument must be a string, and any other type throws on the cast.
        pubSubService.Subscribe("SHOW_NATIVE_PDF_VIEWER", async arg =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new ShowPdfPage((string)arg!));
        });

        pubSubService.Subscribe("SHOW_NATIVE_WEB_VIEWER", async args =>
        {
            // The argument must be a string array.
            await Application.Current!.MainPage!.Navigation.PushAsync(new ShowHtmlPage((string[])args!));
        });

        pubSubService.Subscribe("SHOW_EXAM_PDF", async _ =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new ShowPdfPage());
        });


        // START_EXAM, FINISH_EXAM and EXAM_DETAILS all pass an exam Guid to McqExamPage and differ
        // only in the component type it renders; START_EXAM2 uses McqExamPage2 instead.
        pubSubService.Subscribe("START_EXAM", async args =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new McqExamPage((Guid)args!, typeof(ExamPage)));
        });

        pubSubService.Subscribe("START_EXAM2", async args =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new McqExamPage2((Guid)args!, typeof(ExamPage2)));
        });

        pubSubService.Subscribe("FINISH_EXAM", async args =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new McqExamPage((Guid)args!, typeof(ExamResult)));
        });

        pubSubService.Subscribe("EXAM_DETAILS", async args =>
        {
            await Application.Current!.MainPage!.Navigation.PushAsync(new McqExamPage((Guid)args!, typeof(DetailedExamReport)));
        });

        pubSubService.Subscribe("SHOW_ZOOM_MEETING_VIEWER", async args =>
        {
            zoomMeetingRequest = (ZoomMeetingRequest)args!;
            await Application.Current!.MainPage!.Navigation.PushAsync(new ZoomPage(zoomMeetingRequest));
        });


        pubSubService.Subscribe("APP_VERSION", async args =>
        {

            // Each publish appends another suffix to the static title, so "WelsatroPlay" plus
            // argument "v" becomes "WelsatroPlay v".
            Title = Title + " " + (string)args!;

            MainPage!.Title = Title; // Replace to published version

        });

        pubSubService.Subscribe("CLOSE_APP", async args =>
        {
            // Only a string argument opens a URI first; null or any other type goes straight to
            // closing.
            if (args is not null && args.GetType() == typeof(string))
            {
                // Awaited so the launcher receives the URI before CloseApp runs.
                await Launcher.Default.OpenAsync(new Uri((string)args)); //Redirect to school site

            }
            Services.GetRequiredService<IAppCloser>().CloseApp(); //Close app
        });

        // Zoom Event 


        pubSubService.Subscribe("ZOOM_MEETING_ANDROID", async args =>
        {
            // Uses the number, password and name from the most recent SHOW_ZOOM_MEETING_VIEWER
            // request.
            Services.GetRequiredService<IZoomSDKService>().JoinMeeting(zoomMeetingRequest.MeetingNumber, zoomMeetingRequest.MeetingPassword, zoomMeetingRequest.MeetingName);
        });


        pubSubService.Subscribe("CLOSE_MEETING",
            async args =>
            {
                Services.GetRequiredService<IZoomSDKService>().StopMeeting();
            });



        InitializeComponent();
    }



    public static void CloseMeeting()
    {
    }


    /// <summary>
    /// Returns a window built on the one NavigationPage created in the constructor.
    /// </summary>
    protected override Window CreateWindow(IActivationState? activationState)
    {
        return new Window(mainPage);

    }

    /// <summary>
    /// As an async void override, no caller awaits this, so the catch routes failures to the
    /// handler with ExceptionDisplayKind.None instead of letting them escape.
    /// </summary>
    protected override async void OnStart()
    {
        try
        {
            base.OnStart();

            // Passes true only when the system's requested theme is dark.
            await deviceCoordinator.ApplyTheme(AppInfo.Current.RequestedTheme == AppTheme.Dark);
        }
        catch (Exception exp)
        {
            exceptionHandler.Handle(exp, ExceptionDisplayKind.None);
        }
    }
    
    /// <summary>
    /// Waits three seconds, then asks the store whether a newer version exists. The flag key embeds
    /// the version, for example "{newVersion}_UpdateFromVersionIsRequested", so each new version
    /// prompts once.
    /// </summary>
    private async Task CheckForUpdates()
    {
        await Task.Delay(TimeSpan.FromSeconds(3));
        // Three exceptions are swallowed so the check ends quietly: InvalidOperationException only
        // on iOS or macOS in the dev environment, and FileNotFoundException and COMException
        // anywhere.
        try
        {
            if (!await AppStoreInfo.Current.IsUsingLatestVersionAsync())
            {
                var newVersion = await AppStoreInfo.Current.GetLatestVersionAsync();
                var releaseNotes = (await AppStoreInfo.Current.GetInformationAsync()).ReleaseNotes;

                if (await storageService.GetItem($"{newVersion}_UpdateFromVersionIsRequested") != "true")
                {
                    // The flag is stored before the alert, so answering No or dismissing it still
                    // suppresses later prompts for that version.
                    await storageService.SetItem($"{newVersion}_UpdateFromVersionIsRequested", "true", true);

                    // The alert is shown on the first window's page, and the store opens only when
                    // the user accepts.
                    if (await Application.Current!.Windows[0].Page!.DisplayAlert(title: localizer["NewVersionIsAvailable", newVersion], message: localizer["UpdateToNewVersion", releaseNotes], accept: localizer["Yes"], cancel: localizer["No"]))
                    {
                        await AppStoreInfo.Current.OpenApplicationInStoreAsync();
                    }
                }
            }
        }
        catch (InvalidOperationException) when ((AppPlatform.IsIOS || AppPlatform.IsMacOS) && AppEnvironment.IsDev())
        {

        }
        catch (FileNotFoundException)
        {

        }
        catch (System.Runtime.InteropServices.COMException)
        {

        }
    }

}
