/*
 * Declares create, read, update and delete for live session log records keyed by Guid. It also
 * declares a paged log list, an unpaged list, and an attendance list returned as LiveSessionStatus
 * items. The three list actions take only a CancellationToken and carry default interface bodies,
 * so implementers may leave them out.
 */
using System;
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
public interface ILiveSessionLogController : IAppController
{
    #region Pages

    /// <summary>
    /// Shares the action name Get with the parameterless list overload below; only the {id} segment
    /// separates .../Get/{id} from .../Get/.
    /// </summary>
    [HttpGet("{id}")]
    Task<LiveSessionLogDto> Get(Guid id, CancellationToken cancellationToken);

    [HttpPost]
    Task<LiveSessionLogDto> Create(LiveSessionLogDto dto, CancellationToken cancellationToken);

    /// <summary>
    /// Update has no route id, so the record to change is identified only through the dto it
    /// receives.
    /// </summary>
    [HttpPut]
    Task<LiveSessionLogDto> Update(LiveSessionLogDto dto, CancellationToken cancellationToken);

    [HttpDelete("{id}")]
    Task Delete(Guid id, CancellationToken cancellationToken);
    #endregion
    /// <summary>
    /// Retrieves a paginated list of LiveSessionLog records including their LiveSessions, Tenants, and Users details.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A list of LiveSessionLogDto representing the live session logs.</returns>
    [HttpGet]
    public Task<PagedResult<LiveSessionLogDto>> GetLiveSessionLogs(CancellationToken cancellationToken)
    {
        return null;
    }
    /// <summary>
    /// Get LiveSession LogList
    /// </summary>
    [HttpGet]
    public Task<List<LiveSessionLogDto>> Get(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// Get live session attendance list API 
    /// </summary>
    [HttpGet]
    public Task<List<LiveSessionStatus>> LiveSessionAttendanceList(CancellationToken cancellationToken)
    {
        return null;
    }
}
