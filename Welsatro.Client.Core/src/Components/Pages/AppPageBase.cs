/*
 * Base for routed pages. After initialization it publishes the page's title and subtitle through
 * the mediator. After the first render it sends URLs with an unsupported culture segment to the
 * not-found page.
 */
using Microsoft.AspNetCore.Components;
using Welsatro.Shared.Services;
using System.Linq;

namespace Welsatro.Client.Core.Components.Pages;

/// <summary>
/// A base Page to be inherited from all the application pages.
/// </summary>
public abstract partial class AppPageBase : AppComponentBase
{
    protected virtual string? Title => null;
    protected virtual string? Subtitle => null;

    [Parameter] public string? culture { get; set; }

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        // Pages that leave Title and Subtitle unset publish nulls.
        Mediator.Publish("PAGE_TITLE_CHANGED", (Title, Subtitle), true);
    }


    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // 🔒 URL culture sanity
        if (firstRender &&
            !string.IsNullOrEmpty(culture) &&
            (!CultureInfoManager.MultilingualEnabled ||
            !CultureInfoManager.SupportedCultures.Any(sc =>
                string.Equals(sc.Item2.Name, culture, StringComparison.InvariantCultureIgnoreCase))))
        {
            // For example, "FR-fr" passes if "fr-FR" is supported, because case is ignored. When
            // multilingual support is off, any culture segment fails. Setting replace: true swaps
            // the history entry, so Back does not return to the rejected URL.
            NavigationManager.NavigateTo(
                "/not-found?url=" + Uri.EscapeDataString(NavigationManager.GetRelativePath()),
                replace: true);
        }
    }

}
