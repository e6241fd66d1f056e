using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.PushNotification;

namespace Welsatro.Client.Windows.Services;

/// <summary>
/// The Windows app has no push endpoint: it tells the pages that push notifications aren't supported.
/// </summary>
public class WindowsPushNotificationService : IPushNotificationService
{
    public string? Token { get; set; }

    public async Task<bool> IsPushNotificationSupported(CancellationToken cancellationToken) => false;

    public async Task<PushNotificationSubscriptionDto?> GetSubscription(CancellationToken cancellationToken) => null;

    public async Task Subscribe(CancellationToken cancellationToken)
    {
    }
}
