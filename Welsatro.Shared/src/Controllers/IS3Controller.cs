/*
 * Declares one POST action that returns a TemplateExamResponse and whose only parameter is a
 * CancellationToken, so the location of the exam JSON is not named in its signature.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Shared.Controllers;

[Route("api/[controller]/[action]")]
public interface IS3Controller : IAppController
{
    #region Pages

    /// <summary>
    /// Processes the exam JSON from S3
    /// </summary>
    [HttpPost]
    Task<TemplateExamResponse> ProcessExamJsonFromS3(CancellationToken cancellationToken);
    #endregion
}
