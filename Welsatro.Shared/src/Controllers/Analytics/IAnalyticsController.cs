/*
 * Declares one POST action, AnalyticsList, with no parameters at all, not even a
 * CancellationToken, returning an AnalyticsList object.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Analytics;

namespace Welsatro.Shared.Controllers.Analytics;

[Route("api/[controller]/[action]")]
public interface IAnalyticsController : IAppController
{
    /// <summary>
    /// View all the available tenants and its courseid using analytics
    /// </summary>
    [HttpPost]
    Task<AnalyticsList> AnalyticsList();
}
