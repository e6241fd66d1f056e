/*
 * Option label styles written to JSON by name: NUMERIC 0, ALPHABETIC 1, ROMAN_NUMERALS 2.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<OptionDisplayTypes>))]
public enum OptionDisplayTypes
{
    NUMERIC = 0,
    ALPHABETIC = 1,
    ROMAN_NUMERALS = 2
}
