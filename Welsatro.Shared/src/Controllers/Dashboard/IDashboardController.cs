/*
 * Declares read-only GET endpoints for the dashboard: overall analytics figures, and per-category
 * product percentages and product counts, each taking only a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Dashboard;

namespace Welsatro.Shared.Controllers.Dashboard;

/// <summary>
/// Relative route with a trailing slash; none of the three actions adds a path segment, so each
/// path ends at its action name.
/// </summary>
[Route("api/[controller]/[action]/")]
[AuthorizedApi]
public interface IDashboardController : IAppController
{
    #region Pages

    [HttpGet]
    Task<OverallAnalyticsStatsDataResponseDto> GetOverallAnalyticsStatsData(CancellationToken cancellationToken);

    [HttpGet]
    Task<List<ProductPercentagePerCategoryResponseDto>> GetProductsPercentagePerCategoryStats(CancellationToken cancellationToken);

    #endregion

    /// <summary>
    ///   New Get for Product Count Per Category 
    /// </summary>
    [HttpGet]
    public Task<List<ProductsCountPerCategoryResponseDto>> GetProductsCountPerCategoryStats(CancellationToken cancellationToken)
    {
        return null;
    }
}
