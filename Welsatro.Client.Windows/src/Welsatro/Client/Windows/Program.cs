/*
 * Starts a WPF desktop host for a Blazor UI. Main installs global exception handlers, builds
 * configuration and the DI container, restores the saved culture and subscribes pub/sub messages
 * that open, refresh or close secondary windows. It then starts a background update check, builds
 * the main window around a BlazorWebView and runs the WPF message loop. Each secondary window sits
 * in a static field and is reused while still loaded, otherwise recreated.
 * AddClientWindowsProjectServices registers the platform services that Main and the window
 * handlers resolve. ShowExceptionMessage sends unhandled errors to the registered exception
 * handler, or to the clipboard and a message box when it cannot.
 */
#pragma warning disable CA1416

using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Microsoft.AspNetCore.Components.WebView;
using Microsoft.AspNetCore.Components.WebView.Wpf;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.ApplicationInsights;
using Microsoft.Extensions.Logging.EventLog;
using Syncfusion.Blazor;
using Syncfusion.Licensing;
using Welsatro.Client.Core;
using Velopack;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Services;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Windows.Markup;
using System.Windows.Controls.Primitives;
using Microsoft.Web.WebView2.Core;
using System.Net.Http;
using System.Net;
using Welsatro.Shared;
using Welsatro.Shared.Dtos;

using BlazorApplicationInsights;
using Welsatro.Shared.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Services;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Components;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Security.Authentication;
using System.Net.Security;
using App;

namespace Welsatro.Client.Windows;

public static class Program
{
    /// <summary>
    /// Each field holds the one tracked instance of a secondary window. A field can still point to
    /// a closed window, so callers test IsLoaded as well as null before reusing it.
    /// </summary>
    static PlaybackWindow? playbackWindow;
    static MainWindow? mainAppWindow;
    static PdfViewerWindow? pdfViewerWindow;
    static ZoomMeetingWindow? zoomMeetingWindow;
    static ExamWindow? examWindow;
    static ExamWindow2? examWindow2;

    /// <summary>
    /// Base title for the main window. Main may append the stored call target once, and
    /// SetWindowTitleAsync appends a page title to it on every call, so the base is never
    /// overwritten with a page title.
    /// </summary>
    static string SiteName = "سامانه نمونه";
    /// <summary>
    /// Read from storage under the key "ClientIpToCall". It stays null when nothing is stored or
    /// the read throws.
    /// </summary>
    static string? ClientIpToCall;

    /// <summary>
    /// Assigned once in Main after the container is built. ShowExceptionMessage checks it for null
    /// because errors can occur before that point.
    /// </summary>
    public static IServiceProvider? Services { get; private set; }

    /// <summary>
    /// WPF windows and the clipboard used by ShowExceptionMessage require a single-threaded
    /// apartment on the UI thread.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
        Microsoft.Extensions.Configuration.IConfigurationRoot configuration;

        // Creating the Application first makes Application.Current non-null for the handler
        // registration that follows.
        Application app = new();

        Application.Current.DispatcherUnhandledException += (_, e) =>
        {
            ShowExceptionMessage(e.Exception, $"WpfApp.DispatcherUnhandledException");

            // Marking the exception handled keeps the dispatcher loop running instead of ending
            // the process after a UI-thread exception.
            e.Handled = true;
        };

