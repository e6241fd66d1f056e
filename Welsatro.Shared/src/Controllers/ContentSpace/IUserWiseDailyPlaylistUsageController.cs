/*
 * Declares per-user daily playlist usage records addressed by an int userId rather than by a
 * record id. It covers create, read, update and delete, plus paged, unpaged and user-wise list
 * actions that carry default interface bodies.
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
public interface IUserWiseDailyPlaylistUsageController : IAppController
{
    #region Pages

    /// <summary>
    /// Get and Delete address records by the userId path segment, as in .../Get/42. The Get list
    /// overload below shares the action name and is told apart only by that segment.
    /// </summary>
    [HttpGet("{userId}")]
    Task<UserWiseDailyPlaylistUsageDto> Get(int userId, CancellationToken cancellationToken);
    [HttpPost]
    Task<UserWiseDailyPlaylistUsageDto> Create(UserWiseDailyPlaylistUsageDto dto, CancellationToken cancellationToken);

    [HttpPut]
    Task<UserWiseDailyPlaylistUsageDto> Update(UserWiseDailyPlaylistUsageDto dto, CancellationToken cancellationToken);

    [HttpDelete("{userId}")]
    Task Delete(int userId, CancellationToken cancellationToken);
    #endregion

    /// <summary>
    /// Get All Playlist
    /// </summary>
    [HttpGet]
    public Task<PagedResult<UserWiseDailyPlaylistUsageDto>> GetUserWiseDailyPlaylistUsages(
        CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    /// Get Playlist LogList
    /// </summary>
    [HttpGet]
    public Task<List<UserWiseDailyPlaylistUsageDto>> Get(CancellationToken cancellationToken)
    {
        return null;
    }

    /// <summary>
    ///  Fetches user Wise Playlist details
    /// </summary>
    [HttpPost]
    public Task<PagedResult<UserWiseDailyPlaylistUsageDto>> UserWisePlaylistUsageList(
        CancellationToken cancellationToken)
    {
        return null;
    }
}
