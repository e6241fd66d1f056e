/*
 * What the app reports about itself (platform, version, web view); each host sets Current to its own
 * context at start and registers it.
 */
namespace Welsatro.Client.Core.Services.Contracts;

public interface ITelemetryContext
{
    static ITelemetryContext Current { get; set; } = default!;

    string Platform { get; set; }

    string AppVersion { get; set; }

    string? WebView { get; set; }
}
