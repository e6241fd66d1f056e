/*
 * Maps the JSON fields name, stargazers_count and forks_count onto typed record properties.
 */
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Statistics;

public record GitHubStats(
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("stargazers_count")] int StargazersCount,
    [property: JsonPropertyName("forks_count")] int ForksCount
);
