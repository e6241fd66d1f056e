/*
 * Shows the signed-in user's courses as an infinite-scrolling list read from the local SQLite
 * store, falling back to the server when the local store has no more rows, and saving what the
 * server returns. Initialisation copies the server's activations into the store, sets the user on
 * the validation service and hooks the header's search box. The scroller then pulls pages through
 * LoadAdvancedItems, which adds each page to playlistItems and fills in completion percentages.
 * Filter, sort, search and refresh handlers change state and ask the scroller to reload. Opening a
 * course validates the licence first and, for device-locked licences, claims a device slot on the
 * server, with the shared ClickedOnCourse flag blocking double opens.
 */
using System.Security.Claims;
using System.Reflection;
using System.Text.RegularExpressions;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.DeviceDeatils;
using Welsatro.Shared.Controllers.Products;
using Welsatro.Shared.Controllers.Time;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Exceptions;

namespace Welsatro.Client.Core.Components.Pages.Authorized.Courses;

[Authorize]
[Route("/my-courses")]
[Route("{culture?}/my-courses")]
[Route("/my-courses/{PlaylistId:guid}")]
[Route("/")]
public partial class MyCoursesPage : AppPageBase
{
    [Parameter] public Guid? PlaylistId { get; set; }

    /// <summary>
    /// Chips shown in the markup; AddSelection checks Contains, so an item is never listed twice.
    /// </summary>
    private List<string> selectedCategories = new List<string>();

    /// <summary>
    /// ApplyFiltersAndSorting's result from the loaded courses (playlistItems), which the scroller
    /// shows until a full reload sets it back to null.
    /// </summary>
    private List<PlaylistDto>? Playlists;
    private List<string> publishers = new List<string>();

    string selectedPublisher = string.Empty;
    string SearchText { get; set; } = "";

    /// <summary>
    /// Every item handed to the scroller, in load order, so an item's index equals its Skip offset.
    /// LoadAdvancedItems uses its count to decide when to ask the server, and SetCoursePercentage
    /// uses the offsets. Handlers clear it before any full reload.
    /// </summary>
    private List<PlaylistDto> playlistItems = new();

    /// <summary>
    /// These strings are matched exactly by the switch in ApplyFiltersAndSorting; the markup shows
    /// them and passes them back through SetSortBy.
    /// </summary>
    private readonly List<string> sortByItems = new() { "Most Consumed", "Least Consumed", "A to Z", "Z to A" };

