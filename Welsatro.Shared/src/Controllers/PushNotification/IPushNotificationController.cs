/*
 * Declares push notification calls. Subscribe posts a subscription DTO, and Unsubscribe posts with
 * the device id in the path. Neither returns a value.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.PushNotification;
using System.ComponentModel.DataAnnotations;

namespace Welsatro.Shared.Controllers.PushNotification;

[Route("api/[controller]/[action]/")]
public interface IPushNotificationController : IAppController
{

    [HttpPost]
    Task Subscribe([Required] PushNotificationSubscriptionDto subscription, CancellationToken cancellationToken);


    /// <summary>
    /// [Required] makes validation reject a call that has no device id.
    /// </summary>
    [HttpPost("{deviceId}")]
    Task Unsubscribe([Required] string deviceId, CancellationToken cancellationToken);
}
