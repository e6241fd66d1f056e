/*
 * Result timing options written to JSON by name. The first three take 0 to 2 implicitly, so the
 * explicit 3 and 4 follow without overlap.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<ExamResultTypes>))]
public enum ExamResultTypes
{
    AFTER_EXAM_ON_SERVER,
    AFTER_EXAM_ON_CLIENT,
    AFTER_QUESTION_ON_CLIENT,
    ImmediatelyAfterEachQuestion = 3,
    MANUAL = 4
}
