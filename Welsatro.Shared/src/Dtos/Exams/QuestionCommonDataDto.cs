/*
 * Shared text block that questions in an exam point to through QuestionDto.QuestionCommonDataId,
 * with a name, tags, tenant and template flag.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams;

public class QuestionCommonDataDto
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string CommonData { get; set; }
    public string Tags { get; set; }
    public Guid TenantId { get; set; }
    public Guid ExamId { get; set; }

    public bool? IsTemplateExam { get; set; }

}
