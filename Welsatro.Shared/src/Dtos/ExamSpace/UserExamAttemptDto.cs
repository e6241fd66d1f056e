/*
 * Describes one stored exam attempt: nullable ids, status codes as shorts, start and end times,
 * question tallies, float marks, and user, tenant, exam and playlist details.
 * UserExamAttemptDtoExtensions converts it into either an AttemptDto or a TheoryExamAttemptDto.
 */
using Welsatro.Shared.Dtos.Exams;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.ExamSpace;
public class UserExamAttemptDto
{
    public int? Id { get; set; }
    public int? UserId { get; set; }
    public Guid? ExamId { get; set; }
    public Guid? TenantId { get; set; }
    /// <summary>
    /// AttemptIndex, EAttemptStatus, EResultStatus and EExamType are shorts here. They become ints
    /// in TheoryExamAttemptDto, which is a widening conversion that loses nothing.
    /// </summary>
    public short? AttemptIndex { get; set; }
    public string? ReportFilePath { get; set; }
    public float? Percentage { get; set; }
    public Guid? AttemptGuid { get; set; }
    public short? EAttemptStatus { get; set; }
    public short? EResultStatus { get; set; }
    public DateTime? StartDateTime { get; set; }
    public DateTime? EndDateTime { get; set; }
    public Guid? PlayListId { get; set; }
    public int? ActivationId { get; set; }
    public int? TotalQuestions { get; set; }
    public int? Attempted { get; set; }
    public int? Correct { get; set; }
    public int? Wrong { get; set; }
    public int? NotAttempted { get; set; }
    public long? DurationInSeconds { get; set; }
    /// <summary>
    /// Marks are floats. ToTheoryExamAttempt rounds MarksObtained to an int. ToAttempt passes
    /// MarksObtained through unrounded, but it casts OutOfMarks to an int for MaxMarks, which
    /// truncates toward zero, so 49.9 becomes 49.
    /// </summary>
    public float? MarksObtained { get; set; }
    public float? OutOfMarks { get; set; }
    public string? UserDisplayName { get; set; }
    public string? UserMobileNumber { get; set; }
    public string? UserEmail { get; set; }
    public DateTime? ActivationDate { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public string? ExamName { get; set; }
    public string? PlaylistName { get; set; }
    public string? TenantName { get; set; }
    public short? EExamType { get; set; }
    public string? ModelAnswerPaperPath { get; set; }
    public string? ExamQuestionPaperPath { get; set; }
    public string? ExamAttemptJson { get; set; }
    public List<AttemptDataDto>? AttemptData { get; set; }
    public string? TeacherSheet { get; set; }
    /// <summary>
    /// NotMapped tells ORMs that honour the attribute, such as Entity Framework, to skip this
    /// property for a database column. ToTheoryExamAttempt still copies it into StudentSheet.
    /// </summary>
    [NotMapped]
    public string? StudentSheet { get; set; }
}
