/*
 * Question types whose JSON form is handled by the converter named on the type. Members 0 to 11
 * mostly carry hyphenated JSON names, while members 12 to 20 form a second naming set without
 * them.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(QuestionTypesJsonConverter))]
public enum QuestionTypes
{
    [JsonPropertyName("single-right-answer")]
    SINGLE_RIGHT_ANSWER = 0,

    [JsonPropertyName("multiple-right-answer")]
    MULTIPLE_RIGHT_ANSWER = 1,

    [JsonPropertyName("true-or-false")]
    TRUE_OR_FALSE = 2,

    /// <summary>
    /// NUMERICAL, MATCHING and ORDER_OR_SEQUENCING carry no JSON name, unlike their neighbours.
    /// </summary>
    NUMERICAL = 3,
    [JsonPropertyName("fill-in-the-blank")]
    FILL_IN_THE_BLANK = 4,

    MATCHING = 5,
    ORDER_OR_SEQUENCING = 6,

    [JsonPropertyName("multiple-right-answer-allright")]
    MULTIPLE_RIGHT_ANSWER_ALLRIGHT = 7,

    [JsonPropertyName("weightage-based")]
    WEIGHTAGE_BASED = 8,

    [JsonPropertyName("essay-based")]
    ESSAY_BASED = 9,

    [JsonPropertyName("spreadsheet-based")]
    SPREADSHEET_BASED = 10,

    [JsonPropertyName("descriptive")]
    DESCRIPTIVE = 11,
    SingleOption = 12,
    ExactMatch = 13,
    Excel = 14,
    MultipleFillInTheBlanks = 15,
    SingleChoice = 16,
    MultipleChoice = 17,
    FillInTheBlanks = 18,
    /// <summary>
    /// Descriptive is 19, a separate value from DESCRIPTIVE at 11; the other near-duplicate names
    /// in this range are likewise distinct from their uppercase counterparts.
    /// </summary>
    Descriptive = 19,
    FileUpload = 20
}
