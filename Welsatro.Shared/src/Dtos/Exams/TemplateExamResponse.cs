/*
 * Response giving an exam id as a string, a URL and an optional exam type code.
 */
namespace Welsatro.Shared.Dtos.Exams;

public class TemplateExamResponse
{
    public string ExamId { get; set; }
    public string Url { get; set; }
    public int? EExamType { get; set; }
}
