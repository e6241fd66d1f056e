/*
 * Declares playlist lookups: a paged GET with no filter argument and a paged POST filtered by
 * tenant. A third POST sends notification info and returns no value.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Welsatro.Shared.Controllers.Playlist;

[Route("api/[controller]/[action]")]
public interface IPlaylistUserController : IAppController
{
    [HttpGet]
    Task<PagedResult<PlaylistDto>> GetPlaylistsByUser( CancellationToken cancellationToken = default);

    /// <summary>
    /// The tenant id is passed as a plain Guid parameter on a POST rather than inside a DTO.
    /// </summary>
    [HttpPost]
    Task<PagedResult<PlaylistDto>> GetPlaylistUserByTenantId(Guid tenantId, CancellationToken cancellationToken = default);

    [HttpPost]
    Task Notification(SendNotifactionInfo request, CancellationToken cancellationToken=default);
}
