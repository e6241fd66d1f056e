/*
 * Routable page, reachable with or without a culture segment, that fills fields during
 * initialisation from several sources: the product title from the assembly's title attribute,
 * version, platform and web view from the injected telemetry context, and the current process id.
 * It then renders one fixed markup block taken from a resource string.
 */
using System.Reflection;

using App;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;

using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Components.Pages;

[Route("/about")]
[Route("{culture?}/about")]
public partial class AboutPage : AppPageBase
{
    [AutoInject] private ITelemetryContext telemetryContext = default!;

    private string? productTitle;
    private string? productVersion;
    private string  platform;
    private string? webView;
    private string  processId;

    protected override string Title => Localizer[nameof(AppStrings.About)];

    protected override string Subtitle => string.Empty;

    protected override async Task OnInitAsync()
    {
        var assembly = typeof(AboutPage).Assembly;

        // The assembly must carry an AssemblyTitleAttribute; without one GetCustomAttribute
        // returns null and reading Title throws.
        productTitle = assembly.GetCustomAttribute<AssemblyTitleAttribute>()
                               .Title;

        productVersion = telemetryContext.AppVersion;

        platform = telemetryContext.Platform;

        webView = telemetryContext.WebView;

        processId = Environment.ProcessId.ToString();

        // Runs after the fields are set, so the base initialisation already sees them filled.
        await base.OnInitAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The whole page is a single markup frame at sequence 0, so nothing in it is diffed
        // piecewise between renders.
        builder.AddMarkupContent(0, ResourceStrings.GetString(23153));
    }
}
