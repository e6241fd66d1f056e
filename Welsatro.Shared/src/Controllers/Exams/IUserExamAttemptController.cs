/*
 * Declares the exam-attempt endpoints: a paged attempt list for one tenant, an attempt count, a
 * report upload from the app that answers with a string, a single attempt fetched by attempt id,
 * and a paged list of the user's attempts. The last two are POSTs whose only parameter is a
 * CancellationToken, so neither the attempt id nor the user appears in their signatures.
 * UploadReportFromApp is the one action here that takes no token.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.ExamSpace;

namespace Welsatro.Shared.Controllers.Exams;

/// <summary>
/// Absolute route with no trailing slash; no action here declares a path segment.
/// </summary>
[Route("/api/[controller]/[action]")]
public interface IUserExamAttemptController : IAppController
{
    #region Pages

    /// <summary>
    /// REST: POST /UserExamAttemptController/UserExamAttemptByTenantList
    /// </summary>
    [HttpPost]
    Task<PagedResult<UserExamAttemptDto>> UserExamAttemptByTenantList(UserExamAttemptSingleTenant userExamAttemptSingleTenant,CancellationToken cancellationToken);

    /// <summary>
    /// REST: GET /UserExamAttemptController/UserExamAttemptCount
    /// </summary>
    [HttpGet]
    Task<UserExamAttemptCountDto> UserExamAttemptCount(CancellationToken cancellationToken);

    #endregion

    #region Additional Actions

    /// <summary>
    /// Upload Report From App
    /// </summary>
    [HttpPost]
    Task<string> UploadReportFromApp(UserReportDto userReportDto);


       /// <summary>
    /// Retrieves the user exam attempt list filtered by AttemptId.
    /// </summary>
    /// <returns>A UserExamAttemptDto containing the requested user exam attempt.</returns>
[HttpPost]
    Task<UserExamAttemptDto> UserExamAttemptListWithAttemptId(CancellationToken cancellationToken);

	#endregion
    /// <summary>
    /// Retrieves a paginated list of exam attempts for the user.
    /// </summary>
    /// <param name="cancellationToken">A token to monitor cancellation requests.</param>
    /// <returns>A PagedResult of UserExamAttemptDto for the specified user.</returns>
    [HttpPost]
    public Task<PagedResult<UserExamAttemptDto>> UserExamAttemptList(CancellationToken cancellationToken)
    {
        return null;
    }
}
