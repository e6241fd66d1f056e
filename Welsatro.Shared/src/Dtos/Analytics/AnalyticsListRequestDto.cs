/*
 * Carries optional analytics list filters, with a source-generated JSON context nested in the
 * partial AnalyticsJsonSerializerContext shared with sibling analytics types.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Analytics
{
    public partial class AnalyticsJsonSerializerContext
    {
        [JsonSerializable(typeof(AnalyticsListRequestDto))]
        public partial class AnalyticsListRequestDtoJsonContext : JsonSerializerContext;
    }
    public class AnalyticsListRequestDto
    {
        /// <summary>
        /// Both ids are nullable, so they may be omitted.
        /// </summary>
        public int? ContentId { get; set; }
        public string ContentType { get; set; }
        public int? PlaylistId { get; set; }
    }
}
