/*
 * Declares create, read, update and delete for push notification records keyed by int, plus a
 * paged list, an unpaged list and a list filtered by tenant. The three list actions carry default
 * interface bodies and take only a CancellationToken, so the tenant filter is not part of any
 * signature.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Welsatro.Shared.Controllers.ContentSpace;

[Route("api/[controller]/[action]/")]
[AuthorizedApi]
public interface IPushNotificationsController : IAppController
{
    #region Pages

    /// <summary>
    /// The int id must bind from the path. This Get and the parameterless Get list below share the
    /// action name and differ only by the {id} segment.
    /// </summary>
    [HttpGet("{id}")]
    Task<PushNotificationsDto> Get(int id, CancellationToken cancellationToken);

    [HttpPost]
    Task<PushNotificationsDto> Create(PushNotificationsDto dto, CancellationToken cancellationToken);

    [HttpPut]
    Task<PushNotificationsDto> Update(PushNotificationsDto dto, CancellationToken cancellationToken);

    [HttpDelete("{id}")]
    Task Delete(int id, CancellationToken cancellationToken);
    #endregion

    /// <summary>
    /// Get a list of PushNotifications.
    /// </summary>
    [HttpGet]
    public Task<PagedResult<PushNotificationsDto>> GetPushNotifications(CancellationToken cancellationToken)
    {
        return null;
    }

    [HttpGet]
    public Task<List<PushNotificationsDto>> Get(
        CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// Get a list of PushNotification Filtered by Tenant.
    /// </summary>
    [HttpGet]
    public Task<List<PushNotificationsDto>> GetPushNotificationsByTenant(
        CancellationToken cancellationToken)
    {
        return null;
    }
}
