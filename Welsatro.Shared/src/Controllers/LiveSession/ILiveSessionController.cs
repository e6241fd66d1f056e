/*
 * Declares the HTTP contract for live class sessions: reading one session by its Guid, reporting a
 * session's status and its recent log totals, starting and ending a session, and listing sessions
 * page by page. There are two start actions with different bodies: LiveSessionStart takes a
 * StatusLiveSession and StartLiveSession takes a LiveSessionRequest. The status, log-status and
 * end actions share the LiveSessionRequest shape. Every action except LiveSessionStatus takes a
 * CancellationToken, so an aborted request can stop the work.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Shared.Controllers.LiveSession;

/// <summary>
/// The template applies to every action; [controller] and [action] are the standard ASP.NET Core
/// route tokens, and the leading slash makes the path absolute.
/// </summary>
[Route("/api/[controller]/[action]/")]
public interface ILiveSessionController : IAppController
{
    #region Pages

    /// <summary>
    /// The {id} segment follows the action name, so the path reads .../Get/{id}, and the value must
    /// bind to a Guid.
    /// </summary>
    [HttpGet("{id}")]
    Task<LiveSessionParameter> Get(Guid id, CancellationToken cancellationToken);


    #endregion
    /// <summary>
    ///     Status, StartTime, and EndTime are output parameters. These should not be included in the request parameters.
    /// </summary>
    [HttpPost]
    Task<LiveSessionStatusResponse> LiveSessionStatus(LiveSessionRequest request);


    /// <summary>
    ///     Fetches and returns a list of LiveSessionLog with Total 7 day total duration using LiveSessionLog
    ///     scheduleId(LiveSessionId)
    /// </summary>
    [HttpPost]
    Task<LiveSessionStatusResponse> LiveSessionlogStatus(LiveSessionRequest request,
        CancellationToken cancellationToken);


    /// <summary>
    ///     Processes the start of a live session based on the provided StatusLiveSession data
    /// </summary>
    [HttpPost]
    Task LiveSessionStart(StatusLiveSession liveSessiondto, CancellationToken cancellationToken);

    /// <summary>
    /// Starts a live session by validating user details, time zones, and tenant participation details before creating LiveSessionUser and LiveSessionParticipant records.
    /// </summary>
    [HttpPost]
    Task StartLiveSession(LiveSessionRequest request, CancellationToken cancellationToken);



    /// <summary>
    /// Processes the end of a live session based on the provided LiveSessionRequest data.
    /// </summary>
    [HttpPost]
    Task EndLiveSession(LiveSessionRequest request, CancellationToken cancellationToken);


    /// <summary>
    ///     Retrieves a paginated list of LiveSession records including linked schedule/user/tenant details + attempt counts
    ///     (Replay).
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>A list of LiveSessionDto representing the live sessions.</returns>
    [HttpGet]
    public Task<PagedResult<Dtos.ContentSpace.LiveSessionDto>> GetLiveSessions(CancellationToken cancellationToken)
    {
        // Carries a default interface body, so an implementing type is not forced to declare this
        // action.
        return null;
    }
}
