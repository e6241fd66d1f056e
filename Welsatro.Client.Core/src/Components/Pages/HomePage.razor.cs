/*
 * Lists publicly visible playlists in an infinitely scrolling page. Pages come from the offline
 * database, and the page falls back to the server when the stored catalogue has nothing left.
 * LoadAdvancedItems is the items provider for BitInfiniteScrolling: it marks local playlists the
 * signed-in user has activated and appends each page to playlistItems. Search text arrives through
 * a callback set on the shared Header after first render and cleared on disposal. Opening a
 * playlist checks its dates against server time, which is cached in storage for offline use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Shared.Dtos.Products;
using System.ComponentModel.Design;
using System.Security.Claims;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Controllers.Time;
using System.Text.Json.Nodes;

namespace Welsatro.Client.Core.Components.Pages;

[Route("{culture?}/publicplaylists")]
[Route("/publicplaylists/{TenantId:guid}")]
[Route("{culture?}/publicplaylists/{TenantId:guid}")]
public partial class HomePage
{
    protected override string Title => Localizer["Home"];
    protected override string Subtitle => string.Empty;

    [AutoInject] IPlaylistController playlistController = default!;
    [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] CarrierService carrierService = default!;
    [AutoInject] IDeviceTimeInfoController timeInfoController = default!;
    [AutoInject] ValidationService validationService = default!;

    private List<PlaylistDto> playlistItems = new List<PlaylistDto>();
    private int userId;
    /// <summary>
    /// Title and text of the error dialog that GoToPlaylistAsync opens, by setting isDialogOpen,
    /// when a playlist is expired or not yet published.
    /// </summary>
    private string dialogTitle;
    private string dialogDescription;
    private bool isDialogOpen = false;
    /// <summary>
    /// Starts true and is cleared in the provider's finally block after each page attempt.
    /// </summary>
    private bool isLoading = true;

    [Parameter]
    public Guid TenantId { get; set; }

    /// <summary>
    /// Empty means no filter. Otherwise the local query matches names case-insensitively by
    /// lowering both sides.
    /// </summary>
    string SearchText { get; set; } = "";
    private BitInfiniteScrolling<PlaylistDto>? infiniteScrolling;

    protected override async Task OnAfterFirstRenderAsync()
    {
        // If an exam id is left in storage under this key, the user is redirected to that exam's
        // submit page.
        var _examId = await StorageService.GetItem("exam-id-submit");
        if (_examId != null)
        {
            NavigationManager.NavigateTo("/exam-submit/" + _examId, false, false);
        }
        // The header forwards search input only while its SearchText callback points here.
        if (carrierService.Object is Header)
        {
            (carrierService.Object as Header).SearchText = SearchTextChanged;
        }
        await base.OnAfterFirstRenderAsync();
    }

    private async ValueTask<IEnumerable<PlaylistDto>> LoadAdvancedItems(BitInfiniteScrollingItemsProviderRequest request)
    {
        try
        {
            isLoading = true;
            await using var db = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            var state = await AuthenticationStateTask;
            userId = state.User.GetUserId();
            // Ids of playlists this user has activated, used below to set IsActivated on the local
            // page.
            var userActivatePlaylists = await db.Activations
                .Where(a => a.Activation.UserId == userId)
                .Select(a => a.PlaylistId)
                .ToListAsync();

            // Paging runs in the database before sorting, so OrderBy sorts by name only within
            // this page of up to 20.
            var items = await db.Playlists.Where(x => (x.EVisibility == Shared.Enums.EVisibility.Everyone) &&
                                                        x.LocalUserId == 0 &&
                                                        (string.IsNullOrEmpty(SearchText) ||
                                                            x.Name.ToLower().Contains(SearchText.ToLower())))
                .Skip(request.Skip).Take(20)
                .ToListAsync();
            items = items.OrderBy(x => x.Name).ToList();
            foreach (var item in items)
            {
                item.IsActivated = userActivatePlaylists.Contains(item.PlaylistId);
            }
            playlistItems.AddRange(items);

            // A search looks only at the stored catalogue: what it doesn't find there isn't listed.
            if (items.Count > 0 || playlistItems?.Count() % 15 != 0 || !string.IsNullOrEmpty(SearchText))
                return items;

            var query = new ODataQuery();
            query.Top = 20;
            query.Skip = request.Skip;

            // The app's tenant id is appended to the OData paging string as an extra query
            // parameter.
            var filter = $"{query.ToString()}&tenantId={AppConstants.TenantId}";
            var publicPlaylist = await playlistController.WithQuery(filter).GetPublicPlaylistsWithTenantId(CurrentCancellationToken);

            if (publicPlaylist?.Items != null && publicPlaylist.Items.Any())
            {
                var publicPlaylists = publicPlaylist.Items.ToList();

                // Skip 0 means a fresh load, so the cached rows with LocalUserId 0 are deleted
                // before the new first page is stored.
                if (request.Skip == 0)
                {
                    await db.Playlists.Where(p => p.LocalUserId == 0).ExecuteDeleteAsync();
                    await db.SaveChangesAsync();
                }

                // Stored pages are served by the local branch above on later requests.
                await db.Playlists.AddRangeAsync(publicPlaylists);
                await db.SaveChangesAsync();

                playlistItems?.AddRange(publicPlaylists);
                return publicPlaylists;
            }

            return [];
        }
        catch (Exception exp)
        {
            // Errors go to the shared handler, and the provider ends with an empty page instead of
            // throwing into the scrolling component.
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            // Runs on every path, including the early returns, so the flag is cleared and the page
            // re-renders.
            isLoading = false;
            StateHasChanged();
        }
        return [];
    }

    private bool IsPlaylistActivated(PlaylistDto item)
    {
        return item?.IsActivated ?? false;
    }

    private async Task GoToPlaylistAsync(PlaylistDto playlistDto)
    {
        try
        {
            // Starts from the device clock. It is replaced by server time when that call succeeds,
            // otherwise by the last server time saved in storage.
            DateTime utcNow = DateTime.Now;
            try
            {
                JsonNode result = await timeInfoController.GetTime();
                // The first element of the JSON result is taken as the time string and saved raw,
                // so the fallback below can parse it later.
                string date = result[0]?.ToString();
                DateTime currentTime = DateTime.Parse(date);
                utcNow = currentTime.ToLocalTime();
                await StorageService.SetItem("CurrentTime", date);
            }
            catch (Exception exp)
            {
                string date = await StorageService.GetItem("CurrentTime");
                if (!string.IsNullOrEmpty(date))
                    utcNow = DateTime.Parse(date);
            }
            // DateTime.MinValue marks an unset date, and the check is skipped. Example: an
            // ExpiryDate one day before utcNow opens the "Playlist Expired!" dialog and stops
            // navigation.
            if (playlistDto?.ExpiryDate != DateTime.MinValue)
            {
                if (playlistDto?.ExpiryDate < utcNow)
                {
                    dialogTitle = "Error";
                    dialogDescription = "Playlist Expired!";
                    isDialogOpen = true;
                    return;
                }
            }
            if (playlistDto?.PublishedDate != DateTime.MinValue)
            {
                // This publish check compares against the device clock, not utcNow.
                if (DateTime.Now < playlistDto?.PublishedDate)
                {
                    dialogTitle = "Error";
                    dialogDescription = $"Playlist will be available on {playlistDto?.PublishedDate}!";
                    isDialogOpen = true;
                    return;
                }
            }
            if (playlistDto.IsActivated)
            {
                carrierService.IsPublic = false;
            }
            else
            {
                carrierService.IsPublic = true;
            }
            NavigationManager.NavigateTo($"/playlist/{playlistDto?.PlaylistId}");
        }
        catch (Exception exp)
        {
            throw exp;
        }
    }

    /// <summary>
    /// Invoked by the header on each search change. The list is emptied so the refresh starts from
    /// the first page with the new filter.
    /// </summary>
    private async void SearchTextChanged(string text)
    {
        try
        {
            SearchText = text;
            playlistItems.Clear();

            await infiniteScrolling.RefreshDataAsync();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        // Clearing the callback stops the header from calling into this page after it is gone.
        if(carrierService.Object is Header)
        {
            (carrierService.Object as Header).SearchText = null;
        }
        await base.DisposeAsync(disposing);
    }

    /// <summary>
    /// Clearing both the list and the cached rows makes the next local query return nothing. With
    /// no search text the provider then fetches from the server; with a search set it returns an
    /// empty page.
    /// </summary>
    private async Task RefreshPlaylists()
    {
        playlistItems.Clear();
        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        await dbContext.Playlists.Where(p => p.LocalUserId == 0).ExecuteDeleteAsync();
        await dbContext.SaveChangesAsync();
        await infiniteScrolling.RefreshDataAsync();
    }
}
