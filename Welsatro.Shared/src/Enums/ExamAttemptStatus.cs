/*
 * Exam attempt states written to JSON by name and numbered from 3 with gaps. The default, 0, has
 * no member, and NotAttempted and UnAttempted are separate values.
 */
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
    ExamEnded = 9,
    OutOfSync = 11,
    Submitted = 12,
    SuspendedBySystem = 13,
    UnAttempted = 14,
    Attempted = 15,
    Closed = 16,
    CurrentlyAttempting = 17,
    ExamInProgress = 18,
    BackAttempting = 19
}
