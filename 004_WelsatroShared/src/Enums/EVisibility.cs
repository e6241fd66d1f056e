using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Enums
{
    [JsonConverter(typeof(JsonStringEnumConverter<EVisibility>))]
    public enum EVisibility : short
    {
        [Description("Public")]
        Public = 0,

        [Description("Private")]
        Private = 1,

        [Description("Unlisted")]
        Unlisted = 2,
    }
}
