using Welsatro.Shared.Dtos.PushNotification;

namespace Welsatro.Client.Core.Services.Contracts;

/// <summary>
/// A service for interacting with the browser's Push API.
/// </summary>
public interface IPushNotificationService
{
    /// <summary>
    /// The device token that is used to send push notifications.
    /// </summary>
    /// <remarks>
    /// This value comes from the server.
    /// </remarks>
    string? Token { get; set; }

    /// <summary>
    /// Returns whether the Push API is supported in this browser.
    /// </summary>
    Task<bool> IsPushNotificationSupported(CancellationToken cancellationToken);

    /// <summary>
    /// Returns the <see cref="PushNotificationSubscriptionDto"/> to the push endpoint, or null if not yet subscribed.
    /// </summary>
    Task<PushNotificationSubscriptionDto?> GetSubscription(CancellationToken cancellationToken);

    /// <summary>
    /// Asks the user for permission to use the Push API.
    /// Also subscribes to the push endpoint in the process.
    /// This method must be called while handling a DOM event (most notably a button click).
    /// </summary>
    Task Subscribe(CancellationToken cancellationToken);
}
