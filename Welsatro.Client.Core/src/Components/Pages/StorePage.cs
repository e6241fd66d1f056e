/*
 * Sends a visitor on the store route, with or without a culture segment, to an external store
 * site; meanwhile the page renders only a localized title.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client;
using Welsatro.Client.Core.Components.Layout;
using System.Threading.Tasks;

namespace Welsatro.Client.Core.Components.Pages;

[Route("/store")]
[Route("{culture?}/store")]
public partial class StorePage : AppPageBase
{

    private string NopStoreUrl = "https://www.online-store.example";

    [AutoInject] private NavigationManager NavigationManager = default!;

    protected override async Task OnInitAsync()
    {
        // Passing true forces a full browser load, which leaving the app for another site requires
        // instead of client-side routing.
        NavigationManager.NavigateTo(NopStoreUrl, true);
    }
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageTitle>(0);
        __builder.AddAttribute(1, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // Title text comes from the localizer by resource key.
            __builder2.AddContent(2, Localizer[nameof(AppStrings.StorePageTitle)]);
        }
    ));
        __builder.CloseComponent();
    }
}
