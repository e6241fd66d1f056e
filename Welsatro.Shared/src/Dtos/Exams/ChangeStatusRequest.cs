/*
 * Request to change a theory exam attempt's status, carrying the teacher's note and sheet, the end
 * date and the attempt JSON.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams;
public class ChangeStatusRequest
{
    public Guid? ExamAttemptId { get; set; }
    public int ETheoryExamStatus { get; set; }
    public Guid? ExamId { get; set; }
    public string TeacherNote { get; set; }
    public string TeacherSheet { get; set; }
    public DateTime? EndDate { get; set; }
    public string ExamAttemptJson { get; set; }
}
