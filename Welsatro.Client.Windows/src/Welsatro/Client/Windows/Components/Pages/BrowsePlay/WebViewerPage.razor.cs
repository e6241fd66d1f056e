/*
 * Blazor page at /web-viewer, optionally culture-prefixed, that on initialization gathers values
 * for display: an assembly title, the app version, platform and web view reported by the injected
 * telemetry context, and the current process id.
 */
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Services;
namespace Welsatro.Client.Windows.Components.Pages.BrowsePlay;

[Route("/web-viewer")]
[Route("{culture?}/web-viewer")]
public partial class WebViewerPage : AppPageBase
{
    [AutoInject] private ITelemetryContext telemetryContext = default!;

    private string? applicationTitle;
    private string? appVersion;
    private string? platform;
    private string? webView;
    private string? processId;

    protected override string? Title => Localizer[name: nameof(AppStrings.WebViewer)];
    protected override string? Subtitle => string.Empty;

    protected override async Task OnInitAsync()
    {
        // The title comes from the assembly that defines AboutPage.
        var assembly = typeof(AboutPage).Assembly;
        applicationTitle = assembly.GetCustomAttribute<AssemblyTitleAttribute>()!.Title;
        appVersion = telemetryContext.AppVersion;
        platform = telemetryContext.Platform;
        webView = telemetryContext.WebView;
        processId = Environment.ProcessId.ToString();
        // The base initialization runs only after every field is filled.
        await base.OnInitAsync();
    }
}
