using Microsoft.Extensions.Configuration;
using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Maui;
using Welsatro.Client.Maui.Services;

namespace Microsoft.Extensions.DependencyInjection;

public static class IMauiServiceCollectionExtensions
{
    public static IServiceCollection AddClientMauiProjectServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddClientCoreProjectServices(configuration);

        ClientMauiSettings clientMauiSettings = new();
        configuration.Bind(clientMauiSettings);
        services.AddSingleton(clientMauiSettings);

        services.AddSingleton<MainPage>();
        services.AddSingleton(ScreenSecurity.Default);

        AutoInjectAttribute.Add(services, typeof(MauiExceptionHandler), typeof(IExceptionHandler));
        AutoInjectAttribute.Add(services, typeof(MauiScreeCountService));
        services.AddSingleton<IStorageService, MauiStorageService>();
        services.AddTransient<IContainerService, MauiContainer22Service>();
        AutoInjectAttribute.Add(services, typeof(MauiLocalHttpServer), typeof(ILocalHttpServer), InjectAs.Singleton);
        services.AddScoped<IFilePickerService, MauiFilePickerService>();
        services.AddScoped<IExternalNavigationService, MauiExternalNavigationService>();
        services.AddSingleton<ICloseable, MauiCloseable>();
        services.AddSingleton<IAppCloser, AppCloser>();

#if IOS || MACCATALYST
        services.AddScoped<IBitDeviceCoordinator, MauiDeviceCoordinator>();
#else
        services.AddScoped<IBitDeviceCoordinator, PlainDeviceCoordinator>();
#endif
#if MACCATALYST
        services.AddClientMauiProjectMacCatalystServices(configuration);
#endif

        return services;
    }
}
