/*
 * Declares the playlist-media endpoints that return live sessions as paged results. One lists them
 * for the tenant sent as its TenantDto argument; the other is a GET whose only parameter is a
 * CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Shared.Controllers.LiveSession;

/// <summary>
/// No trailing slash, and neither action declares a path parameter, so each path ends at its action
/// name.
/// </summary>
[Route("/api/[controller]/[action]")]
public interface IPlaylistMediaController : IAppController
{
    #region Pages

    /// <summary>
    /// REST: POST /PlaylistMedia/PlaylistUserLiveSessionListByTennat
    /// </summary>
    [HttpPost]
    Task<PagedResult<LiveSessionInfo>> PlaylistUserLiveSessionListByTennat(TenantDto tenantDto);


    #endregion
    /// <summary>
    /// Retrieves a paginated list of PlaylistMedia records filtered for the specified user.
    /// Converts Ids for mobile app consumption.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A list of TeacherLiveSessionInfo representing live sessions.</returns>
    [HttpGet]
    public Task<PagedResult<TeacherLiveSessionInfo>> GetPlaylistMediaLiveSessions(CancellationToken cancellationToken)
    {
        return null;
    }
}
