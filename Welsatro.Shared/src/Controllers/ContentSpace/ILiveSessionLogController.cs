using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services;

namespace Welsatro.Shared.Controllers.ContentSpace;

/// <summary>
/// Controller for managing live session logs with attendance tracking functionality.
/// Handles creation, retrieval, and management of live session logs for Learning Management System (LMS) attendance monitoring.
/// </summary>
[HttpController("api/LiveSessionLog")]
[HttpClientServiceCollectionExtensions]
[ClientPrerenderStateCaching]
public partial interface ILiveSessionLogController : IAppController
{
    /// <summary>
    /// Retrieves the current logged-in user's attendance statistics across all live sessions.
    /// Returns a list showing each session and the number of minutes attended by the authenticated user.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
    /// <returns>List of LiveSessionStatus objects containing session ID, creation date, and total minutes attended for the logged-in user</returns>
    [HttpGet("LiveSessionAttendanceList")]
    Task<List<LiveSessionStatus>> LiveSessionAttendanceList(CancellationToken cancellationToken);
}
