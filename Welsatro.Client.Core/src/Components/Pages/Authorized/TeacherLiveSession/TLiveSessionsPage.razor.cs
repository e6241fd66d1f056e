/*
 * Shows a teacher's live sessions in a paged, server-backed grid, with a Start or End button on
 * each row depending on the session's status. On initialization it reads the user's id, name and
 * email from the authentication claims, then builds the grid's items provider. The provider turns
 * each grid request into an OData paging and sorting query for the playlist media controller. The
 * Start and End handlers call the live session controller, update the row's status in memory and
 * rebuild the provider; Start also sends a notification naming the session and the teacher.
 */
using System.Linq.Expressions;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Exceptions;
using System.Security.Claims;


#pragma warning disable IDE0130
#pragma warning disable CA2007
namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherLiveSession;

[Route("/teacher-live-sessions")]
[Route("{culture?}/teacher-live-sessions")]
public partial class TLiveSessionsPage : AppPageBase
{
    /// <summary>
    /// Set and cleared only by the items provider; the loading indicator in the markup reads
    /// `_isLoading` instead.
    /// </summary>
    private bool isLoading;
    protected override string Title => Localizer["MyLiveSessions"];
    protected override string Subtitle => string.Empty;
   
    [AutoInject] private IAuthTokenProvider _tokenProvider = default!;
    [AutoInject] private Microsoft.Extensions.Logging.ILogger<TLiveSessionsPage> Logger { get; set; } = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private PubSubService pubSubService = default!;
    [AutoInject] private ILiveSessionController liveSessionController = default!;
    [AutoInject] private IPlaylistMediaController playlistMedia = default!;
    [AutoInject] private ILiveSessionAttendanceController liveSessionAttendanceController = default!;
    [AutoInject] private IContentUserController contentUserController = default!;
    [AutoInject] private IPlaylistMediaController playlistMediaController = default!;
    [AutoInject] private IPlaylistController playlistController = default!;
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject] private CarrierService carrierService = default!;
    [AutoInject] private IPlaylistUserController playlistUser = default!;

    [Parameter] public Guid PlaylistId { get; set; }
    
    private int userId;
    private string _sessionNameFilter = string.Empty;
    private bool isDialogOpen = false;
    private System.Threading.Timer timer;
    private System.Threading.Timer? _zoomMeetingTimer;
    /// <summary>
    /// One instance is shared by the grid and the paginator, so that paging in either one moves
    /// both; pages hold 10 rows.
    /// </summary>
    private BitDataGridPaginationState _pagination = new BitDataGridPaginationState { ItemsPerPage = 10 };
    private string userName = string.Empty;
    private string userEmail = string.Empty;
    private ActivationDetail activation;
    private string device;
    private bool _isLoading = false;
    private BitDataGrid<TeacherLiveSessionInfo>? _dataGrid;
    private ConfirmMessageBox _confirmMessageBox = default!;
    /// <summary>
    /// Assigned only in `PrepareGridDataProvider`, so it stays unassigned if initialization returns
    /// early for an unauthenticated user.
    /// </summary>
    private BitDataGridItemsProvider<TeacherLiveSessionInfo> _liveSessionsProvider = default!;
    List<PlaylistMediaDto>? livesession = new();
    private TeacherLiveSessionInfo currentLiveSession;
    private string dialogTitle = "";
    private string dialogDescription = "";
    private PlaylistDto playlistDto = new();
    private BitDialog? dialog;
    private Action? pubSubDispose;
    LiveSessionStatusResponse attendance;
    List<LiveSessionStatusResponse> status = new();
    
    public TeacherLiveSessionInfo LiveSession { get; private set; } = default!;
    protected override async Task OnInitAsync()
    {
        // If the user is not authenticated, initialization stops here and skips the claim reads,
        // the device lookup and the provider setup.
        var authState = await AuthenticationStateTask;
        if (!authState!.User.IsAuthenticated())
            return;
        
        var claims = authState.User.Claims.ToList();

        var nameClaim = claims.FirstOrDefault(c => c.Type == "nameid");
        if (nameClaim != null)
        {
            // `Convert.ToInt32` throws on a non-numeric claim value; if the claim is missing,
            // `userId` stays 0.
            userId = Convert.ToInt32(nameClaim.Value);

        }
       
       var userNameC = claims.FirstOrDefault(c => c.Type == "unique_name");
       if (userNameC != null)
       {
           // `userName` appears in the notification text sent when a session starts, so a missing
           // claim leaves the name blank in that message.
           userName = userNameC.Value;
       }

       var emailclaim = claims.FirstOrDefault(c => c.Type == "email");
       if (emailclaim != null)
       {
           userEmail = emailclaim.Value;
       }
      
        // The access token is requested and then discarded.
        _ = await AuthTokenProvider.GetAccessToken();
        var os = await deviceCoordinator.GetPlatformNameAsync();
        device = os;
       
       // Runs before the base initialization, so the provider exists by the time the grid first
       // renders.
       await PrepareGridDataProvider();
        await base.OnInitAsync();
    }

        private async Task PrepareGridDataProvider()
    {
        // Replaces the provider delegate on every call; the grid receives whichever delegate is
        // current through `ItemsProvider` at its next render.
        _liveSessionsProvider = async req =>
        {
            isLoading = true;
            try
            {
                // Maps the grid window to OData. For example, the third page of 10 rows gives
                // StartIndex 20 and Count 10, so Skip=20 and Top=10. A null Count falls back to
                // 10. Only the Id column is sortable, so OrderBy is either empty or "LiveSessionId
                // asc" / "LiveSessionId desc".
                var odQuery = new ODataQuery
                {
                    Top = req.Count ?? 10,
                    Skip = req.StartIndex,
                    OrderBy = string.Join(", ", req.GetSortByProperties().Select(p => $"{p.PropertyName} {(p.Direction == BitDataGridSortDirection.Ascending ? "asc" : "desc")}")),
                };

                // The query string must be set on the controller before the fetch below, because
                // the fetch itself takes only a cancellation token.
                playlistMedia
                    .WithQuery(odQuery.ToString());

                var response = await playlistMedia.GetPlaylistMediaLiveSessions(CurrentCancellationToken);

                // `TotalCount` is cast to int so the paginator can work out the page count.
                return BitDataGridItemsProviderResult.From(
                    items: response.Items,
                    totalCount: (int)response.TotalCount);
            }
            catch (Exception exp)
            {
                ExceptionHandler.Handle(exp);
                // Any failure is handed to the exception handler, and the grid then shows no rows
                // and a total of zero instead of faulting.
                return BitDataGridItemsProviderResult.From<TeacherLiveSessionInfo>([], 0);
            }
            finally
            {
                isLoading = false;
                // Runs on both success and failure, so the loading flag never stays set.
                StateHasChanged();
            }
        };
    }

    /// <summary>
    /// The order matters: the notification is sent only after the start call returns, so if the
    /// start call throws, learners are not notified.
    /// </summary>
    public async Task StartChangeStatus(TeacherLiveSessionInfo liveSession)
    {      
        status = new List<LiveSessionStatusResponse>();
        LiveSessionRequest request = new LiveSessionRequest()
        {
            LiveSessionId = liveSession.LiveSessionId,
            PlaylistId = liveSession.PlaylistId!.Value
        };
        await liveSessionController.StartLiveSession(request, CurrentCancellationToken);
        // Only the in-memory row is updated here, through `EStatus`; the action cell chooses its
        // button from `LogStatus`.
        liveSession.EStatus = (short)ETLiveStatus.Active;
        await PrepareGridDataProvider();
        SendNotifactionInfo sendNotifaction=new SendNotifactionInfo();
        sendNotifaction.PlaylistId = liveSession.PlaylistId.Value;
        sendNotifaction.Title = liveSession.LiveSessionName!;
        // The message has the form "Your live session <name> By <teacher>", using the unique_name
        // claim read during initialization.
        sendNotifaction.Message = "Your live session " + liveSession.LiveSessionName! + " By " + userName;
        await playlistUser.Notification(sendNotifaction, CurrentCancellationToken);
    }

    /// <summary>
    /// Ending needs only the session id. Unlike starting, no notification is sent.
    /// </summary>
    public async Task EndChangeStatus(TeacherLiveSessionInfo liveSession)
    {
        status = new List<LiveSessionStatusResponse>();
        LiveSessionRequest request = new LiveSessionRequest()
        {
            LiveSessionId = liveSession.LiveSessionId,
        };
        await liveSessionController.EndLiveSession(request, CurrentCancellationToken);
        liveSession.EStatus = (short)ETLiveStatus.Processed;
        await PrepareGridDataProvider();
    }

    /// <summary>
    /// Backs the Refresh button. `_isLoading` drives the ellipsis indicator while the provider is
    /// rebuilt.
    /// </summary>
    private async Task GetTLiveSessionsData()
    {
        _isLoading = true;

        try
        {
            await PrepareGridDataProvider();
        }
        catch (ServerConnectionException)
        {
            // A connection failure ends the refresh without calling the exception handler; other
            // errors are passed to it. In both cases the finally block clears the flag.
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

    /// <summary>
    /// Builds the page markup by hand. The integer arguments are render sequence numbers and must
    /// stay unique and stable within each method, so that diffing works. The "b-0v5z1xa74k"
    /// attribute ties the elements to the component's scoped CSS.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, (string)Localizer["MyLiveSessions"])));
        builder.CloseComponent();

        builder.OpenElement(3, "section");
        builder.AddAttribute(4, "b-0v5z1xa74k");
        // The indicator is rendered only while a Refresh is running, not while the grid is
        // fetching a page.
        if (_isLoading)
        {
            builder.OpenComponent<BitEllipsisLoading>(5);
            builder.AddComponentParameter(6, "CustomSize", (int?)32);
            builder.CloseComponent();
        }

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "page-row");
        builder.AddAttribute(9, "b-0v5z1xa74k");
        builder.OpenComponent<BitButton>(10);
        builder.AddComponentParameter(11, "IconName", "Refresh");
        builder.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<bool>(this, GetTLiveSessionsData));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<BitStack>(13);
        builder.AddComponentParameter(14, "Gap", "0");
        builder.AddComponentParameter(15, "FillContent", true);
        builder.AddAttribute(16, "ChildContent", (RenderFragment)BuildGrid);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<ConfirmMessageBox>(17);
        builder.AddComponentReferenceCapture(18, value => _confirmMessageBox = (ConfirmMessageBox)value);
        builder.CloseComponent();

        // The dialog is two-way bound: `IsOpenChanged` writes the dialog's open state back into
        // `isDialogOpen`, and `dialogTitle` and `dialogDescription` supply its text.
        builder.OpenComponent<BitDialog>(19);
        builder.AddComponentParameter(20, "Title", dialogTitle);
        builder.AddComponentParameter(21, "Message", dialogDescription);
        builder.AddComponentParameter(22, "IsOpen", isDialogOpen);
        builder.AddComponentParameter(23, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, value => isDialogOpen = value));
        builder.CloseComponent();
    }

    private void BuildGrid(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid-container");
        builder.AddAttribute(2, "b-0v5z1xa74k");

        builder.OpenComponent<BitDataGrid<TeacherLiveSessionInfo>>(3);
        // The current `_liveSessionsProvider` is passed on each render, so a delegate replaced by
        // `PrepareGridDataProvider` reaches the grid here.
        builder.AddComponentParameter(4, "ItemsProvider", _liveSessionsProvider);
        builder.AddComponentParameter(5, "ResizableColumns", true);
        builder.AddComponentParameter(6, "Pagination", _pagination);
        builder.AddComponentParameter(7, "Class", "categories-grid");
        builder.AddAttribute(8, "ChildContent", (RenderFragment)BuildGridColumns);
        // Keeps a reference to the rendered grid instance in `_dataGrid`.
        builder.AddComponentReferenceCapture(9, value => _dataGrid = (BitDataGrid<TeacherLiveSessionInfo>)value);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPaginator>(10);
        builder.AddComponentParameter(11, "Value", _pagination);
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitDataGridTemplateColumn<TeacherLiveSessionInfo>>(0);
        builder.AddComponentParameter(1, "Title", (string)Localizer["Action"]);
        builder.AddComponentParameter(2, "Align", BitDataGridAlign.Center);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment<TeacherLiveSessionInfo>)BuildActionCell);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPropertyColumn<TeacherLiveSessionInfo, string>>(4);
        builder.AddComponentParameter(5, "Property", (Expression<Func<TeacherLiveSessionInfo, string>>)(c => c.LiveSessionName));
        builder.AddComponentParameter(6, "Title", (string)Localizer["LiveSessionName"]);
        builder.AddComponentParameter(7, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPropertyColumn<TeacherLiveSessionInfo, string>>(8);
        builder.AddComponentParameter(9, "Property", (Expression<Func<TeacherLiveSessionInfo, string>>)(c => c.PlaylistName));
        builder.AddComponentParameter(10, "Title", (string)Localizer["PlaylistName"]);
        builder.AddComponentParameter(11, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPropertyColumn<TeacherLiveSessionInfo, ETLiveStatus?>>(12);
        builder.AddComponentParameter(13, "Property", (Expression<Func<TeacherLiveSessionInfo, ETLiveStatus?>>)(c => c.LogStatus));
        builder.AddComponentParameter(14, "Title", "Status");
        builder.AddComponentParameter(15, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPropertyColumn<TeacherLiveSessionInfo, Guid>>(16);
        // This is the only column marked sortable, which limits the sort properties the provider
        // can put in OrderBy.
        builder.AddComponentParameter(17, "Sortable", (bool?)true);
        builder.AddComponentParameter(18, "Property", (Expression<Func<TeacherLiveSessionInfo, Guid>>)(c => c.LiveSessionId));
        builder.AddComponentParameter(19, "Title", (string)Localizer["Id"]);
        builder.AddComponentParameter(20, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();
    }

    /// <summary>
    /// Chooses the button from `LogStatus`. A null or Processed status shows Start Meeting, and
    /// Active shows End Meeting. Any other status gets no button, so that row has no action.
    /// </summary>
    private RenderFragment BuildActionCell(TeacherLiveSessionInfo liveSession) => builder =>
    {
        if (liveSession.LogStatus is null || liveSession.LogStatus == ETLiveStatus.Processed)
        {
            builder.OpenComponent<BitButton>(0);
            // The lambda captures this row's object, so the click acts on the session shown in
            // that row.
            builder.AddComponentParameter(1, "OnClick", EventCallback.Factory.Create<bool>(this, () => StartChangeStatus(liveSession)));
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(3, "Start Meeting")));
            builder.CloseComponent();
        }
        else if (liveSession.LogStatus == ETLiveStatus.Active)
        {
            builder.OpenComponent<BitButton>(4);
            builder.AddComponentParameter(5, "OnClick", EventCallback.Factory.Create<bool>(this, () => EndChangeStatus(liveSession)));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(7, "End Meeting")));
            builder.CloseComponent();
        }
    };
}
