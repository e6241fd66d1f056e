/*
 * Declares one POST endpoint, routed under /api/ by controller and action name, that returns user
 * exam attempts as a paged result. It takes no filter or paging arguments, only a cancellation
 * token.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Net.Http.Json;
using System.Text.Json;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ExamSpace;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Shared.Controllers.Exams;

[Route("/api/[controller]/[action]/")]
public interface IUserExamAttemptController : IAppController
{
    [HttpPost]
    Task<PagedResult<UserExamAttemptDto>> UserExamAttemptList(CancellationToken cancellationToken = default);
}
