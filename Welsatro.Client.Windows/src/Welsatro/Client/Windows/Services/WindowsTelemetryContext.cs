using Welsatro.Client.Core.Services;

namespace Welsatro.Client.Windows.Services;

/// <summary>
/// The Windows app's telemetry context: its platform label and the version of this program.
/// </summary>
public class WindowsTelemetryContext : AppTelemetryContext
{
    public override string Platform { get; set; } = "Hybrid_Windows";
    public override string AppVersion { get; set; } = typeof(WindowsTelemetryContext).Assembly.GetName().Version!.ToString();
}
