/*
 * A Blazor page served at /vod and at a culture-prefixed /vod that shows a few runtime facts: the
 * assembly title, values from the telemetry context, the current process id and the current app
 * environment. OnInitAsync fills the string fields once. BuildRenderTree then builds the markup by
 * hand with RenderTreeBuilder, nesting one method per section as RenderFragment delegates. The
 * element names, attribute names and literal markup all come from ResourceStrings lookups by
 * number, not from inline text.
 */
using System.Reflection;
using App;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Windows.Components.Pages.Play;

[Route("/vod")]
[Route("{culture?}/vod")]
public partial class VodPage : AppPageBase
{
    /// <summary>
    /// Filled by the AutoInject attribute rather than a constructor. It is dereferenced without a
    /// null check in OnInitAsync, so it must be set before initialization runs.
    /// </summary>
    [AutoInject]
    private ITelemetryContext telemetryContext = default!;

    /// <summary>
    /// Only RenderAssemblyTitle reads this field.
    /// </summary>
    private string? _assemblyTitle;

    /// <summary>
    /// These fields hold text copied once at init; later changes to the telemetry context are not
    /// reflected until the page is re-created.
    /// </summary>
    private string? _technicalInfo;
    private string? _platformInfo;
    private string? _webViewInfo;
    private string? _processInfo;

    protected override string Title => Localizer[nameof(AppStrings.Player_Vod)];
    protected override string Subtitle => string.Empty;

    /// <summary>
    /// Every field is assigned synchronously before the first await, so the values are in place
    /// before control passes to the base class.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        // The title is read from the assembly that contains AboutPage, which is not necessarily
        // the assembly of this page type.
        var asm = typeof(AboutPage).Assembly;

        _assemblyTitle = asm.GetCustomAttribute<AssemblyTitleAttribute>().Title;

        _technicalInfo = telemetryContext.AppVersion;
        _platformInfo = telemetryContext.Platform;
        _webViewInfo = telemetryContext.WebView;
        // The process id is formatted once as a string so the render methods can pass it straight
        // to AddContent.
        _processInfo = Environment.ProcessId.ToString();

