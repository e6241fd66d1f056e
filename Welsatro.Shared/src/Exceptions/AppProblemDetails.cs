using System.Text.Json.Serialization;

namespace Welsatro.Shared.Exceptions;

/// <summary>
/// The error body the server sends with a failed request.
/// </summary>
public class AppProblemDetails
{
    public string? Type { get; set; }
    public string? Title { get; set; }
    public int? Status { get; set; }
    public string? Detail { get; set; }
    public string? Instance { get; set; }

    [JsonExtensionData]
    public Dictionary<string, object?> Extensions { get; set; } = [];
}

public class PropertyErrorResourceCollection
{
    public string? Name { get; set; }
    public List<ErrorResource> Errors { get; set; } = [];
}

public class ErrorResource
{
    public string? Key { get; set; }
    public string? Message { get; set; }
}
