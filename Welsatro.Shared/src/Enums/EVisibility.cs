/*
 * Visibility values stored as short and written to JSON by name, with Everyone defined as an alias
 * of Public.
 */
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
        Class = 3,
        Global = 4,
        AnonymousUsers = 5,
        MemberUsers = 6,
        Visible = 7,
        Active = 8,
        Draft = 9,
        /// <summary>
        /// Everyone equals 0, so once stored it cannot be told apart from Public.
        /// </summary>
        Everyone = Public
    }
}