        // The base initialization runs after this page's own fields are set.
        await base.OnInitAsync();
    }

    /// <summary>
    /// Sequence numbers are fixed literals and unique across this method and all the fragment
    /// methods it calls (0 to 53). The diffing step matches frames by these numbers, so they must
    /// stay constant between renders. New frames need numbers not already used.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, ResourceStrings.GetString(22962));
        builder.AddAttribute(1, ResourceStrings.GetString(18909));
        builder.OpenComponent<BitStack>(2);
        builder.AddComponentParameter(3, ResourceStrings.GetString(18871), ResourceStrings.GetString(18867));
        // The method group is cast to RenderFragment so the BitStack receives RenderBody as child
        // content. RenderBody then runs when the stack renders, not at this point.
        builder.AddAttribute(4, ResourceStrings.GetString(18805), (RenderFragment)RenderBody);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders a BitText set to Body1 typography whose content is the separator fragment. After it
    /// come a markup block and a nested BitStack holding the details.
    /// </summary>
    private void RenderBody(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitText>(5);
        builder.AddComponentParameter(6, ResourceStrings.GetString(18533), (BitTypography?)BitTypography.Body1);
        builder.AddAttribute(7, ResourceStrings.GetString(18544), (RenderFragment)RenderSeparator);
        builder.CloseComponent();
        builder.AddMarkupContent(9, ResourceStrings.GetString(18503));
        builder.OpenComponent<BitStack>(10);
        builder.AddComponentParameter(11, ResourceStrings.GetString(18506), true);
        builder.AddAttribute(12, ResourceStrings.GetString(18544), (RenderFragment)RenderDetails);
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits six BitText blocks, each wrapping one labelled value, with the same markup string
    /// placed between each pair.
    /// </summary>
    private void RenderDetails(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitText>(13);
        builder.AddAttribute(14, ResourceStrings.GetString(18583), (RenderFragment)RenderAssemblyTitle);
        builder.CloseComponent();
        builder.AddMarkupContent(19, ResourceStrings.GetString(18480));
        builder.OpenComponent<BitText>(20);
        builder.AddAttribute(21, ResourceStrings.GetString(18583), (RenderFragment)RenderVersion);
        builder.CloseComponent();
        builder.AddMarkupContent(26, ResourceStrings.GetString(18480));
        builder.OpenComponent<BitText>(27);
        builder.AddAttribute(28, ResourceStrings.GetString(18583), (RenderFragment)RenderPlatform);
        builder.CloseComponent();
        builder.AddMarkupContent(33, ResourceStrings.GetString(18480));
        builder.OpenComponent<BitText>(34);
        builder.AddAttribute(35, ResourceStrings.GetString(18583), (RenderFragment)RenderWebView);
        builder.CloseComponent();
        builder.AddMarkupContent(40, ResourceStrings.GetString(18480));
        builder.OpenComponent<BitText>(41);
        builder.AddAttribute(42, ResourceStrings.GetString(18583), (RenderFragment)RenderEnvironment);
        builder.CloseComponent();
        builder.AddMarkupContent(47, ResourceStrings.GetString(18480));
        builder.OpenComponent<BitText>(48);
        builder.AddAttribute(49, ResourceStrings.GetString(18583), (RenderFragment)RenderProcess);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each value fragment follows one pattern: a label string, then an element with a single
    /// attribute that contains the field value.
    /// </summary>
    private void RenderAssemblyTitle(RenderTreeBuilder builder)
    {
        builder.AddContent(15, ResourceStrings.GetString(19270));
        builder.OpenElement(16, ResourceStrings.GetString(19290));
        builder.AddAttribute(17, ResourceStrings.GetString(19235));
        builder.AddContent(18, _assemblyTitle);
        builder.CloseElement();
    }

    private void RenderVersion(RenderTreeBuilder builder)
    {
        builder.AddContent(22, ResourceStrings.GetString(19259));
        builder.OpenElement(23, ResourceStrings.GetString(19442));
        builder.AddAttribute(24, ResourceStrings.GetString(19424));
        builder.AddContent(25, _technicalInfo);
        builder.CloseElement();
    }

    private void RenderPlatform(RenderTreeBuilder builder)
    {
        builder.AddContent(29, ResourceStrings.GetString(19398));
        builder.OpenElement(30, ResourceStrings.GetString(18968));
        builder.AddAttribute(31, ResourceStrings.GetString(18965));
        builder.AddContent(32, _platformInfo);
        builder.CloseElement();
    }

    private void RenderWebView(RenderTreeBuilder builder)
    {
        builder.AddContent(36, ResourceStrings.GetString(18970));
        builder.OpenElement(37, ResourceStrings.GetString(19196));
        builder.AddAttribute(38, ResourceStrings.GetString(19177));
        builder.AddContent(39, _webViewInfo);
        builder.CloseElement();
    }

    private void RenderProcess(RenderTreeBuilder builder)
    {
        builder.AddContent(50, ResourceStrings.GetString(19155));
        builder.OpenElement(51, ResourceStrings.GetString(19940));
        builder.AddAttribute(52, ResourceStrings.GetString(19957));
        builder.AddContent(53, _processInfo);
        builder.CloseElement();
    }

    /// <summary>
    /// Static because it reads no instance state; its sequence number 8 sits between the numbers
    /// used in RenderBody.
    /// </summary>
    private static void RenderSeparator(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(8, ResourceStrings.GetString(22599));
    }

    /// <summary>
    /// Reads AppEnvironment.Current on each render instead of caching it at init as the other
    /// values are.
    /// </summary>
    private static void RenderEnvironment(RenderTreeBuilder builder)
    {
        builder.AddContent(43, ResourceStrings.GetString(23485));
        builder.OpenElement(44, ResourceStrings.GetString(23446));
        builder.AddAttribute(45, ResourceStrings.GetString(23427));
        builder.AddContent(46, AppEnvironment.Current);
        builder.CloseElement();
    }
}