    [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] IStorageService storageService = default!;
    [AutoInject] Welsatro.Shared.Controllers.Playlist.IPlaylistUserController playListUserController = default!;
    [AutoInject] IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject] SyncService syncService = default!;
    [AutoInject] CarrierService carrierService = default!;
    [AutoInject] ValidationService validationService = default!;
    [AutoInject] IActivationController activationController = default!;
    [AutoInject] IDeviceTimeInfoController timeInfoController = default!;
    [AutoInject] IDeviceDetailsController deviceDetailsController = default!;
    public Guid? TenantId { get; set; }

    private bool isFilterDropdownOpen = false;
    private bool isLoading = false;
    private bool showLiveSessions = false;
    private bool showExpiredOnly = false;
    private bool isDialogOpen = false;
    private bool isRefreshing = false;
    private string dialogTitle;
    private string dialogDescription;

    private BitInfiniteScrolling<PlaylistDto> infiniteScrolling = default!;

    private string selectedSortBy;

    int userId;
    /// <summary>
    /// True until the first analytics load in SetCoursePercentage, so only that load is asked to
    /// sync.
    /// </summary>
    bool sync;
    /// <summary>
    /// Captured once at initialisation and passed to validation and analytics; RefreshPlaylists
    /// checks connectivity again itself.
    /// </summary>
    bool isOnline;
    /// <summary>
    /// Identifies this device inside a licence's device slots in WithinDevices.
    /// </summary>
    string? deviceKey;
    string? platform;
    string? deviceInfo;

    /// <summary>
    /// Order matters here. The platform is read before first render because OnAfterFirstRenderAsync
    /// checks it, and userId is needed before LoadActivations and before the validation service is
    /// told the user.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        platform = await deviceCoordinator.GetPlatformNameAsync();
        userId = (await AuthenticationStateTask).User.GetUserId();
        isLoading = true;
        await LoadActivations();
        validationService.SetUserId(userId);
        isLoading = false;
        await PopulatePublishers();

        // Lets the header's search box drive SearchTextChanged; DisposeAsync unhooks it again.
        if (carrierService.Object != null)
        {
            (carrierService.Object as Header)!.SearchText = SearchTextChanged;
        }
        sync = true;
        deviceKey = await deviceCoordinator.GetDeviceIdAsync();
        deviceInfo = await deviceCoordinator.GetSystemInfoAsync();
        isOnline = await Utility.IsOnline(timeInfoController);
        await base.OnInitAsync();
    }

    /// <summary>
    /// Ensures the Windows navigation panel is only opened automatically on the first render.
    /// </summary>
    private bool _sideMenuOpenedOnce = false;
    protected override async Task OnAfterFirstRenderAsync()
    {
        if (!_sideMenuOpenedOnce && platform == "windows")
        {
            PubSubService.Publish("OPEN_NAV_PANEL", null, false);
            _sideMenuOpenedOnce = true;
        }

        // The shared carrier can request a server reload; the flag is cleared only after
        // RefreshPlaylists finishes.
        if (carrierService.RefreshPlaylist)
        {
            await RefreshPlaylists();
            carrierService.RefreshPlaylist = false;
        }
        await base.OnAfterFirstRenderAsync();
    }

    /// <summary>
    /// Being async void, nothing awaits this, so exceptions are caught and written to the console
    /// here. The search is one of the filter pass's steps.
    /// </summary>
    private async void SearchTextChanged(string text)
    {
        try
        {
            SearchText = text;
            await ApplyFiltersAndSorting();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Distinct, non-empty tenant names of the loaded items, in order; items from tenants "B", "A",
    /// "B" and "" give ["A", "B"].
    /// </summary>
    private async Task PopulatePublishers()
    {
        publishers = playlistItems
            .Select(p => p.TenantName)
            .Where(name => !string.IsNullOrEmpty(name))
            .Distinct()
            .OrderBy(name => name)
            .ToList();
    }

    /// <summary>
    /// Runs the steps in order: publisher, expiry, search text, sort. Each step builds a new list.
    /// </summary>
    private async Task ApplyFiltersAndSorting()
    {
        try
        {
            isLoading = true;
            var filteredPlaylists = playlistItems;

            // Filter by Publisher
            if (!string.IsNullOrEmpty(selectedPublisher))
            {
                filteredPlaylists = filteredPlaylists.Where(p => p.TenantName == selectedPublisher).ToList();
            }


            // Filter by Expired
            if (showExpiredOnly)
            {
                filteredPlaylists = filteredPlaylists.Where(p => p.ExpiryDate < DateTime.UtcNow).ToList();
            }

            // Filter by Search Text
            if (!string.IsNullOrEmpty(SearchText))
            {
                string normalizedSearch = SearchText.ToLower();
                filteredPlaylists = filteredPlaylists
                    .Where(p =>
                        (!string.IsNullOrEmpty(p.Name) && p.Name.ToLower().Contains(normalizedSearch)) ||
                        (!string.IsNullOrEmpty(p.SerialKeyName) && p.SerialKeyName.ToLower().Contains(normalizedSearch)) ||
                        (!string.IsNullOrEmpty(p.TenantName) && p.TenantName.ToLower().Contains(normalizedSearch))
                    )
                    .ToList();
            }

            // Apply sorting
            if (!string.IsNullOrEmpty(selectedSortBy))
            {
                switch (selectedSortBy)
                {
                    case "Most Consumed":
                        filteredPlaylists = filteredPlaylists.OrderByDescending(p => p.ViewsConsumed.GetValueOrDefault()).ToList();
                        break;
                    case "Least Consumed":
                        filteredPlaylists = filteredPlaylists.OrderBy(p => p.ViewsConsumed.GetValueOrDefault()).ToList();
                        break;
                    case "A to Z":
                        filteredPlaylists = filteredPlaylists.OrderBy(p => p.Name).ToList();
                        break;
                    case "Z to A":
                        filteredPlaylists = filteredPlaylists.OrderByDescending(p => p.Name).ToList();
                        break;
                }
            }

            Playlists = filteredPlaylists;
            await infiniteScrolling.RefreshDataAsync();
            StateHasChanged();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
        finally
        {
            isLoading = false;
        }
    }

    private void RemoveSelection(string item)
    {
        selectedCategories?.Remove(item);
        // The filter pass is started without being awaited; it calls StateHasChanged itself when
        // it ends.
        ApplyFiltersAndSorting();
        StateHasChanged();
    }

    private void AddSelection(string item)
    {
        if (!selectedCategories.Contains(item))
        {
            selectedCategories.Add(item);
            ApplyFiltersAndSorting();
        }
        StateHasChanged();
    }

    private void ToggleFilterDropdown()
    {
        isFilterDropdownOpen = !isFilterDropdownOpen;
    }

    private async Task ToggleExpiredFilter()
    {
        showExpiredOnly = !showExpiredOnly;
        await ApplyFiltersAndSorting();
    }

    /// <summary>
    /// An empty string removes the publisher filter, which the markup's publisher chip uses.
    /// </summary>
    private void SetSelectedPublisher(string publisher)
    {
        selectedPublisher = publisher;
        ApplyFiltersAndSorting();
    }

    private void SetSortBy(string sortBy)
    {
        selectedSortBy = sortBy;
        ApplyFiltersAndSorting();
    }

    /// <summary>
    /// Resets every filter and the sort, then reloads from the local store through the scroller
    /// rather than from Playlists.
    /// </summary>
    private async Task ClearFilters()
    {
        try
        {
            isLoading = true;
            selectedPublisher = string.Empty;
            showLiveSessions = false;
            showExpiredOnly = false;
            selectedSortBy = string.Empty;
            SearchText = string.Empty;
            playlistItems.Clear();
            Playlists = null;
            await PopulatePublishers();
            await infiniteScrolling.RefreshDataAsync();
            StateHasChanged();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
        finally
        {
            isLoading = false;
        }
    }

    /// <summary>
    /// isRefreshing drops clicks made while a refresh is running; the markup also disables the
    /// button.
    /// </summary>
    private async Task RefreshPlaylists()
    {
        if (isRefreshing)
            return;

        isRefreshing = true;

        try
        {
            if (await Utility.IsOnline(timeInfoController))
            {
                // Deleting this user's private playlists from the store means the next
                // LoadAdvancedItems call finds no local rows at Skip 0 and fetches from the
                // server. ExecuteDeleteAsync runs straight against the database, so
                // SaveChangesAsync has nothing tracked to save.
                await LoadActivations();
                playlistItems.Clear();
                Playlists = null;
                var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
                await dbContext.Playlists
                    .Where(p => p.LocalUserId == userId && p.EVisibility == EVisibility.Private)
                    .ExecuteDeleteAsync();
                await dbContext.SaveChangesAsync();
                await infiniteScrolling.RefreshDataAsync();
            }
            else
            {
                // When offline, the store is left untouched and only a dialog is shown.
                dialogTitle = "Error";
                dialogDescription = "You are offline!";
                isDialogOpen = true;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }
        finally
        {
            isRefreshing = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// The first call only stores the current time under AnalyticsSyncTime and returns. Later calls
    /// sync this user's analytics log, and any failure is ignored.
    /// </summary>
    private async Task Sync()
    {
        if (string.IsNullOrWhiteSpace(await storageService.GetItem("AnalyticsSyncTime")))
        {
            await storageService.SetItem("AnalyticsSyncTime", DateTimeOffset.Now.ToString(), true);
            return;
        }

        try
        {
            await syncService.SyncAnalyticsLogAync(userId);
        }
        catch (Exception ex)
        {
            return;
        }
    }

    /// <summary>
    /// Replaces this user's local activation rows with the server's activations for the app tenant.
    /// Errors go to ExceptionHandler, so initialisation carries on.
    /// </summary>
    private async Task LoadActivations()
    {
        try
        {
            var dbContext = await dbContextFactory.CreateDbContextAsync();

            ActivationTenantDto activationsFilterQuery = new()
            {
                TenantId = AppConstants.TenantId
            };

            // DistinctBy keeps the first activation for each serial key. When Items is null the
            // local rows are left as they are.
            var activationsList = (await activationController.GetActivationsWithDetailsForTenant(activationsFilterQuery)).Items?.DistinctBy(a => a.SerialKey);
            if (activationsList is not null)
            {
                // Runs the delete only when rows exist for this user.
                if (dbContext.Activations.Include(a => a.Activation).Where(a => a.Activation.UserId == userId).Any())
                {
                    await dbContext.Activations.Include(a => a.Activation).Where(a => a.Activation.UserId == userId).ExecuteDeleteAsync();
                    await dbContext.SaveChangesAsync();
                }

                await dbContext.AddRangeAsync(activationsList);
                await dbContext.SaveChangesAsync();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.Handle(ex);
        }
    }


    /// <summary>
    /// Serves scroller pages of 15 items. Local rows come first, and the server fills in once the
    /// store runs out.
    /// </summary>
    private async ValueTask<IEnumerable<PlaylistDto>> LoadAdvancedItems(BitInfiniteScrollingItemsProviderRequest request)
    {
        if (Playlists is not null)
            return Playlists.Skip(request.Skip).Take(15).ToList();

        isLoading = true;

        try
        {
            try
            {
                await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

                // Takes this user's non-public rows that match the search text in name or serial
                // key name, paged by the scroller's Skip.
                var output = await dbContext.Playlists
                    .Where(x =>
                        x.EVisibility != EVisibility.Public &&
                        x.LocalUserId == userId &&
                        (string.IsNullOrEmpty(SearchText) ||
                        x.Name.ToLower().Contains(SearchText.ToLower()) ||
                        x.SerialKeyName.ToLower().Contains(SearchText.ToLower())
                        )
                    )
                    .Skip(request.Skip)
                    .Take(15)
                    .ToListAsync();

                // Sorting happens after Skip and Take, so names are ordered only within this page.
                output = output.OrderBy(x => x.Name).ToList();

                playlistItems.AddRange(output);

                // Local rows are returned when any exist. With none, the server is asked only when
                // the loaded count is a multiple of 15. For example, after 30 local rows, a
                // request at Skip 30 gets 0 rows and 30 % 15 is 0, so the server is asked; after
                // 22 rows, 22 % 15 is 7, so the empty page ends the list. A cleared list has count
                // 0, so it always goes to the server.
                if (output.Count > 0 || playlistItems?.Count() % 15 != 0)
                {
                    return output;
                }

                // Asks the server for the same page size and offset through OData query options
                // set on the controller before the call.
                var QueryOptions = new ODataQuery
                {
                    Top = 15,
                    Skip = request.Skip
                };

                playListUserController.WithQuery(QueryOptions.ToString());

                var playLists = await playListUserController.GetPlaylistUserByTenantId(AppConstants.TenantId, CurrentCancellationToken);
                var items = playLists.Items;

                if (items != null && items.Any())
                {
                    var list = items.ToList();
                    // Marks each server playlist as Private and owned by this user so the local
                    // query above finds it later. The playlist's addons are replaced by deleting
                    // its old addon rows and adding the new ones.
                    list.ForEach(p =>
                    {
                        p.LocalUserId = userId;
                        p.EVisibility = EVisibility.Private;
                        dbContext.ActivationAddons.Where(a => a.PlaylistId == p.PlaylistId).ExecuteDelete();
                        dbContext.SaveChanges();
                        if (p.ActivationAddons != null && p.ActivationAddons.Any())
                        {
                            dbContext.ActivationAddons.AddRange(p.ActivationAddons);
                        }
                        dbContext.SaveChanges();
                    });
                    // On the first page the user's whole local copy is wiped before inserting, so
                    // a fresh server load replaces it; later pages are appended.
                    if (request.Skip == 0)
                    {
                        await dbContext.Playlists.Where(p => p.LocalUserId == userId).ExecuteDeleteAsync();
                        await dbContext.SaveChangesAsync();
                    }
                    await dbContext.Playlists.AddRangeAsync(list);
                    await dbContext.SaveChangesAsync();
                    playlistItems?.AddRange(list);
                    return list;
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to ExceptionHandler and the method returns an empty page.
                ExceptionHandler.Handle(ex);
            }
        }
        finally
        {
            // Runs even after an error or an empty page, filling in percentages for the items from
            // this request's offset onwards.
            await SetCoursePercentage(request.Skip);
            await PopulatePublishers();
            isLoading = false;
            StateHasChanged();
        }
        return new List<PlaylistDto>();
    }


    /// <summary>
    /// For each item from skip onwards, sets the validation service's playlist and user, then loads
    /// analytics. Other exceptions than cancellation propagate to the caller.
    /// </summary>
    private async Task SetCoursePercentage(int skip)
    {
        try
        {
            foreach (var item in playlistItems.Skip(skip))
            {
                validationService.SetPlaylistGuid(item.PlaylistId);
                validationService.SetUserId(userId);
                // Integer arithmetic: 45 views on a duration of 120 gives 4500 / 120 = 37. Items
                // with a null or zero duration are skipped, so no division by zero occurs and they
                // keep their existing value.
                if (item.TotalPlaylistDuration != null && item.TotalPlaylistDuration != 0)
                {
                    item.CompletionPercent = ((await validationService.LoadAnalytics(sync: sync, isOnline: isOnline))
                        .Views * 100) / (int)item.TotalPlaylistDuration;
                    sync = false;
                }
            }
        }
        catch (OperationCanceledException ex)
        {
            Console.WriteLine(ex.Message);
        }
    }

    private async Task GoToPlaylistAsync(PlaylistDto playlistDto)
    {
        // The carrier's flag blocks a second open while one is in progress; the markup also
        // disables cards while it is set.
        if (carrierService.ClickedOnCourse) return;
        carrierService.ClickedOnCourse = true;
        try
        {
            var (validatesuccess, errorMessage) = await validationService.Validate(userId, playlistDto.PlaylistId, isOnline);
            // Navigates when validation passes and the licence either has no locking type or
            // WithinDevices claims a slot. Otherwise it shows either the validation error or the
            // device-limit message.
            if (validatesuccess && (playlistDto?.SerialKeyEDeviceLockingType == null || await WithinDevices(playlistDto)))
            {
                carrierService.IsPublic = false;
                NavigationManager.NavigateTo($"/playlist/{playlistDto?.PlaylistId}", false, false);
            }
            else
            {
                if (validatesuccess)
                {
                    dialogTitle = "Product registration";
                    dialogDescription = "Switching Device limit reached!";
                }
                else
                {
                    dialogTitle = "Error";
                    dialogDescription = errorMessage;
                }
                isDialogOpen = true;
            }
        }
        finally
        {
            // The flag stays set only when the current URI is this playlist's page; otherwise it
            // is cleared so the user can try again.
            if (!NavigationManager.Uri.Contains($"/playlist/{playlistDto?.PlaylistId}"))
            {
                carrierService.ClickedOnCourse = false;
            }
        }
    }

    private async Task<bool> WithinDevices(PlaylistDto playlist)
    {
        // Locking types 1 and 2 go through slot registration, 0 is always allowed, and any other
        // value is refused.
        switch (playlist?.SerialKeyEDeviceLockingType)
        {
            case 1:
            case 2:
                WithinDevice? activeDevices;

                try
                {
                    deviceDetailsController.WithQuery($"ActivationId={playlist.ActivationId}");
                    activeDevices = await deviceDetailsController.GetDeviceDetailsWithActivation(CurrentCancellationToken);
                }
                catch (Exception ex) when (ex is NotFoundException)
                {
                    activeDevices = new WithinDevice(); // No device details found, create a new one
                }

                // Holds this device's type: on Windows, Laptop or PC depending on IsLaptopAsync;
                // elsewhere, the channel for the platform name.
                var _ = platform == "windows" ? await deviceCoordinator.IsLaptopAsync() ? (int)DeviceType.Laptop : (int)DeviceType.PC : PlatformNames.GetChannel(platform!);

                if (activeDevices?.Device1Key != null)
                {
                    try
                    {
                        // Picks the slot properties numbered 1 to the licence's count. A count of
                        // 3 gives Device[1-3]Key, which matches Device1Key to Device3Key.
                        Regex regex = new Regex($"Device[1-{playlist?.SerialKeyWithinDeviceCount}]Key");

                        var devices = typeof(WithinDevice).GetProperties().Where(p => regex.IsMatch(p.Name));
                        // devicesUsed counts filled slots. freeDevice is the first slot, in
                        // reflection order, that already holds this device's key or is empty.
                        int devicesUsed = devices.Count(p => (string?)p.GetValue(activeDevices) != null);

                        PropertyInfo freeDevice = devices.FirstOrDefault(p => (string?)p.GetValue(activeDevices) == deviceKey || p.GetValue(activeDevices) == null);

                        // Example with a count of 2 and slots holding A and B: device C finds no
                        // slot and is refused, while device B finds its own slot and is allowed.
                        if (devicesUsed <= playlist?.SerialKeyWithinDeviceCount && freeDevice is not null)
                        {
                            // Every in-use flag starts false. Only the chosen slot then gets this
                            // device's key, info and type and is marked in use. For example,
                            // Device2Key leads to Device2Info, Device2Type and IsDevice2InUse.
                            var parameters = new Dictionary<string, object?>()
                            {
                                ["ActivationId"] = activeDevices?.ActivationId,
                                ["UserId"] = activeDevices?.UserId,
                                ["SerialKeyId"] = activeDevices?.SerialKeyId,
                                ["IsDevice1InUse"] = false,
                                ["IsDevice2InUse"] = false,
                                ["IsDevice3InUse"] = false,
                                ["IsDevice4InUse"] = false,
                                ["IsDevice5InUse"] = false
                            };
                            devices = devices.Except(new[] { freeDevice });
                            foreach (var device in devices)
                            {
                                parameters[device.Name.Replace("Key", "InUse").Insert(0, "Is")] = false;
                            }

                            parameters.Add(freeDevice.Name, deviceKey);
                            parameters.Add(freeDevice.Name.Replace("Key", "Info"), deviceInfo);
                            parameters.Add(freeDevice.Name.Replace("Key", "Type"), _);

                            string inUseKey = freeDevice.Name.Replace("Key", "InUse").Insert(0, "Is");
                            parameters[inUseKey] = true;

                            await deviceDetailsController.UpdateDeviceDetails(parameters, CurrentCancellationToken);
                            return true;
                        }
                        else
                        {
                            dialogTitle = "Product registration";
                            dialogDescription = "Switching Device limit reached!";
                            isDialogOpen = true;
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while registering shows a dialog and refuses the open.
                        dialogTitle = "Failed to register";
                        dialogDescription = "Within Device Create Failed please contact to Admministrator!";
                        isDialogOpen = true;
                        return false;
                    }
                }
                else if (activeDevices == null)
                {
                    return false;
                }
                // Without a filled first slot, a new record is created with this device in slot 1,
                // using the playlist's activation, serial key and local user.
                var newDevice = new WithinDevice
                {
                    ActivationId = playlist!.ActivationId,
                    Device1Info = deviceInfo,
                    Device1Key = deviceKey,
                    Device1Type = _,
                    IsDevice1InUse = true,
                    SerialKeyId = playlist.SerialkeyId,
                    UserId = playlist.LocalUserId
                };
                await deviceDetailsController.Create(newDevice, CurrentCancellationToken);
                return true;

            case 0:
                return true;

            default:
                return false;
        }
    }

    protected override ValueTask DisposeAsync(bool disposing)
    {
        // Removes the search callback set in OnInitAsync.
        if (carrierService.Object != null)
        {
            ((Header)carrierService.Object).SearchText = null;
        }
        return base.DisposeAsync(disposing);
    }
}
