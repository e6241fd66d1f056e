/*
 * Question attempt states written to JSON by name, starting at 3 and skipping 6. The default, 0,
 * has no member.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<QuestionAttemptStatus>))]
public enum QuestionAttemptStatus
{
    NotAttempted = 3,
    Completed = 4,
    InProgress = 5,
    Skipped = 7,
    AttemptedAndSaved = 8,
    SkippedAfterViewing = 9,
    Unattempted = 10,
    ViewedAsInIndex = 11
}
