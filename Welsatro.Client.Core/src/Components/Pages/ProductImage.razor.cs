/*
 * Shows a product picture through BitImage with fade-in turned off, and uses a bundled placeholder
 * image when no source is given.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Welsatro.Client.Core.Components.Pages;

public class ProductImage : ComponentBase
{
    private const string PlaceholderSrc = "_content/Welsatro.Client.Core/images/product-placeholder.svg";

    [Parameter] public string? Src { get; set; }
    [Parameter] public string? Width { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitImage>(0);
        // Only a null Src selects the placeholder; an empty string is passed through unchanged.
        builder.AddComponentParameter(1, "Src", Src ?? PlaceholderSrc);
        builder.AddComponentParameter(2, "Width", Width);
        builder.AddComponentParameter(3, "ShouldFadeIn", false);
        builder.CloseComponent();
    }
}
