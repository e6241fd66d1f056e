/*
 * Declares one GET that takes a free-form JsonObject as its request and returns a plain list of
 * playlists, not a paged result.
 */
using System.Text.Json.Nodes;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Welsatro.Shared.Controllers.Playlist;

[Route("api/[controller]/[action]")]
public interface IPlaylistUsersController : IAppController
{
    [HttpGet]
    Task<List<PlaylistDto>> GetPlaylistsUser(JsonObject serviceRequestDto, CancellationToken cancellationToken = default);
}
