using System.Text;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// The query string a typed client adds to its next request; ToString gives null while it is empty.
/// </summary>
public class AppQueryStringCollection
{
    private readonly List<KeyValuePair<string, string?>> items = [];

    public void Add(string key, string? value) => items.Add(new(key, value));

    public void Clear() => items.Clear();

    public override string? ToString()
    {
        if (items.Count == 0)
            return null;

        var builder = new StringBuilder();
        foreach (var (key, value) in items)
        {
            if (builder.Length > 0)
                builder.Append('&');
            builder.Append(Uri.EscapeDataString(key)).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
        }
        return builder.ToString();
    }
}

/// <summary>
/// Names of the HttpRequestMessage.Options keys that the typed clients set.
/// </summary>
public static class RequestOptions
{
    public const string ActionName = nameof(ActionName);
    public const string ActionParametersInfo = nameof(ActionParametersInfo);
    public const string RequestType = nameof(RequestType);
    public const string ResponseType = nameof(ResponseType);
}

public interface IControllerType;
