/*
 * Declares live session attendance calls: a POST inserts a record and a PUT updates one. Both
 * return the same response type, and neither accepts a cancellation token.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Shared.Controllers.LiveSession
{
    [Route("/api/[controller]/[action]")]
    public interface ILiveSessionAttendanceController : IAppController
    {
        [HttpPost]
        Task<LivesessionAttendnceResponse> InsertLiveSessionAttendance(LivesessionAttendanceRequest request);
        
        [HttpPut]
        Task<LivesessionAttendnceResponse> UpdateLiveSessionAttendance(UpdateLiveSessionAttendanceRequest request);
    }
}
