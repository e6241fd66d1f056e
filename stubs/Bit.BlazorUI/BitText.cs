// Stand-in for Bit.BlazorUI's BitText: its content in the element that Typography names (h3 to h6, else p), or in Component when set.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Bit.BlazorUI;

public class BitText : BitComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public BitTypography? Typography { get; set; }
    [Parameter] public string? Component { get; set; }
    [Parameter] public bool Gutter { get; set; }
    [Parameter] public BitTextAlign? Align { get; set; }
    [Parameter] public string? Variant { get; set; }
    [Parameter] public string? Title { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var typography = Typography?.ToString();
        builder.OpenElement(0, Component ?? (typography?.StartsWith('H') == true ? typography.ToLowerInvariant() : "p"));
        builder.AddAttribute(1, "class", $"bit-txt {typography} {Variant} {Class}");
        builder.AddAttribute(2, "style", $"{(Gutter ? "margin-bottom:.35em;" : null)}{(Align is null ? null : "text-align:start;")}{Style}");
        builder.AddAttribute(3, "title", Title);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}
