/*
 * Gender values written to JSON by name. Other is 0 and so is the default.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<Gender>))]
public enum Gender
{
    Other = 0,
    Male = 1,
    Female = 2
}
