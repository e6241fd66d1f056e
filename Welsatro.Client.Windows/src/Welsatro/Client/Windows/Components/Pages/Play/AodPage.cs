/*
 * Renders a page of app details at /aod, optionally behind a culture segment. OnInitAsync fills
 * five string fields once, from the assembly title, the injected telemetry context and the current
 * process id, then hands over to base initialisation. BuildRenderTree wraps a BitStack whose child
 * content is RenderContent, which nests RenderDetails; that emits one BitText per value, each
 * filled by its own fragment. Element and attribute names all come from ResourceStrings lookups by
 * number.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Welsatro.Shared.Services;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Services.Contracts;
using System.Reflection;
using App;

using Bit.BlazorUI;

using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;


namespace Welsatro.Client.Windows.Components.Pages.Play;

[Route("/aod"), Route("{culture?}/aod")]
public partial class AodPage : AppPageBase
{
    /// <summary>
    /// Source of the version, platform and web view values copied into fields during OnInitAsync.
    /// </summary>
    [AutoInject] private ITelemetryContext TelemetryContext = default!;

    /// <summary>
    /// These fields are assigned only in OnInitAsync and read by the matching value fragments, so
    /// they hold null until initialisation has run.
    /// </summary>
    private string? AppName;
    private string? AppVersion;
    private string? AppEnv;
    private string? WindowsEngine;
    private string? AppId;

    protected override string Title => Localizer[nameof(AppStrings.AboutTitle)];
    protected override string Subtitle => "";

    protected override async Task OnInitAsync()
    {
        // The title comes from the assembly holding AboutPage. Because of the null-forgiving
        // operator, that assembly must carry an AssemblyTitleAttribute, or reading Title throws
        // NullReferenceException.
        var assembly = typeof(AboutPage).Assembly;
        AppName = assembly.GetCustomAttribute<AssemblyTitleAttribute>()!.Title; ;
        AppVersion = TelemetryContext.AppVersion;
        AppEnv = TelemetryContext.Platform;
        WindowsEngine = TelemetryContext.WebView;
        // Holds the running process id as decimal text, not a value from the telemetry context.
        AppId = System.Environment.ProcessId.ToString();

        await base.OnInitAsync();
    }

    /// <summary>
    /// Sequence numbers are fixed constants rising through this method and its nested fragments
    /// (0–4 here, 5–12 in RenderContent, up to 53). Blazor's diffing matches frames by them, so
    /// each number must stay tied to its code position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, ResourceStrings.GetString(25211));
        __builder.AddAttribute(1, ResourceStrings.GetString(22936));
        __builder.OpenComponent<BitStack>(2);
        __builder.AddComponentParameter(3, ResourceStrings.GetString(25140), ResourceStrings.GetString(22941));
        // Passing RenderContent as a RenderFragment means it runs when BitStack renders its child
        // content, not inside this method.
        __builder.AddAttribute(4, ResourceStrings.GetString(22639), (RenderFragment)RenderContent);
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitText>(5);
        builder.AddComponentParameter(6, ResourceStrings.GetString(22642), (BitTypography?)BitTypography.Body1);
        builder.AddAttribute(7, ResourceStrings.GetString(22148), (RenderFragment)RenderSeparator);
        builder.CloseComponent();
        builder.AddMarkupContent(9, ResourceStrings.GetString(22155));
        builder.OpenComponent<BitStack>(10);
        builder.AddComponentParameter(11, ResourceStrings.GetString(22174), true);
        builder.AddAttribute(12, ResourceStrings.GetString(22148), (RenderFragment)RenderDetails);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits six BitText blocks in fixed order, with the same markup string between each
    /// neighbouring pair. The gaps in sequence numbers, such as 14 to 19, are the numbers used
    /// inside the value fragments.
    /// </summary>
    private void RenderDetails(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitText>(13);
        builder.AddAttribute(14, ResourceStrings.GetString(18923), (RenderFragment)RenderAppName);
        builder.CloseComponent();
        builder.AddMarkupContent(19, ResourceStrings.GetString(18881));
        builder.OpenComponent<BitText>(20);
        builder.AddAttribute(21, ResourceStrings.GetString(18923), (RenderFragment)RenderAppVersion);
        builder.CloseComponent();
        builder.AddMarkupContent(26, ResourceStrings.GetString(18881));
        builder.OpenComponent<BitText>(27);
        builder.AddAttribute(28, ResourceStrings.GetString(18923), (RenderFragment)RenderAppEnv);
        builder.CloseComponent();
        builder.AddMarkupContent(33, ResourceStrings.GetString(18881));
        builder.OpenComponent<BitText>(34);
        builder.AddAttribute(35, ResourceStrings.GetString(18923), (RenderFragment)RenderWindowsEngine);
        builder.CloseComponent();
        builder.AddMarkupContent(40, ResourceStrings.GetString(18881));
        builder.OpenComponent<BitText>(41);
        builder.AddAttribute(42, ResourceStrings.GetString(18923), (RenderFragment)RenderEnvironment);
        builder.CloseComponent();
        builder.AddMarkupContent(47, ResourceStrings.GetString(18881));
        builder.OpenComponent<BitText>(48);
        builder.AddAttribute(49, ResourceStrings.GetString(18923), (RenderFragment)RenderAppId);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each value fragment follows one pattern: a text label, then an element carrying one
    /// name-only attribute that encloses the field's content.
    /// </summary>
    private void RenderAppName(RenderTreeBuilder builder)
    {
        builder.AddContent(15, ResourceStrings.GetString(18683));
        builder.OpenElement(16, ResourceStrings.GetString(18635));
        builder.AddAttribute(17, ResourceStrings.GetString(18640));
        builder.AddContent(18, AppName);
        builder.CloseElement();
    }

    private void RenderAppVersion(RenderTreeBuilder builder)
    {
        builder.AddContent(22, ResourceStrings.GetString(18601));
        builder.OpenElement(23, ResourceStrings.GetString(19405));
        builder.AddAttribute(24, ResourceStrings.GetString(18623));
        builder.AddContent(25, AppVersion);
        builder.CloseElement();
    }

    private void RenderAppEnv(RenderTreeBuilder builder)
    {
        builder.AddContent(29, ResourceStrings.GetString(19360));
        builder.OpenElement(30, ResourceStrings.GetString(19370));
        builder.AddAttribute(31, ResourceStrings.GetString(19343));
        builder.AddContent(32, AppEnv);
        builder.CloseElement();
    }

    private void RenderWindowsEngine(RenderTreeBuilder builder)
    {
        builder.AddContent(36, ResourceStrings.GetString(19063));
        builder.OpenElement(37, ResourceStrings.GetString(19010));
        builder.AddAttribute(38, ResourceStrings.GetString(19018));
        builder.AddContent(39, WindowsEngine);
        builder.CloseElement();
    }

    private void RenderAppId(RenderTreeBuilder builder)
    {
        builder.AddContent(50, ResourceStrings.GetString(19120));
        builder.OpenElement(51, ResourceStrings.GetString(19074));
        builder.AddAttribute(52, ResourceStrings.GetString(19083));
        builder.AddContent(53, AppId);
        builder.CloseElement();
    }

    /// <summary>
    /// Its sequence number 8 sits between the BitText it is passed to (5–7) and the markup that
    /// follows (9).
    /// </summary>
    private static void RenderSeparator(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(8, ResourceStrings.GetString(25322));
    }

    private static void RenderEnvironment(RenderTreeBuilder builder)
    {
        builder.AddContent(43, ResourceStrings.GetString(25643));
        builder.OpenElement(44, ResourceStrings.GetString(25826));
        builder.AddAttribute(45, ResourceStrings.GetString(25833));
        // Unlike the other values, this one is read from AppEnvironment.Current on every render
        // rather than from a field set during initialisation.
        builder.AddContent(46, AppEnvironment.Current);
        builder.CloseElement();
    }
}
