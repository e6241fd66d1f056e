/*
 * The base of the hosts' telemetry contexts (Windows, MAUI): each names its platform and version.
 */
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

public abstract class AppTelemetryContext : ITelemetryContext
{
    public abstract string Platform { get; set; }

    public abstract string AppVersion { get; set; }

    public virtual string? WebView { get; set; }
}
