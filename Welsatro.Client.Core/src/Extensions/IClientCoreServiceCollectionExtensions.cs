using System.Reflection;
using Amazon.Runtime;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Welsatro.Client.Core;
using Welsatro.Shared.Services.Contracts;
using Welsatro.Client.Core.Services.HttpMessageHandlers;

namespace Microsoft.Extensions.DependencyInjection;

public static class IClientCoreServiceCollectionExtensions
{
    /// <summary>
    /// The services of the Blazor UI that every host (Windows, MAUI, the web host) shares. The host adds its
    /// own storage, device coordinator, file picker, container, local HTTP server and exception handler.
    /// </summary>
    public static IServiceCollection AddClientCoreProjectServices(this IServiceCollection services, IConfiguration configuration)
    {
        ClientCoreSettings settings = new();
        configuration.Bind(settings);
        services.TryAddSingleton(settings);
        services.TryAddSingleton(new AbsoluteServerAddressProvider { GetAddress = () => new Uri(configuration.GetServerAddress()) });

        services.AddLogging();
        services.AddLocalization();
        services.AddAuthorizationCore();
        services.AddCascadingAuthenticationState();
        services.AddBitBlazorUIServices();
        services.AddBitButilServices();
        services.TryAddScoped<LazyAssemblyLoader>();

        services.TryAddSingleton(new JsonSerializerOptions(JsonSerializerDefaults.Web) { TypeInfoResolver = AppJsonContext.Default });
        services.AddTypedHttpClients();
        services.TryAddScoped<IPrerenderStateService, NoOpPrerenderStateService>();
        services.TryAddKeyedScoped<HttpMessageHandler>("WelsatroPrimaryHandler", (_, _) => new SocketsHttpHandler());
        services.TryAddScoped<HttpMessageHandlersChainFactory>(sp => transportHandler => new ExceptionDelegatingHandler
        {
            InnerHandler = new AuthDelegatingHandler(sp.GetRequiredService<IAuthTokenProvider>()) { InnerHandler = transportHandler }
        });
        services.TryAddScoped(sp => sp.GetRequiredService<HttpMessageHandlersChainFactory>()(sp.GetRequiredKeyedService<HttpMessageHandler>("WelsatroPrimaryHandler")));
        services.TryAddScoped(sp => new HttpClient(sp.GetRequiredService<HttpMessageHandler>()) { BaseAddress = new Uri(configuration.GetServerAddress()) });

        services.AddOfflineStore(configuration);
        services.TryAddSingleton<IAmazonS3>(_ => new PlainUploadS3Client(new BasicAWSCredentials(settings.S3.AccessKey, settings.S3.SecretKey),
            new AmazonS3Config { ServiceURL = settings.S3.ServiceUrl, ForcePathStyle = true }));

        // Shared with the host's windows and pages outside the web view.
        AutoInjectAttribute.Add(services, typeof(PubSubService), injectAs: InjectAs.Singleton);
        services.TryAddSingleton<CarrierService>();
        services.TryAddSingleton<CultureInfoManager>();

        foreach (var type in new[] { typeof(AuthenticationManager), typeof(MessageBoxService), typeof(SnackBarService), typeof(PromptService),
                     typeof(ThemeService), typeof(ValidationService), typeof(SyncService), typeof(AutoplayService), typeof(DownloadManager) })
        {
            AutoInjectAttribute.Add(services, type);
        }
        AutoInjectAttribute.Add(services, typeof(ExamService), typeof(IExamService));
        services.TryAddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthenticationManager>());

        // Classes that name their own service type and lifetime with [AutoInject].
        foreach (var type in typeof(IClientCoreServiceCollectionExtensions).Assembly.GetTypes())
        {
            if (type.GetCustomAttribute<AutoInjectAttribute>() is { } autoInject)
            {
                AutoInjectAttribute.Add(services, type, autoInject.Inject ?? type.GetInterfaces().FirstOrDefault(), autoInject.InjectAs);
            }
        }

        return services;
    }
}
