/*
 * Reads the JSON "data" array into a read-only list of Datum.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Statistics;

public record NugetStatsDto(
    [property: JsonPropertyName("data")] IReadOnlyList<Datum> Data
);
