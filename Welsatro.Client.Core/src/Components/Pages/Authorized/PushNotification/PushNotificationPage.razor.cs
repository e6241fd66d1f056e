/*
 * Shows the tenant's push notifications in a paged grid and lets the user write a new notification
 * and send it to a chosen playlist. On init it reads the user id, name and email from the
 * authentication claims, builds the grid's item provider, then fills the playlist dropdown from
 * the tenant's playlists. The grid provider fetches the whole notification list on each request
 * and pages it in memory. Sending first stores the notification record, then sends it to the
 * playlist's users, and then resets the dialog state that the add dialog shares.
 */
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Components.Pages.Authorized.PushNotification;

[Route("/pushnotification")]
[Route("{culture?}/pushnotification")]
public partial class PushNotificationPage : AppPageBase
{

    bool _isLoading;

    /// <summary>
    /// Paging starts at 10 rows per page, and the grid passes each page's StartIndex and Count to
    /// the provider.
    /// </summary>
    private BitDataGridPaginationState _pagination = new BitDataGridPaginationState
    {
        ItemsPerPage = 10
    };

    BitDataGrid<PushNotificationsDto> _dataGrid = default!;

    ConfirmMessageBox _confirmMessageBox = default!;

    private string userName = string.Empty;

    private string userEmail = string.Empty;

    [AutoInject]
    private IAuthTokenProvider _tokenProvider = default!;

    /// <summary>
    /// Assigned in PrepareGridDataProvider; the grid invokes it whenever it needs a page of rows.
    /// </summary>
    BitDataGridItemsProvider<PushNotificationsDto>? _pushnotificationprovider = null!;

    PushNotificationsDto? currentpushnotification;

    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    [AutoInject] private PubSubService pubSubService = default!;
    [AutoInject] private ILogger<PushNotificationPage> Logger { get; set; } = default!;

    


    string dialogTitle = "";
    string dialogDescription = "";
    [AutoInject] private IPushNotificationsController pushnotificationController = default!;
    [AutoInject] private IPlaylistUserController playlistUser = default!;
    [AutoInject] private IPlaylistController playlistbytenant = default!;
    [AutoInject] private CarrierService carrierService = default!;

    private int userId = 0;


    bool isDialogOpen = false;

    bool isPushDialogOpen = false;

    [Parameter] public Guid PlaylistId { get; set; }

    public PagedResult<PlaylistDto>? playlistdata;

    private PlaylistDto playlistDto = new();

    protected override async Task OnInitAsync()
    {
        var user = (await AuthenticationStateTask).User;
        // Unauthenticated users leave early, so userId stays 0, the names stay empty, and neither
        // the grid provider nor the dropdown is prepared.
        if (!user.IsAuthenticated()) return;

        var claims = user.Claims.ToList();

        var nameIdClaim = claims.FirstOrDefault(c => c.Type == "nameid");
        // Convert.ToInt32 throws if the nameid claim is not an integer string.
        if (nameIdClaim != null)
            userId = Convert.ToInt32(nameIdClaim.Value);

        var nameClaim = claims.FirstOrDefault(c => c.Type == "unique_name");
        if (nameClaim != null)
            userName = nameClaim.Value;

        var emailClaim = claims.FirstOrDefault(c => c.Type == "email");
        if (emailClaim != null)
            userEmail = emailClaim.Value;


        var token = await AuthTokenProvider.GetAccessToken();

        await using var dbContext = await dbContextFactory.CreateDbContextAsync();

        await PrepareGridDataProvider();

        await Playlistdropdown();

        await base.OnInitAsync();
    }
    private async Task Playlistdropdown()
    {
        playlistdata = await playlistbytenant.GetPlaylistsByTenantId(CurrentCancellationToken);

        // Clearing first lets a repeated call, such as the one from OnPlaylistChanged, rebuild the
        // options without duplicates.
        playlistOptions.Clear();

        for (int i = 0; i < playlistdata.Items.Length; i++)
        {
            // Values are Guid strings, so OnPlaylistChanged and playlistIdString can parse them
            // back with Guid.TryParse.
            var item = new BitDropdownItem<string>
            {
                Text = playlistdata.Items[i].Name,
                Value = playlistdata.Items[i].PlaylistId.ToString()
            };

            playlistOptions.Add(item);
        }

    }
    string? device;
    private async Task PrepareGridDataProvider()
    {
        _pushnotificationprovider = async (req) =>
        {
            _isLoading = true;

            try
            {
                var query = await pushnotificationController.GetPushNotificationsByTenant(CurrentCancellationToken);

                return new()
                {
                    Items = query.Skip(req.StartIndex).Take(req.Count ?? query.Count).ToList(),
                    TotalItemCount = query.Count
                };
            }
            catch (Exception exp)
            {

                ExceptionHandler.Handle(exp);

                // On failure the grid gets an empty page and a total of zero, and the exception is
                // not rethrown.
                return BitDataGridItemsProviderResult.From(new List<PushNotificationsDto>(), 0);
            }
            finally
            {
                _isLoading = false;
                // Running this in finally re-renders the cleared loading flag on both success and
                // failure.
                StateHasChanged();
            }
        };
    }
    BitDialog dialog = default!;
    private PushNotificationsDto newNotification = new();

