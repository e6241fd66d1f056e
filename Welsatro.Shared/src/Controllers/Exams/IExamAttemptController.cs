/*
 * Declares the exam attempt contract. Start, update and end calls post DTOs and return strings.
 * Reads return one attempt by Guid, which may be null, or a paged list. It also has a
 * dictionary-based update, a status change, and lists of exams assigned to or accepted by a
 * teacher.
 */
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;

namespace Welsatro.Shared.Controllers.Exams
{
    [Route("/api/[controller]/[action]/")]
    public interface IExamAttemptController : IAppController
    {
        /// <summary>
        /// These three calls take no CancellationToken, so a caller cannot cancel them through this
        /// contract.
        /// </summary>
        [HttpPost]
        Task<string> StartExam(AttemptRequestDto attempt);

        [HttpPost]
        Task<string> UpdateExam(UpdateAttemptStatusDto attempt);

        [HttpPost]
        Task<string> EndExam(EndAttemptStatusDto attempt);

        [HttpGet("{id}")]
        Task<TheoryExamAttemptDto?> Get(Guid id, CancellationToken cancellationToken = default);

        [HttpGet]
        Task<PagedResult<TheoryExamAttemptDto>> GetExamAttemptUserList(CancellationToken cancellationToken = default);

        [HttpPut]
        Task<TheoryExamAttemptDto> ExamAttemptUpdate(Dictionary<string, object> attemptDto, CancellationToken cancellationToken = default);

        [HttpPost]
        Task<string> ChangeStatus(ChangeStatusRequest changeStatus, CancellationToken cancellationToken = default);

        [HttpGet]
        Task<List<TheoryExamAttemptDto>> TeacherAssignedExams(CancellationToken cancellationToken = default);

        [HttpGet]
        Task<List<TheoryExamAttemptDto>> TeacherAcceptedExams(CancellationToken cancellationToken = default);
    }
}
