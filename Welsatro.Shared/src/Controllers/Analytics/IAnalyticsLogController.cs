/*
 * Declares a paged read of AnalyticsLog records and a bulk insert that takes a list of them and
 * answers with a string. Neither action takes a CancellationToken, so neither can be cancelled
 * through its parameters.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Dtos.Analytics;

namespace Welsatro.Shared.Controllers.Analytics;

[Route("api/[controller]/[action]")]
public interface IAnalyticsLogController : IAppController
{
    #region Pages

    /// <summary>
    /// Retrieves Analytics records with pagination.
    /// </summary>
    /// <returns>The Analytics records.</returns>
    [HttpGet]
    Task<PagedResult<AnalyticsLog>> GetAnalyticsLogs();
    #endregion
    /// <summary>
    ///Insert API for CBSE & ICSE Appv2
    /// </summary>
    [HttpPost]
    Task<string> InsertBulkAnalyticsLog(List<AnalyticsLog> logRequests);
}
