/*
 * Declares one POST action that sends no body, only a cancellation token, and returns a paged
 * PublisherWiseExamAttempt result for the last three months.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Shared.Controllers.Exams;

[Route("api/[controller]/[action]")]
public interface IPublisherWiseExamAttemptController: IAppController
{
    [HttpPost]
    Task<PagedResult<PublisherWiseExamAttempt>> GetLast3MonthsPublisherWiseExamAttempt(CancellationToken cancellationToken);
}
