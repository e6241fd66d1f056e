/*
 * Declares statistics endpoints under a [controller]/[action] route, and the NuGet call takes the
 * package id as a path segment.
 */
using System.Threading;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Controllers.TemplateExam;

namespace Welsatro.Shared.Controllers.Statistics;

[Route("api/[controller]/[action]/")]
public interface IStatisticsController : IAppController
{
    [HttpGet("{packageId}")]
    Task<NugetStatsDto> GetNugetStats(string packageId, CancellationToken cancellationToken);

    /// <summary>
    /// This method's own Route holds an absolute GitHub API address, and its default body returns
    /// null if not overridden.
    /// </summary>
    [Route("https://api.github.com/repos/bitfoundation/bitplatform")]
    [HttpGet]
    Task<GitHubStats> GetGitHubStats(CancellationToken cancellationToken) => default!;
}
