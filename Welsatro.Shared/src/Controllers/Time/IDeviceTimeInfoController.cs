/*
 * Declares one GET at the bare controller route, with no action segment, that returns time data as
 * an untyped JsonNode.
 */
using System.Text.Json.Nodes;
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers.Time;

[Route("api/[controller]")]
public interface IDeviceTimeInfoController : IAppController
{
    [HttpGet]
    [NoRetryPolicy]
    Task<JsonNode> GetTime();
}
