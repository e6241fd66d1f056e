/*
 * Renders a not-found page at /not-found, optionally after a culture segment. It sets the browser
 * title from a localized string, then draws a horizontally centered stack holding an illustration
 * and a localized H4 message. BuildRenderTree hands BuildContent to the stack as its child
 * content, so the image and text are built when the stack renders them.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Welsatro.Client.Core.Components.Pages;

[Route("/not-found")]
[Route("{culture?}/not-found")]
public class NotFoundPage : AppPageBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, (string)Localizer["NotFoundPageTitle"])));
        builder.CloseComponent();

        builder.OpenElement(2, "section");
        builder.OpenComponent<BitStack>(3);
        builder.AddComponentParameter(4, "HorizontalAlign", BitAlignment.Center);
        // The method group converts to a RenderFragment with its own builder, which is why
        // BuildContent can restart its sequence numbers at 0.
        builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitImage>(0);
        builder.AddComponentParameter(1, "Src", "_content/Welsatro.Client.Core/images/404.svg");
        builder.AddComponentParameter(2, "Width", "100%");
        builder.AddComponentParameter(3, "Style", "max-width:600px");
        builder.CloseComponent();

        builder.OpenComponent<BitText>(4);
        builder.AddComponentParameter(5, "Typography", BitTypography.H4);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(0, (string)Localizer["NotFoundText"])));
        builder.CloseComponent();
    }
}
