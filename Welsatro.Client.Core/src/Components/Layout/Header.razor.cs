/*
 * Keeps the page title and subtitle in step with PAGE_TITLE_CHANGED notifications, re-rendering on
 * each, and publishes OPEN_NAV_PANEL to request the navigation panel. The subscription made at
 * initialization is released on disposal.
 */
using Bit.Butil;
using Welsatro.Shared.Services;

namespace Welsatro.Client.Core.Components.Layout;

public partial class Header
{
    [AutoInject] private CarrierService carrierService = default!;

    /// <summary>
    /// The page that shows a search box gets the header's search text here.
    /// </summary>
    public Action<string>? SearchText { get; set; }

    private string searchText = "";

    [AutoInject] private Cookie cookie = default!;
    [AutoInject] private CultureInfoManager cultureInfoManager = default!;

    private string pageTitle = default!;
    private string pageSubtitle = default!;
    private Action unsubscribePageTitleChanged = default!;
    private bool isBlazorHybrid;
    private string selectedCulture = default!;

    private BitDropdownItem<string>[] cultures = default!;


    protected override async Task OnInitAsync()
    {
        isBlazorHybrid = AppPlatform.IsBlazorHybrid;
        carrierService.Object = this;

        // The payload must be a (string, string) tuple, or the cast throws.
        unsubscribePageTitleChanged = Observer.Subscribe("PAGE_TITLE_CHANGED", async payload =>
        {
            (pageTitle, pageSubtitle) = ((string, string))payload!;

            await InvokeAsync(StateHasChanged);
        });
    }


    private void SearchTextChanged(string? text)
    {
        searchText = text ?? "";
        SearchText?.Invoke(searchText);
    }

    private void OpenNavPanel()
    {
        Observer.Publish("OPEN_NAV_PANEL");
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        // Unsubscribing keeps later notifications from re-rendering a disposed component.
        unsubscribePageTitleChanged?.Invoke();

        await base.DisposeAsync(disposing);
    }
}
