/*
 * Declares the push notification endpoints under api/PushNotifications. Get and Delete take the
 * integer id as a route segment. Create (POST) and Update (PUT) take a PushNotificationsDto body
 * and return a PushNotificationsDto.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services;

namespace Welsatro.Shared.Controllers.ContentSpace;

[HttpController("api/PushNotifications")]
[HttpClientServiceCollectionExtensions]
[ClientPrerenderStateCaching]
public partial interface IPushNotificationsController : IAppController
{
    [HttpGet("Get/{id}")]
    Task<PushNotificationsDto> Get(int id, CancellationToken cancellationToken);

    [HttpPost("Create")]
    Task<PushNotificationsDto> Create(PushNotificationsDto dto, CancellationToken cancellationToken);

    [HttpPut("Update")]
    Task<PushNotificationsDto> Update(PushNotificationsDto dto, CancellationToken cancellationToken);

    [HttpDelete("Delete/{id}")]
    Task Delete(int id, CancellationToken cancellationToken);
}