    private Action? pubSubDispose = null;

    private async Task OnPlaylistChanged(string value)
    {
        // Values that are not Guids are ignored, which leaves PlaylistId unchanged.
        if (Guid.TryParse(value, out var playlistId))
        {
            PlaylistId = playlistId;
            // Runs the whole initialization again, re-reading the claims, rebuilding the provider
            // and reloading the playlist options.
            await OnInitAsync();
        }

    }
    string selectedPlaylistIdString;


    private List<BitDropdownItem<string>> playlistOptions = new();

    

    private void OpenAddDialog()
    {
        isPushDialogOpen = true;
    }

    private void CloseAddDialog()
    {
        isPushDialogOpen = false;
        newNotification.Title = null;
        selectedPlaylistIdString = null;
        // Guid.Empty means no playlist is selected; the page parameter and the draft are cleared
        // together.
        PlaylistId = newNotification.PlaylistId = Guid.Empty;
        newNotification.Message = null;
    }
    private string playlistIdString
    {
        get => newNotification.PlaylistId.ToString();
        set
        {
            // Strings that do not parse leave the previous PlaylistId in place.
            if (Guid.TryParse(value, out var id))
            {
                newNotification.PlaylistId = id;
            }
        }
    }

    private async Task SendNotification()
    {
        SendNotifactionInfo notification = new SendNotifactionInfo();

        notification.PlaylistId = PlaylistId;
        notification.Title = newNotification.Title;
        notification.Message = newNotification.Message;
        

        // Takes the tenant id and insert time from the playlist that matches PlaylistId. If none
        // matches, newNotification keeps its earlier PlaylistId and TenantId.
        for (int i = 0; i < playlistdata.Items.Length; i++)
        {
            if (playlistdata.Items[i].PlaylistId == PlaylistId)
            {
                newNotification.PlaylistId = playlistdata.Items[i].PlaylistId;
                newNotification.TenantId = playlistdata.Items[i].TenantId;
				newNotification.InsertDate = DateTime.UtcNow;
			}
        }
            
        // The record is created before users are notified, so if Create throws, no notification is
        // sent.
        await pushnotificationController.Create(newNotification, CurrentCancellationToken);
        await playlistUser.Notification(notification, CurrentCancellationToken);

        isPushDialogOpen = false;

        // The same reset as CloseAddDialog, so the next dialog opens blank.
        newNotification.Title = null;
        selectedPlaylistIdString = null;
        PlaylistId = newNotification.PlaylistId = Guid.Empty;
        newNotification.Message = null;
        

    }

    private async Task GetTLiveSessionsData()
    {
        _isLoading = true;

        try
        {
            // This only assigns the provider delegate; data is fetched later, when the grid
            // invokes it. ServerConnectionException is ignored, and other exceptions go to
            // ExceptionHandler.
            await PrepareGridDataProvider();

        }
        catch (ServerConnectionException)
        {
            return;
        }
        catch (Exception exp)
        {
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            _isLoading = false;
        }
    }
   

    
}
