/*
 * Holds download statistics for one package version; the explicit properties replace the
 * positional ones so the JSON keys are id, version and totalDownloads.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Statistics
{
    public record Datum(string Id, string Version, int TotalDownloads)
    {
        [JsonPropertyName("id")]
        public string Id { get; init; } = Id;
        [JsonPropertyName("version")]
        public string Version { get; init; } = Version;
        [JsonPropertyName("totalDownloads")]
        public int TotalDownloads { get; init; } = TotalDownloads;
    }
}
