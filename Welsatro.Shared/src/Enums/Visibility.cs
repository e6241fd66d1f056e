/*
 * Visibility written to JSON by name, from Public at 0 through Hidden at 3.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums;

[JsonConverter(typeof(JsonStringEnumConverter<Visibility>))]
public enum Visibility
{
    Public = 0,
    Private = 1,
    Unlisted = 2,
    Hidden = 3
}
