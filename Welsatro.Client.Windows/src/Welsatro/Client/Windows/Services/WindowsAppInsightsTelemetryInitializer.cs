using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Services;

/// <summary>
/// Stamps each telemetry item with the app's version and platform (the telemetry context).
/// </summary>
public class WindowsAppInsightsTelemetryInitializer : ITelemetryInitializer
{
    public void Initialize(ITelemetry telemetry)
    {
        telemetry.Context.Component.Version = ITelemetryContext.Current.AppVersion;
        telemetry.Context.Device.OperatingSystem = Environment.OSVersion.VersionString;
        telemetry.Context.GlobalProperties[nameof(ITelemetryContext.Platform)] = ITelemetryContext.Current.Platform;
    }
}