        // This handler can only report the error; it cannot keep the process from terminating.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            ShowExceptionMessage(e.ExceptionObject, "AppDomain.CurrentDomain.UnhandledException");
        };

        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            ShowExceptionMessage(e.Exception, "TaskScheduler.UnobservedTaskException");
            // SetObserved stops the unobserved task exception from being escalated any further.
            e.SetObserved();
        };

        Startup.ConfigureDisplay();

        AppPlatform.IsBlazorHybrid = true;
        // This must run before AddClientWindowsProjectServices, which registers the value of
        // ITelemetryContext.Current as a singleton at registration time.
        ITelemetryContext.Current = new WindowsTelemetryContext();

        // The configuration is built before the container because AddClientWindowsProjectServices
        // binds settings from it eagerly during registration.
        configuration = new ConfigurationBuilder()
            .AddClientConfigurations(WindowsConxtant.IntegratedSettings)
            .Build();

        ServiceCollection services = new();
        services.AddClientWindowsProjectServices(configuration);
        Services = services.BuildServiceProvider();

        SyncfusionLicenseProvider.RegisterLicense(AppConstants.SFRuntimeLicense);

        // Result blocks on the storage read. When no culture is persisted, the name of the OS UI
        // culture is used instead.
        if (CultureInfoManager.MultilingualEnabled)
        {
            string? persistedCulture = Services.GetRequiredService<IStorageService>().GetItem(AppConstants.CultureInfoPersistenceKey).Result;
            Services.GetRequiredService<CultureInfoManager>().SetCurrentCulture(persistedCulture ?? CultureInfo.CurrentUICulture.Name);
        }

        PubSubService pubSubService = Services.GetRequiredService<PubSubService>();
        ICloseable closeableService = Services.GetRequiredService<ICloseable>();

        // Each message key maps to one handler, and payloads are cast directly. SET_SECURE_MODE
        // must carry a bool, CALL_REQUESTED and OPEN_EXAM_WINDOW a Guid, OPEN_MESSENGER a string
        // and OPEN_WINDOW_ZOOM a string array; any other type throws InvalidCastException inside
        // the handler.
        pubSubService.Subscribe(PubSubMessages.RESTART_APP, async (_) => RestartApplication());
        pubSubService.Subscribe(PubSubMessages.SET_SECURE_MODE, async (secure) => await SetSecureModeAsync((bool)secure));
        pubSubService.Subscribe(PubSubMessages.OPEN_MESSENGER, async (url) => await ShowDeepLinkWindowAsync((string)url));
        pubSubService.Subscribe(PubSubMessages.OPEN_WINDOW_ZOOM, async (urls) => await ShowArgsWindowAsync((string[])urls));
        pubSubService.Subscribe(PubSubMessages.OPEN_PLAYBACK_WINDOW, async (argument) => await ShowPrimaryWindowAsync(argument));
        pubSubService.Subscribe(PubSubMessages.START_STUDIO_CALL, OpenZoomMeetingAsync);
        pubSubService.Subscribe(PubSubMessages.CALL_REQUESTED, async (id) => await ShowSessionWindowAsync((Guid)id));
        pubSubService.Subscribe(PubSubMessages.OPEN_EXAM_WINDOW, async (id) => await ShowViewerWindowAsync((Guid)id));
        pubSubService.Subscribe(PubSubMessages.OPEN_PDF_VIEWER_WINDOW, async (_) => await ShowSettingsWindowAsync());
        pubSubService.Subscribe(PubSubMessages.CLOSE_ALL_WINDOWS, async (_) => await CloseAllWindowsAsync());

        // Velopack's startup hooks run here, before any window exists, as that library expects
        // early in Main.
        VelopackApp.Build().Run();

        // The update check runs fire-and-forget on a pool thread. CheckForUpdatesAsync catches its
        // own exceptions, so none reach the unobserved-task handler.
        _ = Task.Run(CheckForUpdatesAsync);

        try
        {
            // The empty catch means any storage failure leaves ClientIpToCall null and the title
            // unchanged.
            ClientIpToCall = Services.GetRequiredService<IStorageService>().GetItem("ClientIpToCall").Result;
        }
        catch { }

        if (ClientIpToCall is not null)
        {
            SiteName += $" - در حال تماس با {ClientIpToCall}";
        }

        Window mainWindow = new() { Title = SiteName };
        mainWindow.Height = 768;
        mainWindow.Width = 1024;
        mainWindow.MinWidth = 375;
        mainWindow.MinHeight = 667;
        // The window starts maximized. The 1024 by 768 size applies only when the user restores
        // it.
        mainWindow.WindowState = WindowState.Maximized;
        // The icon path is resolved from the executable's base directory, so the wwwroot folder
        // must be deployed next to the executable.
        mainWindow.Icon = new BitmapImage(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot", "favicon.ico")));

        mainWindow.Closing += OnMainWindowClosing;

        // This selects a fixed-version WebView2 runtime folder. It must be set before the
        // BlazorWebView below creates its WebView2 environment.
        Environment.SetEnvironmentVariable("Microsoft.WebView2.FixedVersionRuntime.131.0.2903.63.x64", @"..\runtime");

        // The web view shares the root provider built above, so Blazor components resolve the same
        // singletons as the pub/sub handlers.
        BlazorWebView blazorWebView = new()
        {
            Services = Services,
            HostPage = "wwwroot/index.html"
        };

        DockPanel dock = new();
        dock.Children.Add(blazorWebView);

        // Two root components mount into separate elements, "#app" and "#app2", so the host page
        // must contain both.
        blazorWebView.RootComponents.Add(new()
        {
            Selector = "#app",
            ComponentType = typeof(ApplicationInsightsInit),
            Parameters = new Dictionary<string, object?> { ["CacheBust"] = true }
        });

        blazorWebView.RootComponents.Add(new()
        {
            Selector = "#app2",
            ComponentType = typeof(Welsatro.Client.Core.Components.Routes)
        });

        // CoreWebView2 settings can only be changed once the web view reports it is initialized,
        // which is why they are set in this handler.
        blazorWebView.BlazorWebViewInitialized += OnWebViewInitialized;

        // These two subscriptions come after mainWindow exists because both local handlers capture
        // it.
        pubSubService.Subscribe(PubSubMessages.OPEN_EXTERNAL_URL, OpenExternalUrlAsync);
        pubSubService.Subscribe(PubSubMessages.CHANGE_WINDOW_TITLE, SetWindowTitleAsync);

        mainWindow.Content = dock;

        // Run blocks until the application shuts down. The local functions below are reached only
        // through events and pub/sub callbacks.
        app.Run(mainWindow);

        // The request is used only when a new window is created; an already loaded meeting window
        // is merely restored from minimized and focused. The second-screen flag falls back to
        // false when IsAllowedSecondScreen is null.
        async Task OpenZoomMeetingAsync(object argument)
        {
            ZoomMeetingRequest request = (ZoomMeetingRequest)argument;

            if (zoomMeetingWindow is null || !zoomMeetingWindow.IsLoaded)
            {
                zoomMeetingWindow = new ZoomMeetingWindow(request, pubSubService, Services.GetRequiredService<CarrierService>().IsAllowedSecondScreen.GetValueOrDefault());
                zoomMeetingWindow.Show();
                return;
            }

            if (zoomMeetingWindow.WindowState == WindowState.Minimized)
                zoomMeetingWindow.WindowState = WindowState.Normal;

            zoomMeetingWindow.Activate();
        }

        // This is a local function so it can pass Main's args on to ApplyUpdatesAndRestart. A
        // missing or empty FilesUrl disables updating, and a null UpdateInfo means there is
        // nothing newer. A downloaded update is applied and the app restarted only when AutoReload
        // is true.
        async Task CheckForUpdatesAsync()
        {
            try
            {
                WindowsUpdateOptions? windowsUpdate = Services.GetRequiredService<ClientWindowsSettings>().WindowsUpdate;

                if (string.IsNullOrEmpty(windowsUpdate?.FilesUrl))
                    return;

                UpdateManager updateManager = new(windowsUpdate.FilesUrl);
                UpdateInfo? updateInfo = await updateManager.CheckForUpdatesAsync();

                if (updateInfo is not null)
                {
                    await updateManager.DownloadUpdatesAsync(updateInfo);

                    if (windowsUpdate.AutoReload)
                        updateManager.ApplyUpdatesAndRestart(updateInfo, args);
                }
            }
            catch (Exception exp)
            {
                // Failures such as an unreachable update feed are reported with the default
                // display kind and are not rethrown.
                Services.GetRequiredService<IExceptionHandler>().Handle(exp, ExceptionDisplayKind.Default, null);
            }
        }

        // Secondary windows are closed first; the closeable service then receives the same
        // CancelEventArgs and may set Cancel on it.
        void OnMainWindowClosing(object? sender, CancelEventArgs e)
        {
            playbackWindow?.Close();
            pdfViewerWindow?.Close();
            mainAppWindow?.Close();
            examWindow?.Close();
            examWindow2?.Close();
            zoomMeetingWindow?.Close();

            closeableService.OnClosing(e);
        }

        void OnWebViewInitialized(object? sender, BlazorWebViewInitializedEventArgs e)
        {
            if (blazorWebView.WebView is not null)
            {
                blazorWebView.WebView.DefaultBackgroundColor = System.Drawing.ColorTranslator.FromHtml("#FF202236");

                // Every permission request from the page is granted without a prompt.
                blazorWebView.WebView.CoreWebView2.PermissionRequested += async (s, e) =>
                {
                    e.Handled = true;
                    e.State = CoreWebView2PermissionState.Allow;
                };

                CoreWebView2Settings cwvsettings = blazorWebView.WebView.CoreWebView2.Settings;

                // Outside development, page zoom and browser accelerator keys are switched off. In
                // development they keep their WebView2 defaults.
                if (!AppEnvironment.IsDev())
                {
                    cwvsettings.IsZoomControlEnabled = false;
                    cwvsettings.AreBrowserAcceleratorKeysEnabled = false;
                }
            }

            // The polling task is not awaited, so this event handler returns at once while polling
            // continues.
            _ = WaitForLocalServerAsync(blazorWebView);
        }

        // Only absolute http or https URLs are opened, through the shell's default handler.
        // Non-string arguments and any other scheme are ignored without error.
        async Task OpenExternalUrlAsync(object argument)
        {
            if (argument is string url
                && Uri.TryCreate(url, UriKind.Absolute, out Uri? externalUri)
                && (externalUri.Scheme == Uri.UriSchemeHttps || externalUri.Scheme == Uri.UriSchemeHttp))
            {
                Process.Start(new ProcessStartInfo { FileName = externalUri.AbsoluteUri, UseShellExecute = true });
            }
        }

        async Task SetWindowTitleAsync(object title)
        {
            // A non-string payload throws on the cast. For example, a payload "X" gives the title
            // SiteName followed by " - X".
            mainWindow.Title = SiteName + " - " + (string)title;
        }
    }

    /// <summary>
    /// Probes the local endpoint through fetch inside the page. ExecuteScriptAsync returns JSON
    /// text, so the loop compares against the string "false". It repeats with only Task.Yield
    /// between attempts, with no delay, and stops on any other result.
    /// </summary>
    private static async Task WaitForLocalServerAsync(BlazorWebView blazorWebView)
    {
        while (await blazorWebView.WebView.ExecuteScriptAsync(@"fetch(""http://127.0.0.1:5000/first-post"").then(response => { if  (response.status == 200) return true; else return false; }).catch(error => { return false;})") == "false")
        {
            await Task.Yield();
        }
    }

    /// <summary>
    /// A built provider and a real Exception send the error to IExceptionHandler, tagged with its
    /// source; the interrupting display is used only in development. In every other case the text
    /// is copied to the clipboard and shown in a stop-icon message box, and a null input produces a
    /// placeholder message.
    /// </summary>
    private static void ShowExceptionMessage(object? ex, string source)
    {
        if (Services is not null)
        {
            if (ex is Exception ex1)
            {
                Services.GetRequiredService<IExceptionHandler>().Handle(ex1, AppEnvironment.IsDev() ? ExceptionDisplayKind.Interrupting : ExceptionDisplayKind.None, new Dictionary<string, object?> { ["Source"] = source },
                    lineNumber: 380, filePath: @"client.windows\Core\Program.cs", callerName: nameof(ShowExceptionMessage));
                return;
            }
        }

        var message = ex?.ToString() ?? $"🤔{nameof(ex)} is null";
        Clipboard.SetText(message);
        MessageBox.Show(message, "متاسانه خطایی رخ داده است. پیغام این خطا در حافظه شما موجود است:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
    }

    /// <summary>
    /// Core services are registered first so the Windows-specific registrations that follow are the
    /// later ones. ClientWindowsSettings is bound eagerly into one instance, because logging setup
    /// needs its values before any provider exists.
    /// </summary>
    public static void AddClientWindowsProjectServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddClientCoreProjectServices(configuration);

        AutoInjectAttribute.Add(services, typeof(WindowsExceptionHandler), typeof(IExceptionHandler));
        services.AddScoped<IBitDeviceCoordinator, WindowsDeviceCoordinator>();
        services.AddTransient<IContainerService, WindowsContainer24Service>();
        services.AddScoped<IFilePickerService, WindowsFilePickerService>();

        // Each scope gets an HttpClient built on the unkeyed HttpMessageHandler registration, with
        // its base address taken from configuration. An origin header is added only when WebAppUrl
        // is set.
        services.AddScoped(serviceProvider =>
        {
            HttpClient r = new(serviceProvider.GetRequiredService<HttpMessageHandler>())
            {
                BaseAddress = new(configuration.GetServerAddress(), UriKind.Absolute),
            };
            var clientWindowsSettings = serviceProvider.GetRequiredService<ClientWindowsSettings>();

            var domain = clientWindowsSettings.WebAppUrl;
            if (domain is not null)
            {
                r.DefaultRequestHeaders.Add("origin", domain.ToString());
            }

            return r;
        });

        // This keyed handler allows several HTTP/2 and HTTP/3 connections and recycles pooled
        // connections after 15 minutes. It decompresses every supported encoding and limits TLS to
        // versions 1.2 and 1.3.
        services.AddKeyedScoped<HttpMessageHandler, SocketsHttpHandler>("WelsatroPrimaryHandler", (serviceProvider, key) => new SocketsHttpHandler
        {
            EnableMultipleHttp2Connections = true,
            EnableMultipleHttp3Connections = true,
            PooledConnectionLifetime = TimeSpan.FromMinutes(15),
            AutomaticDecompression = DecompressionMethods.All,
            SslOptions = new SslClientAuthenticationOptions()
            {
                EnabledSslProtocols = SslProtocols.Tls12 | SslProtocols.Tls13
            }
        });

        services.AddSingleton<IConfiguration>(_ => configuration);

        services.AddSingleton<IStorageService, WindowsStorageService>();
        AutoInjectAttribute.Add(services, typeof(WindowsLocalHttpServer), typeof(ILocalHttpServer), InjectAs.Singleton);

        ClientWindowsSettings clientWindowsSettings = new();
        configuration.Bind(clientWindowsSettings);
        services.AddSingleton<ClientWindowsSettings>(serviceProvider => clientWindowsSettings);

        // This registers the instance Main assigned to ITelemetryContext.Current, so that
        // assignment must happen before this method runs.
        services.AddSingleton<ITelemetryContext>(ITelemetryContext.Current);

        services.AddSingleton<IPushNotificationService, WindowsPushNotificationService>();

        services.AddSingleton<ICloseable, WpfCloseable>();

        services.AddWpfBlazorWebView();
        services.AddBlazorWebViewDeveloperTools();

        services.AddSyncfusionBlazor();

        services.AddMemoryCache();

        services.AddLogging(logging =>
        {
            logging.ConfigureLoggers(configuration);
            logging.AddEventSourceLogger();
            // GetRequiredSection throws when the WindowsEventLogLoggerProvider section is missing
            // from configuration.
            logging.AddEventLog(eventLogSettings => configuration.GetRequiredSection("WindowsEventLogLoggerProvider").Bind(eventLogSettings));

            var appInsights = ((SharedSettings)clientWindowsSettings).ApplicationInsights;

            // Application Insights logging is added only when a non-empty connection string is
            // configured. Its telemetry and logger options come from two more required sections.
            if (!string.IsNullOrEmpty(appInsights?.ConnectionString))
                logging.AddApplicationInsights(telemetryConfiguration =>
                {
                    telemetryConfiguration.TelemetryInitializers.Add(new WindowsAppInsightsTelemetryInitializer());
                    configuration.GetRequiredSection("ApplicationInsights").Bind(telemetryConfiguration);
                },
                applicationInsightsLoggerOptions => configuration.GetRequiredSection("ApplicationInsightsLoggerOptions").Bind(applicationInsightsLoggerOptions));
        });

        // Adds data-annotation validation of the same settings through the options system,
        // separately from the eagerly bound instance above.
        services.AddOptions<ClientWindowsSettings>().Bind(configuration).ValidateDataAnnotations().ValidateOnStart();
    }

    /// <summary>
    /// A null window is ignored. From another thread the close is marshalled synchronously through
    /// the window's Dispatcher, because WPF windows may only be closed on their owning thread.
    /// </summary>
    internal static void CloseWindowSafely(Window window)
    {
        if (window is null)
            return;

        if (window.Dispatcher.CheckAccess())
        {
            window.Close();
            return;
        }

        window.Dispatcher.Invoke(() => window.Close());
    }

    internal static void RestartApplication()
    {
        // A new process of the same executable is started without the current arguments, and only
        // then does this instance shut down.
        Process.Start(Process.GetCurrentProcess().MainModule!.FileName);
        Application.Current.Shutdown();
    }

    /// <summary>
    /// The two outcomes differ only in the value passed to SetSecureAsync: an empty string when
    /// secure is true, otherwise AppConstants.SecureModeOffValue.
    /// </summary>
    private static async Task SetSecureModeAsync(bool secure)
    {
        IBitDeviceCoordinator deviceCoordinator = Services.GetRequiredService<IBitDeviceCoordinator>();

        if (secure)
            await deviceCoordinator.SetSecureAsync("");
        else
            await deviceCoordinator.SetSecureAsync(AppConstants.SecureModeOffValue);
    }

    /// <summary>
    /// A loaded window is reused by navigating it to the new url rather than opening a second
    /// window.
    /// </summary>
    private static async Task ShowDeepLinkWindowAsync(string url)
    {
        if (pdfViewerWindow is null || !pdfViewerWindow.IsLoaded)
        {
            pdfViewerWindow = new PdfViewerWindow(url, Services);
            pdfViewerWindow.Show();
            return;
        }

        pdfViewerWindow.NavigateToUrl(url);

        if (pdfViewerWindow.WindowState == WindowState.Minimized)
            pdfViewerWindow.WindowState = WindowState.Normal;

        pdfViewerWindow.Activate();
    }

    /// <summary>
    /// A loaded window receives the new URLs through UpdateStartUrl instead of being recreated.
    /// </summary>
    private static async Task ShowArgsWindowAsync(string[] urls)
    {
        if (mainAppWindow is null || !mainAppWindow.IsLoaded)
        {
            mainAppWindow = new MainWindow(urls,
                Services.GetRequiredService<ILocalHttpServer>(),
                Services.GetRequiredService<IContainerService>(),
                Services.GetRequiredService<PubSubService>());
            mainAppWindow.Show();
            return;
        }

        mainAppWindow.UpdateStartUrl(urls);

        if (mainAppWindow.WindowState == WindowState.Minimized)
            mainAppWindow.WindowState = WindowState.Normal;

        mainAppWindow.Activate();
    }

    /// <summary>
    /// A loaded playback window is reused with RefreshRootComponent, which receives the new
    /// argument.
    /// </summary>
    private static async Task ShowPrimaryWindowAsync(object argument)
    {
        if (playbackWindow is null || !playbackWindow.IsLoaded)
        {
            playbackWindow = new PlaybackWindow(argument, Services);
            playbackWindow.Show();
            return;
        }

        playbackWindow.RefreshRootComponent(argument);

        if (playbackWindow.WindowState == WindowState.Minimized)
            playbackWindow.WindowState = WindowState.Normal;

        playbackWindow.Activate();
    }

    /// <summary>
    /// While the window is loaded, a different examId is ignored; the existing window is only
    /// restored and focused.
    /// </summary>
    private static async Task ShowSessionWindowAsync(Guid examId)
    {
        if (examWindow is null || !examWindow.IsLoaded)
        {
            examWindow = new ExamWindow(examId, Services);
            examWindow.Show();
            return;
        }

        if (examWindow.WindowState == WindowState.Minimized)
            examWindow.WindowState = WindowState.Normal;

        examWindow.Activate();
    }

    /// <summary>
    /// This follows the same rule as ShowSessionWindowAsync: a new examId takes effect only when no
    /// loaded ExamWindow2 exists.
    /// </summary>
    private static async Task ShowViewerWindowAsync(Guid examId)
    {
        if (examWindow2 is null || !examWindow2.IsLoaded)
        {
            examWindow2 = new ExamWindow2(examId, Services);
            examWindow2.Show();
            return;
        }

        if (examWindow2.WindowState == WindowState.Minimized)
            examWindow2.WindowState = WindowState.Normal;

        examWindow2.Activate();
    }

    /// <summary>
    /// A new window is created on every call and is not stored in pdfViewerWindow, so neither
    /// CloseAllWindowsAsync nor OnMainWindowClosing closes it.
    /// </summary>
    private static async Task ShowSettingsWindowAsync()
    {
        new PdfViewerWindow(Services).Show();
    }

    /// <summary>
    /// Closes each tracked window through CloseWindowSafely, which skips null fields and moves the
    /// close onto the UI thread when needed.
    /// </summary>
    private static async Task CloseAllWindowsAsync()
    {
        CloseWindowSafely(playbackWindow);
        CloseWindowSafely(pdfViewerWindow);
        CloseWindowSafely(mainAppWindow);
        CloseWindowSafely(zoomMeetingWindow);
        CloseWindowSafely(examWindow);
        CloseWindowSafely(examWindow2);
    }
}
