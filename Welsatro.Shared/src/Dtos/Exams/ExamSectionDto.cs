/*
 * Holds an exam section and ExamSetDto. ExamSetDto places one question at a section index and a
 * question index for a user, together with its attempt status. ForeignKey attributes tie ExamId
 * and ExamSectionId to their navigation properties. NotMapped members are computed or kept only in
 * memory.
 */
using Welsatro.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.Exams;

public class ExamSectionDto
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string DisplayName { get; set; }
    public Guid ExamId { get; set; }
    [ForeignKey(nameof(ExamId))]
    public ExamDto? Exam { get; set; }
    public bool IsTimed { get; set; }
    public int? NumberOfQuestion { get; set; }
    public int NumberOfMandatoryQuestion { get; set; }
    public string Instructions { get; set; }
    public int? SectionDurationInSeconds { get; set; }

    public int? SectionDuration { get; set; }

    public float SortOrder { get; set; }
    public string Tags { get; set; }
    public Guid TenantId { get; set; }
    /// <summary>
    /// An int flag that defaults to 0.
    /// </summary>
    public int IsCurrent { get; set; } = 0;

    public bool? IsTemplateExam { get; set; }

}

public class ExamSetDto
{
    public int ExamSetId { get; set; }
    public string ExamSetCode { get; set; }
    public Guid ExamId { get; set; }
    [ForeignKey(nameof(ExamId))]
    public ExamDto? Exam { get; set; }
    public int? ExamSectionId { get; set; }
    [ForeignKey(nameof(ExamSectionId))]
    public ExamSectionDto? ExamSection { get; set; }
    public int QuestionId { get; set; }
    public int SectionIndex { get; set; }
    public int QuestionIndex { get; set; }
    public QuestionAttemptStatus AttemptedStatus { get; set; }
    [NotMapped]
    public int QuestionIndexStartingWithOne => QuestionIndex + 1;
    [NotMapped]
    public int AttemptedStatusColor => (int)AttemptedStatus!;
    [NotMapped]
    public bool Disable { get; set; }

    public int UserId { get; set; }
}
