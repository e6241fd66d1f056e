/*
 * Supplies telemetry context for the MAUI hybrid app: a fixed platform label, the app version and
 * an optional WebView value.
 */
using Welsatro.Client.Core.Services;

namespace Welsatro.Client.Maui.Services;

public class MauiTelemetryContext : AppTelemetryContext
{
    public override string Platform { get; set; } = "Hybrid_Maui";
    public override string AppVersion { get; set; } = Client.Core.Services.AppEnvironment.AppVersion!;
    public override string? WebView { get; set; }
}
