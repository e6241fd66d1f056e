/*
 * Exam types written to JSON by name and numbered 0 to 6 in declared order.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<ExamTypes>))]
public enum ExamTypes
{
    Objective = 0,
    Subjective = 1,
    Hybrid = 2,
    HybridOnline = 3,
    Practice = 4,
    Theory = 5,
    Paid = 6
}
