/*
 * Declares a single POST endpoint that returns a paged result of publisher-wise exam attempts.
 * Unlike the other exam attempt routes here, its route template has no leading slash.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Net.Http.Json;
using System.Text.Json;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Shared.Controllers.Exams;

[Route("api/[controller]/[action]/")]
public interface IPublisherWiseExamAttemptController : IAppController
{
    [HttpPost]
    Task<PagedResult<PublisherWiseExamAttempt>> GetLast3MonthsPublisherWiseExamAttempt(CancellationToken cancellationToken = default);
}
