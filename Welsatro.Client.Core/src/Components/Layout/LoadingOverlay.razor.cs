/*
 * Renders an overlay with a large spinner labelled by Message, and only while IsVisible is true.
 * The tree is built by hand with fixed sequence numbers, so the numbers must stay unique and in
 * order when elements are added.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Welsatro.Client.Core.Components.Layout;

public class LoadingOverlay : ComponentBase
{
    private const string ScopeAttribute = "b-9wxnlu5v95";

    [Parameter]
    public bool IsVisible { get; set; }

    [Parameter]
    public string? Message { get; set; } = "Please wait while we load your content...";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning here leaves the tree empty, so no spinner exists while the overlay is hidden.
        if (IsVisible is false) return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "relative-overlay");
        // The scope attribute is added with no value to both divs, so that scoped styles can match
        // them.
        builder.AddAttribute(2, ScopeAttribute);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "overlay-content");
        builder.AddAttribute(5, ScopeAttribute);

        builder.OpenComponent<BitSpinnerLoading>(6);
        builder.AddComponentParameter(7, "Size", (BitSize?)BitSize.Large);
        builder.AddComponentParameter(8, "Label", Message);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }
}
