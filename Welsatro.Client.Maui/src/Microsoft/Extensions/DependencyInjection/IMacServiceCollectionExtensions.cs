/*
 * Registers the Mac Catalyst push notification implementation with dependency injection and
 * returns the same collection so registrations can be chained.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Maui.Platforms.MacCatalyst.Services;
using Welsatro.Client.Maui.Services;
using Welsatro.Shared;

namespace Microsoft.Extensions.DependencyInjection;

public static class IMacServiceCollectionExtensions
{
    public static IServiceCollection AddClientMauiProjectMacCatalystServices(this IServiceCollection services,
        IConfiguration configuration)
    {
        // As a singleton, every resolution of IPushNotificationService shares one
        // MacCatalystPushNotificationService instance.
        services.AddSingleton<IPushNotificationService, MacCatalystPushNotificationService>();

        return services;
    }
}
