/*
 * Declares one GET sample action that returns an untyped JsonElement, so no DTO fixes the response
 * shape.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers;

public interface IMinimalApiController : IAppController
{
    /// <summary>
    /// With no Route on the interface, this template alone gives the whole path.
    /// </summary>
    [HttpGet("api/minimal-api-sample/{routeParameter}{?queryStringParameter}")]
    Task<JsonElement> MinimalApiSample(string routeParameter, string queryStringParameter, CancellationToken cancellationToken);
}
