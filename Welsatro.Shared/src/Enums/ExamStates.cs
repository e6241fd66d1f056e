/*
 * Exam states written to JSON by name: Draft 0, Published 1, Unpublished 2.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<ExamStates>))]
public enum ExamStates
{
    Draft,
    Published,
    Unpublished
}
