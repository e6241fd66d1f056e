/*
 * Carries a device's push-notification subscription for DataAnnotations validation: DeviceId and
 * Platform are required, and P256dh, Auth and Endpoint match the fields of a Web Push
 * subscription.
 */
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using System.ComponentModel.DataAnnotations;

namespace Welsatro.Shared.Dtos.PushNotification
{
    [DtoResourceType(typeof(AppStrings))]
    public class PushNotificationSubscriptionDto
    {
        [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
        public string DeviceId { get; set; } = null!;

        [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
        [AllowedValues("apns", "fcmV1", "browser")]
        public string Platform { get; set; } = null!;
        public string? PushChannel { get; set; }
        public string? P256dh { get; set; }
        public string? Auth { get; set; }
        public string? Endpoint { get; set; }
    }
}
