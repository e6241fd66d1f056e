/*
 * Describes one theory exam attempt: ids, statuses, timing, question counts, answer sheets, marks
 * and paper paths, with user, tenant, exam and playlist names. ToTheoryExamAttempt fills it from a
 * UserExamAttemptDto. That method leaves TeacherId, MaxMarks, HasOmr, ExamStatus and several other
 * fields unset.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.ExamSpace;
public class TheoryExamAttemptDto
{
    /// <summary>
    /// Id is non-nullable. The mapper copies the attempt GUID into it and uses Guid.Empty when that
    /// GUID is null.
    /// </summary>
    public Guid Id { get; set; }
    public Guid? ExamId { get; set; }
    public Guid? TenantId { get; set; }
    public Guid? AttemptId { get; set; }
    public int? ExamTemplateId { get; set; }
    public int? EExamKind { get; set; }
    public int? UserId { get; set; }
    public int? ActivationId { get; set; }
    public int? EAttemptStatus { get; set; }
    public string? SerialKey { get; set; }
    public string? ExamStatus { get; set; }
    /// <summary>
    /// This typed status sits beside the integer EAttemptStatus, and the mapper fills both from the
    /// same source value.
    /// </summary>
    public ETheoryExamStatus? ETheoryExamStatus { get; set; }
    public string? ResultStatus { get; set; }
    public int? EExamType { get; set; }
    public int? TeacherId { get; set; }
    public Guid? PlaylistId { get; set; }
    public int? PlaylistMediaId { get; set; }
    public DateTimeOffset? AttemptDate { get; set; }
    public int? AttemptIndex { get; set; }
    public int? MaxMarks { get; set; }
    public int? ExamDurationInSeconds { get; set; }
    public DateTimeOffset? StartedAt { get; set; }
    public DateTimeOffset? EndedAt { get; set; }
    public bool? HasOmr { get; set; }
    public int? TotalQuestion { get; set; }
    public int? AttemptCount { get; set; }
    public int? WrongQuestion { get; set; }
    public int? RightQuestion { get; set; }
    public string? StudentSheet { get; set; }
    public string? TeacherSheet { get; set; }
    /// <summary>
    /// Holds whole marks only. The mapper rounds the source's float marks with Math.Round's default
    /// to-even rule, so 6.5 becomes 6 and 7.5 becomes 8.
    /// </summary>
    public int? MarksObtained { get; set; }
    public int? CollectionId { get; set; }
    public int? CategoryId { get; set; }
    public string? ExamAttemptJson { get; set; }
    public bool? DebitedFromDeposit { get; set; }
    public string? UserDisplayName { get; set; }
    public string? UserName { get; set; }
    public string? TenantName { get; set; }
    public string? ExamName { get; set; }
    public string? PlaylistName { get; set; }
    public string? ErrorNote { get; set; }
    public float? Percentage { get; set; }
    public string? ReportFilePath { get; set; }
    public string? TeacherNote { get; set; }
    public string? ModelAnswerPaperPath { get; set; }
    public string? ExamQuestionPaperPath { get; set; }
    /// <summary>
    /// New instances start with true, true and "Accept". ToTheoryExamAttempt never sets these
    /// three, so every mapped attempt keeps these defaults.
    /// </summary>
    public bool? IsAcptBtnVisible { get; set; } = true;
    public bool? IsRejectBtnVisible { get; set; } = true;
    public string? AcptBtnName { get; set; } = "Accept";
}
