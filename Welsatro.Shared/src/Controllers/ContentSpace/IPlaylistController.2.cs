/*
 * Declares read endpoints for playlists: public playlists overall and within a tenant, a single
 * playlist fetched through either of two POST actions, and the playlists available to a user
 * within a tenant. Every member carries a default interface body, so an implementing type is
 * forced to declare none of them. Unlike the log and dashboard contracts, this interface is not
 * marked AuthorizedApi.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Welsatro.Shared.Controllers.ContentSpace;

/// <summary>
/// Relative route with a trailing slash. No action adds a path segment, and the two single-playlist
/// POSTs take only a CancellationToken, so no playlist id appears in their signatures.
/// </summary>
[Route("api/[controller]/[action]/")]
public interface IPlaylistController : IAppController
{
    #region Pages

    /// <summary>
    /// GHC-73
    /// </summary>
    [HttpGet]
    public Task<PagedResult<PlaylistDto>> GetPublicPlaylists(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// GHC-80
    /// </summary>
    [HttpPost]
    public Task<PlaylistDto> GetPublicPlaylistWithPlaylistId(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// REST: POST /api/[controller]/[action]
    /// </summary>
    [HttpPost]
    public Task<PlaylistDto> PlaylistByPlaylistId(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// API: GET /api/[controller]/[action]/ - Fetches all the public playlist in a specific tenantid
    /// </summary>
    [HttpGet]
    public Task<PagedResult<PlaylistDto>> GetPublicPlaylistsWithTenantId(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// API: GET /api/[controller]/[action]/ - Fetches all the available  playlist according to user ,tenant and user playlist are not equal to null
    /// </summary>
    [HttpGet]
    public Task<PagedResult<PlaylistDto>> GetPlaylistsByTenantId(CancellationToken cancellationToken)
    {
        return null;
    }

    #endregion
}
