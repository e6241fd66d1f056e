// Stand-in for Bit.BlazorUI's loading indicators (ripple, roller, spinner, ellipsis): a <div role="status"> with its Label, or "Loading…".
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Bit.BlazorUI;

public abstract class BitLoadingBase : ComponentBase
{
    protected virtual string? Text => null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"bit-loading {GetType().Name}");
        builder.AddAttribute(2, "role", "status");
        builder.AddContent(3, Text ?? "Loading…");
        builder.CloseElement();
    }
}

public class BitRippleLoading : BitLoadingBase
{
    [Parameter] public BitSize? Size { get; set; }
}

public class BitRollerLoading : BitLoadingBase
{
    [Parameter] public BitSize? Size { get; set; }
    [Parameter] public BitColor? Color { get; set; }
}

public class BitSpinnerLoading : BitLoadingBase
{
    [Parameter] public BitSize? Size { get; set; }
    [Parameter] public string? Label { get; set; }
    protected override string? Text => Label;
}

public class BitEllipsisLoading : BitLoadingBase
{
    [Parameter] public int? CustomSize { get; set; }
}
