/*
 * Declares one POST action that takes no arguments and returns live session information. It is
 * routed under Services/ContentSpace rather than /api.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Shared.Controllers.LiveSession
{
    [Route("Services/ContentSpace/[controller]/[action]")]
    public interface IContentUserController : IAppController
    {
        [HttpPost]
        Task<LiveSessionInfoDto> ContentUserLiveSessionList();
    }
}
