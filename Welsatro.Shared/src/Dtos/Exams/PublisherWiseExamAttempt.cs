/*
 * Flat record of one user's exam attempt with playlist, tenant, teacher and exam details, score
 * counts (attempted, not attempted, right, wrong, marks), sheet and paper paths, and the month and
 * year it is grouped under.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams;

public class PublisherWiseExamAttempt
{
    public int Id { get; set; }
    public Guid? PlaylistId { get; set; }
    public Guid? ExamAttemptId { get; set; }
    public int UserId { get; set; }
    public Guid ExamId { get; set; }
    public short? EExamType { get; set; }
    public int? TotalQuestion { get; set; }
    public short? EAttemptStatus { get; set; }
    public float? MarksObtained { get; set; }
    public int? Attempted {get;set;}
    public int? NotAttempted {get;set;}
    public int? Wrong { get; set; }
    public int? Right { get; set; }
    public short? Month { get; set; }
    public int? Year { get; set; }
    public Guid? TenantId { get; set; }
    public string TeacherSheet { get; set; }
    public string StudentSheet { get; set; }
    public short? EExamKind { get; set; }
    /// <summary>
    /// A short, so only values from -32768 to 32767 fit, while AttemptRequestDto holds the template
    /// id as int.
    /// </summary>
    public short? ExamTemplateId { get; set; }
    public string ModelAnswerPaperPath { get; set; }
    public string ExamQuestionPaperPath { get; set; }
    public string ExamName { get; set; }
    public string PlaylistName { get; set; }
    public int? TeacherId { get; set; }
}
