// Stand-in for Bit.BlazorUI's common component base: the Class and Style most callers set.
using Microsoft.AspNetCore.Components;

namespace Bit.BlazorUI;

public abstract class BitComponentBase : ComponentBase
{
    [Parameter] public string? Class { get; set; }
    [Parameter] public string? Style { get; set; }
}

internal static class BitCss
{
    // The CSS that a BitVisibility stands for.
    public static string? Of(BitVisibility? visibility) => visibility switch
    {
        BitVisibility.Hidden => "visibility:hidden;",
        BitVisibility.Collapsed => "display:none;",
        _ => null
    };
}

// Stand-in for the open state that Bit.BlazorUI's dialog, modal and panels share (IsOpen, bound two-way).
public abstract class BitOpenableBase : BitComponentBase
{
    [Parameter] public bool IsOpen { get; set; }
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    protected Task CloseAsync()
    {
        IsOpen = false;
        return IsOpenChanged.InvokeAsync(false);
    }
}
