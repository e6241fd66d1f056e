/*
 * Holds three nullable analytics figures (opens, hours and watched percentage), with a JSON
 * source-generation context nested in the shared partial context class.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Analytics
{
    public partial class AnalyticsJsonSerializerContext
    {
        [JsonSerializable(typeof(AnalyticsListResponseDto))]
        public partial class AnalyticsListResponseDtoJsonContext : JsonSerializerContext;
    }
    public class AnalyticsListResponseDto
    {
        /// <summary>
        /// Nullable, so each figure can stay unset.
        /// </summary>
        public int? Opens { get; set; }
        public int? Hours { get; set; }
        public int? WatchedPercentage { get; set; }
    }
}
