/*
 * Adds the attempt's answers as a JSON string to an attempt request; UpdateAttemptStatusDto sends
 * the same JSON keyed by attempt id and exam id.
 */
using System;

namespace Welsatro.Shared.Dtos.Exams;
public class UpdateAttemptDto : AttemptRequestDto
{
    public string ExamAttemptJson { get; set; }
}

public class UpdateAttemptStatusDto
{
    public string ExamAttemptJson { get; set; }
    public Guid Id { get; set; }
    public Guid ExamId { get; set; }
}
