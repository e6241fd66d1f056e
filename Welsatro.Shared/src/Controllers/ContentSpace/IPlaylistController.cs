using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services;

namespace Welsatro.Shared.Controllers.ContentSpace;

/// <summary>
/// Controller that exposes playlist endpoints.
/// </summary>
[HttpController("api/Playlist")]
[HttpClientServiceCollectionExtensions]
[ClientPrerenderStateCaching]
public partial interface IPlaylistController : IAppController
{
    /// <summary>
    /// Retrieves public playlists with pagination support.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
    /// <returns>Paginated list of public playlists</returns>
    [HttpGet("GetPublicPlaylists")]
    Task<PagedResult<PlaylistDto>> GetPublicPlaylists(CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves a specific public playlist by ID along with all associated playlist items.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
    /// <returns>Playlist with support for associated items</returns>
    [HttpPost("GetPublicPlaylistWithPlaylistId")]
    Task<PlaylistDto> GetPublicPlaylistWithPlaylistId(CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves specific any playlist by ID along with all associated playlist items.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
    /// <returns>Playlist with support for associated items</returns>
    [HttpPost("PlaylistByPlaylistId")]
    Task<PlaylistDto> PlaylistByPlaylistId(CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves public playlists with pagination support with TenantId.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
    /// <returns>Paginated list of public playlists</returns>
    [HttpGet("GetPublicPlaylistsWithTenantId")]
    Task<PagedResult<PlaylistDto>> GetPublicPlaylistsWithTenantId(CancellationToken cancellationToken);


    /// <summary>
    /// Retrieves the playlists associated with the current tenant using pagination.
    /// </summary>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to observe for task cancellation.</param>
    /// <returns>
    /// A paginated list of <see cref="PlaylistDto"/> objects representing playlists that belong to the current tenant.
    /// </returns>
    [HttpGet("GetPlaylistsByTenantId")]
    Task<PagedResult<PlaylistDto>> GetPlaylistsByTenantId(CancellationToken cancellationToken);
}
