using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<ExamAttemptStatus>))]
public enum ExamAttemptStatus
{
    NotAttempted = 3,
    Completed = 4,
    InProgress = 5,
    Skipped = 7,
    ToBeSubmitted = 8,
}
