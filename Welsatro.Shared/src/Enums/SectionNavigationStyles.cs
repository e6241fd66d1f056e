/*
 * Section navigation styles written to JSON by name: FREE_STYLE at 0 and FORWARD_ONLY at 1.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter<SectionNavigationStyles>))]
    public enum SectionNavigationStyles
    {
        FREE_STYLE = 0,
        FORWARD_ONLY = 1
    }
}
