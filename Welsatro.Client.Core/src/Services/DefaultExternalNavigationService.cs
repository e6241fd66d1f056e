/*
 * Opens an outside URL. In a hybrid host it replaces the current page with a full reload.
 * Otherwise it tries a 1024 by 768 popup, then a plain new tab, and as a last resort replaces the
 * current page. The id of the window it opens is kept between calls, so each call first closes the
 * window the previous call opened.
 */
using Welsatro.Shared.Services;
using Welsatro.Client.Core.Services.Contracts;
using Microsoft.AspNetCore.Components;
using Bit.Butil;

namespace Welsatro.Client.Core.Services;

[AutoInject(ScanAppAssembly = false, Inject = typeof(IExternalNavigationService), InjectAs = InjectAs.Scoped)]
public partial class DefaultExternalNavigationService : IExternalNavigationService
{
    [AutoInject] private readonly Window window = default!;
    [AutoInject] private readonly NavigationManager navigationManager = default!;

    /// <summary>
    /// Keeps track of the last opened window
    /// </summary>
    private string? lastOpenedWindowId;

    public async Task NavigateToAsync(string url)
    {
        if (AppPlatform.IsBlazorHybrid)
        {
            navigationManager.NavigateTo(url, forceLoad: true, replace: true);
        }
        else
        {
            // Closing the earlier window keeps repeated calls from piling up open windows from
            // this service.
            if (lastOpenedWindowId is not null)
            {
                await window.Close(lastOpenedWindowId);
            }

            lastOpenedWindowId = await window.Open(url, target: "_blank", features: new WindowFeatures
            {
                Popup = true,
                Height = 768,
                Width = 1024,
            });

            // A null id means the popup did not open, so a tab without popup features is tried
            // next.
            if (lastOpenedWindowId is null)
            {
                lastOpenedWindowId = await window.Open(url, target: "_blank", features: new WindowFeatures { Popup = false });
            }

            // Both attempts returned null, so the app's own page is replaced; the id stays null,
            // so the next call closes nothing.
            if (lastOpenedWindowId is null)
            {
                navigationManager.NavigateTo(url, forceLoad: true, replace: true);
            }
        }
    }
}
