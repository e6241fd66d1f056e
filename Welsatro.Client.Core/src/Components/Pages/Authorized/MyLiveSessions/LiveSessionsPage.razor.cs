/*
 * Lists the signed-in learner's live sessions from a per-user SQLite cache and lets the learner
 * join one. The cache is filled from the server only when it holds none of this user's rows, or
 * when the Refresh button is pressed. Joining asks the server for the session's status. For a
 * started session that passes the screen and environment checks, the meeting parameters are
 * published on the pub/sub bus. MEETING_STARTED records attendance and starts two timers: a
 * 30-second timer that refreshes attendance and repeats the checks, and a 5-second timer that
 * toggles the screen-blocker overlay. MEETING_CLOSED clears the flags and disposes both timers.
 * OnInitAsync has to run first, because the join path, the event handlers and the checks all read
 * the userId, device and activation state it prepares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Claims;
using System.Threading.Tasks;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Exceptions;

namespace Welsatro.Client.Core.Components.Pages.Authorized.MyLiveSessions
{
    [Route("/my-live-sessions")]
    [Route("{culture?}/my-live-sessions")]
    public partial class LiveSessionsPage : AppPageBase
    {

        #region Variables
        private System.Threading.Timer? timer;
        string _sessionNameFilter = string.Empty;
        BitDataGrid<LiveSessionInfo> _dataGrid = default!;
        ConfirmMessageBox _confirmMessageBox = default!;
        BitDataGridPaginationState _pagination = new() { ItemsPerPage = 10 };
        private List<LiveSessionInfo> liveSessions = new List<LiveSessionInfo>();
        bool _isLoading;
        /// <summary>
        /// Assigned in PrepareGridDataProvider during init; the grid calls it each time it needs
        /// rows, including after RefreshDataAsync.
        /// </summary>
        BitDataGridItemsProvider<LiveSessionInfo> _liveSessionsProvider = default!;

        [AutoInject]
        private IAuthTokenProvider _tokenProvider = default!;
        [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = null!;
        [AutoInject] private PubSubService pubSubService = default!;
        [AutoInject] private ILiveSessionController liveSessionController = default!;
        [AutoInject] private ILiveSessionAttendanceController liveSessionAttendanceController = default!;
        [AutoInject] private IContentUserController contentUserController = default!;
        [AutoInject] private ILogger<LiveSessionsPage> Logger { get; set; } = default!;
        [AutoInject] private IPlaylistMediaController playlistMediaController = default!;
        [AutoInject] IPlaylistController playlistController = default!;

        private string userName = string.Empty;
        private string userEmail = string.Empty;
        /// <summary>
        /// Filled from claims in OnInitAsync and left at 0 when the nameid claim is missing;
        /// UpdateState skips every environment check while it is 0.
        /// </summary>
        private int userId;
        private bool isDialogOpen;
        private string dialogTitle = "";
        private string dialogDescription = "";
        /// <summary>
        /// Unsubscribe action returned for MEETING_STARTED, invoked in DisposeAsync.
        /// </summary>
        private Action? pubSubDispose;
        /// <summary>
        /// Unsubscribe action returned for MEETING_CLOSED: invoked in DisposeAsync when no meeting is
        /// open, else by the handler itself once the meeting closes after the page is gone.
        /// </summary>
        private Action? meetingClosedDispose;
        private bool isDisposed;

        [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;
        [AutoInject] private CarrierService carrierService = default!;

        // Screen protection dialog
        private BitDialog _screenProtectionDialog = default!;
        private bool isScreenProtectionDialogOpen = false;
        private string screenProtectionDialogTitle = "Screen Protection";
        private string screenProtectionDialogMessage = "Second screen detected. Please disconnect additional screens to continue.";

        // Screen check timer
        private System.Threading.Timer? _screenCheckTimer;
        /// <summary>
        /// Drives the "active" class of the screen-blocker overlay; set and cleared by
        /// CheckForMultipleScreens and cleared by MEETING_CLOSED.
        /// </summary>
        private bool isScreenBlocked = false;
        private string screenBlockerMessage = "Multiple screens detected. Please disconnect additional screens to continue.";
        private LiveSessionInfo? pendingLiveSession;
        /// <summary>
        /// True from MEETING_STARTED until MEETING_CLOSED; while it is false,
        /// CheckForMultipleScreens returns at once, so ticks of the 5-second timer cost nothing.
        /// </summary>
        private bool isSessionActive; // track whether session is active

        // Zoom meeting timer for attendance updates
        private System.Threading.Timer? _zoomMeetingTimer;
        #endregion

        #region Properties
        protected override string Title => Localizer["MyLiveSessions"];

        protected override string Subtitle => string.Empty;
        [Parameter]
        public Guid PlaylistId { get; set; }

        private string LiveSessionNameFilter
        {
            get => _sessionNameFilter;
            // Bound to the search box in the name column; the provider reads _sessionNameFilter on
            // each call, so storing the value and asking the grid to reload is enough to apply it.
            set
            {
                _sessionNameFilter = value;
                RefreshData();
            }
        }

        /// <summary>
        /// Gets the live session to which the user asked to join.
        /// </summary>
        public LiveSessionInfo LiveSession { get; private set; } = default!;

        /// <summary>
        /// Holds the playlist fetched from the server when MEETING_STARTED finds none cached for
        /// this user.
        /// </summary>
        private PlaylistDto playlistDto = new PlaylistDto();
        #endregion

        #region Methods
        /// <summary>
        /// Does nothing for an unauthenticated user, so in that case no grid provider or event
        /// subscription is set up.
        /// </summary>
        protected override async Task OnInitAsync()
        {

            var authState = await AuthenticationStateTask;
            if (authState.User.IsAuthenticated())
            {
                var claims = authState.User.Claims.ToList();
                // Claims are matched by their short JWT names (nameid, unique_name, email);
                // Convert.ToInt32 throws on a nameid that is not numeric.
                var userIdClaim = claims.FirstOrDefault(c => c.Type == "nameid");
                if (userIdClaim != null)
                {
                    userId = Convert.ToInt32(userIdClaim.Value);
                }

                var userNameClaim = claims.FirstOrDefault(c => c.Type == "unique_name");
                if (userNameClaim != null)
                {
                    userName = userNameClaim.Value;
                }
                var userEmailClaim = claims.FirstOrDefault(c => c.Type == "email");
                if (userEmailClaim != null)
                {
                    userEmail = userEmailClaim.Value;
                }

                await AuthTokenProvider.GetAccessToken();
                var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);


                // Kept for the Windows-only checks, which compare it with "windows".
                device = await deviceCoordinator.GetPlatformNameAsync();
                // Counts only this user's cached rows; with at least one row the server is not
                // asked, and the list stays as cached until GetLiveSessionsData runs again.
                var users = await dbContext.LiveSessionInfos.CountAsync(u => u.LocalUserId == userId);
                if (users == 0)
                {
                    await GetLiveSessionsData();
                }
                PrepareGridDataProvider();

                // Subscribe to meeting started and closed events
                pubSubDispose = pubSubService.Subscribe("MEETING_STARTED", async (_) =>
                {
                    try
                    {
                        isSessionActive = true;
                        var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
                        // NavigateToLiveSession sets PlaylistId from LiveSession.PlaylistId, so
                        // this lookup and the server fetch below use the same id.
                        var playlist = await dbContext.Playlists.FirstOrDefaultAsync(p => p.PlaylistId == LiveSession.PlaylistId && p.LocalUserId == userId);
                        if (playlist == null)
                        {
                            playlistController.AddQueryString("playlistId", PlaylistId);
                            playlistDto = await playlistController.PlaylistByPlaylistId(CurrentCancellationToken);
                            if (playlistDto != null)
                            {
                                playlistDto.LocalUserId = userId;
                                // The fetched playlist is cached as Active for this user, and its
                                // activation is loaded, before the attendance request reads its
                                // tenant and serial key.
                                playlistDto.EVisibility = Shared.Enums.EVisibility.Active;
                                dbContext.Playlists.Add(playlistDto);
                                await dbContext.SaveChangesAsync();
                                await GetActivationDetails(PlaylistId);
                                playlist = playlistDto;
                            }
                        }
                        LivesessionAttendanceRequest livesessionAttendanceRequest = new LivesessionAttendanceRequest()
                        {
                            LiveSessionId = LiveSession.LiveSessionId,
                            ActivationId = playlist.ActivationId,
                            PlaylistId = playlist.PlaylistId,
                            TenantId = playlist.TenantId,
                            PlaylistName = playlist.Name,
                            LiveSessionName = LiveSession.LiveSessionName,
                            SerialKey = playlist.SerialKeyName,
                            TenantName = playlist.TenantName,
                            LivesessionlogId = attendance.livesessionlogId
                        };

                        // The returned LiveSessionAttendanceId becomes the state of the attendance
                        // timer below.
                        var result = await liveSessionAttendanceController.InsertLiveSessionAttendance(livesessionAttendanceRequest);

                        // Start new zoom timer
                        _zoomMeetingTimer = new System.Threading.Timer(UpdateState, result.LiveSessionAttendanceId, 0, 30000);

                        // Start screen check timer when session begins
                        _screenCheckTimer = new System.Threading.Timer(async _ =>
                        {
                            await Task.Run(() => CheckForMultipleScreens(_));
                        }, null, 0, 5000);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex, "Error recording live session attendance");
                    }
                });

                // Resetting both flags hides the overlay and makes any remaining screen check tick
                // return at once; disposing both timers stops the attendance updates.
                meetingClosedDispose = pubSubService.Subscribe("MEETING_CLOSED", async (_) =>
                {
                    isSessionActive = false;
                    isScreenBlocked = false;
                    _zoomMeetingTimer?.Dispose();
                    _screenCheckTimer?.Dispose();
                    if (isDisposed) meetingClosedDispose?.Invoke();
                    else StateHasChanged();
                });

                // A session stored in the carrier service is joined as soon as the page is ready;
                // the call is not awaited.
                if (carrierService.LiveSessionInfo != null)
                {
                    NavigateToLiveSession(carrierService.LiveSessionInfo);
                }
                await base.OnInitAsync();
            }
        }

        /// <summary>
        /// Replaces this user's cached live sessions with the server's list for the configured
        /// tenant and stamps every row with userId. An empty server list leaves the cache as it
        /// was. ExecuteDeleteAsync is filtered on userId, so other local users' rows stay.
        /// </summary>
        private async Task GetLiveSessionsData()
        {
            _isLoading = true;
            try
            {
                var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
                liveSessions.Clear();
                var tenantDto = new TenantDto()
                {
                    TennatId = Shared.AppConstants.TenantId
                };
                var lsessions = await playlistMediaController.PlaylistUserLiveSessionListByTennat(tenantDto);
                liveSessions.AddRange(lsessions.Items);
                if (liveSessions?.Count > 0)
                {
                    await dbContext.LiveSessionInfos.Where(l => l.LocalUserId == userId).ExecuteDeleteAsync();
                    await dbContext.SaveChangesAsync();
                    // Stamping has to happen before insertion, because the grid provider filters
                    // on LocalUserId.
                    liveSessions.ForEach(ls => ls.LocalUserId = userId);
                    await dbContext.LiveSessionInfos.AddRangeAsync(liveSessions);
                    await dbContext.SaveChangesAsync();
                }
            }
            catch (ServerConnectionException)
            {

            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            finally
            {
                _isLoading = false;
            }
        }

        private void PrepareGridDataProvider()
        {
            // Each call opens a fresh context. It selects this user's rows, narrows them to names
            // containing the filter text when one is set, and returns the requested page with the total count. Any
            // error yields an empty result. The finally block clears the loading flag and
            // re-renders.
            _liveSessionsProvider = async req =>
            {
                _isLoading = true;
                try
                {
                    await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
                    var query = dbContext.LiveSessionInfos.Where(l => l.LocalUserId == userId);
                    if (!string.IsNullOrEmpty(_sessionNameFilter))
                    {
                        query = query.Where(c => c.LiveSessionName.Contains(_sessionNameFilter));
                    }
                    var totalCount = await query.CountAsync();
                    var items = await query.Skip(req.StartIndex).Take(req.Count ?? totalCount).ToArrayAsync();
                    return BitDataGridItemsProviderResult.From(items, totalCount);
                }
                catch
                {
                    return BitDataGridItemsProviderResult.From(new List<LiveSessionInfo>(), 0);
                }
                finally
                {
                    _isLoading = false;
                    StateHasChanged();
                }
            };
        }

        /// <summary> Reloads the data, by calling its get-data method. </summary>
        private async Task RefreshData()
        {
            await _dataGrid.RefreshDataAsync();
        }

        /// <summary>
        /// Acts on the server's statusId. A value of 0, with a non-null statusName, means the
        /// session is running and can be joined. A value of 1 means it has ended, and anything else
        /// is treated as not started. Being async void, it reports every exception as a browser
        /// alert rather than to the caller.
        /// </summary>
        private async void NavigateToLiveSession(LiveSessionInfo liveSession)
        {
            try
            {
                // Stash selected live session
                pendingLiveSession = liveSession;
                LiveSession = liveSession;
                // Throws when the session has no playlist id; the catch below turns that into an
                // alert.
                PlaylistId = liveSession.PlaylistId!.Value;

                var liveSessionStatusRequest = new LiveSessionRequest()
                {
                    LiveSessionId
                     = liveSession.LiveSessionId
                };

                var status = await liveSessionController.LiveSessionStatus(liveSessionStatusRequest);

                // Example: statusId 0 with a null statusName falls through to the final branch and
                // shows the "not started" alert.
                if (status != null && status.statusId == 0 && status.statusName != null)
                {
                    if (activation == null)
                    {
                        await GetActivationDetails(PlaylistId);
                    }

                    // The carrier service keeps the first second-screen allowance it receives;
                    // later joins do not overwrite it unless it is still null.
                    if (carrierService.IsAllowedSecondScreen == null)
                    {
                        carrierService.IsAllowedSecondScreen = activation?.AllowedSecondScreen;
                    }

                    // SCREEN PROTECTION CHECK
                    bool multipleScreensDetected = await CheckMultipleScreensAsync();
                    if (multipleScreensDetected)
                    {
                        // Show dialog instead of blocking the session/meeting
                        ShowScreenProtectionDialog("Second screen detected. Please disconnect additional screens to continue.");
                    }
                    else
                    {
                        // Initial status check
                        attendance = await liveSessionController.LiveSessionStatus(liveSessionStatusRequest);
                        // Get Zoom meeting params
                        var liveSessionParams = await liveSessionController.Get(liveSession.LiveSessionId, CurrentCancellationToken);
                        // Parameter1 is sent as the meeting number and Parameter2 as its password.
                        if (liveSessionParams != null)
                            pubSubService.Publish("SHOW_ZOOM_MEETING_VIEWER", new ZoomMeetingRequest()
                            {
                                MeetingEmail = userEmail,
                                MeetingName = userName,
                                MeetingNumber = liveSessionParams.Parameter1,
                                MeetingPassword = liveSessionParams.Parameter2
                            });

                        // Cleared only on this path, so a later visit to the page no longer
                        // rejoins the session automatically.
                        carrierService.LiveSessionInfo = null;
                    }
                }
                else if (status?.statusId == 1)
                {
                    // Shown through a JS interop call to the browser's alert.
                    await JSRuntime.InvokeVoidAsync("alert", ("This Live session is already ended!"));
                }
                else
                {
                    await JSRuntime.InvokeVoidAsync("alert", ("This Live session is Not started yet!"));
                }
            }
            catch (Exception ex)
            {
                await JSRuntime.InvokeVoidAsync("alert", (ex.Message ?? ""));
            }

        }

        /// <summary>
        /// Runs on a timer thread every 30 s. It first refreshes the attendance record named by the
        /// Guid state. Then, for a known user, it checks in order: a second screen, a virtualized
        /// environment, and on Windows a remote desktop, a VM and multiple screens. The first hit
        /// shows the blocking dialog and requests CLOSE_WINDOW. All exceptions are discarded.
        /// </summary>
        private async void UpdateState(object? state)
        {
            try
            {
                if (state is Guid)
                {
                    var id = (Guid)state;

                    var activityLogUpdateRequest = new UpdateLiveSessionAttendanceRequest()
                    {
                        LiveSessionAttendanceId = id,
                    };
                    await liveSessionAttendanceController.UpdateLiveSessionAttendance(activityLogUpdateRequest);
                    if (userId != 0)
                    {
                        int screens = 0;
                        // The screens are counted only when the activation explicitly forbids a
                        // second screen; a null activation or allowance leaves screens at 0.
                        // Example: allowance false with 2 screens gives "Dual screen detected!".
                        if (activation?.AllowedSecondScreen == false)
                        {
                            screens = await deviceCoordinator.GetScreenCountAsync();
                        }
                        if (screens > 1)
                        {
                            ShowDlg("Dual screen detected!");
                        }
                        else if (await deviceCoordinator.IsVirtualizedEnvironmentAsync())
                        {
                            ShowDlg("VM/Sandbox detected!");
                        }
                        else
                        {
                            if (device == "windows")
                            {
                                if (deviceCoordinator.IsRemoteDesktop())
                                {
                                    ShowDlg("Remote Desktop detected!");
                                }
                                else if (deviceCoordinator.IsRunningInVirtualMachineAsync())
                                {
                                    ShowDlg("VM/Sandbox detected!");
                                }
                                else if (deviceCoordinator.HasMultipleScreensAsync())
                                {
                                    ShowDlg("Dual screen detected!");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void ShowDlg(string msg)
        {
            // The dialog is built once and reused, so it keeps the message of the first detection
            // on later calls.
            if (dialog == null)
            {
                dialog = new()
                {
                    Title = "Error",
                    Message = msg,
                    IsAlert = true,
                    IsBlocking = true,
                    OnOk = EventCallback.Factory.Create<MouseEventArgs>(this, e =>
                    {
                        // Pressing OK leaves the page for /my-courses.
                        NavigationManager.NavigateTo("/my-courses", false);
                    }),
                };
            }
            dialog.Show();
            // Published on every call, even when the dialog already exists.
            pubSubService.Publish("CLOSE_WINDOW");
        }

        private BitDialog? dialog;
        /// <summary>
        /// The status response from the join path; MEETING_STARTED reads its livesessionlogId.
        /// </summary>
        private LiveSessionStatusResponse? attendance;

        // Activation and platform
        private ActivationDetail? activation = null;
        /// <summary>
        /// Set once in OnInitAsync from the device coordinator.
        /// </summary>
        private string? device = null;

        /// <summary>
        /// Get the activation details based on the given playlist id 
        /// </summary>
        private async Task GetActivationDetails(Guid? playlistId)
        {
            // Looks first for this user's activation of the playlist, with its Activation and
            // SerialkeyPlaylist loaded. Failing that, it takes the first activation whose serial
            // key matches the serial key linked to the playlist. When neither matches, activation
            // stays null.
            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
            activation = await dbContext.Activations
                                  .Include(a => a.Activation)
                                  .Include(a => a.SerialkeyPlaylist)
                                  .FirstOrDefaultAsync(a => a.PlaylistId == playlistId && a.Activation.UserId == userId);
            if (activation == null)
            {
                var containerSerialKey = dbContext.SerialkeyPlaylists.FirstOrDefault(a => a.PlaylistId == playlistId)?.SerialKey;
                activation = dbContext.Activations.FirstOrDefault(a => a.SerialKey == containerSerialKey);
            }
        }

        protected override async ValueTask DisposeAsync(bool disposing)
        {
            // Removes the MEETING_STARTED subscription and stops the screen check timer; the
            // attendance timer is stopped only by MEETING_CLOSED, whose subscription stays while a meeting is open.
            isDisposed = true;
            pubSubDispose?.Invoke();
            if (!isSessionActive) meetingClosedDispose?.Invoke();
            // Dispose screen check timer
            _screenCheckTimer?.Dispose();
            await base.DisposeAsync(disposing);
        }

        /// <summary>
        /// Check multiple monitors
        /// </summary>
        private async Task<bool> CheckMultipleScreensAsync()
        {
            // Returns true when joining should be blocked. That is the case when there is more
            // than one screen and a second screen is not allowed, and a null allowance counts as
            // not allowed here. It is also the case on Windows for a remote desktop, VM or
            // multiple-screen report, and for any virtualized environment. Example: with the
            // allowance true and 2 screens, the count test is skipped, but on Windows
            // HasMultipleScreensAsync can still block.
            try
            {
                var screens = await deviceCoordinator.GetScreenCountAsync();
                if (activation == null)
                {
                    await GetActivationDetails(PlaylistId);
                }
                if (activation?.AllowedSecondScreen == null || activation?.AllowedSecondScreen == false)
                {
                    if (screens > 1)
                    {
                        return true;
                    }
                }

                // Additional OS-specific checks
                if (device == "windows")
                {
                    if (deviceCoordinator.IsRemoteDesktop() ||
                    deviceCoordinator.IsRunningInVirtualMachineAsync() ||
                    deviceCoordinator.HasMultipleScreensAsync())
                    {
                        return true;
                    }
                }
                return await deviceCoordinator.IsVirtualizedEnvironmentAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error checking for multiple screens");
                // A failed check is logged and lets the learner proceed.
                return false; // Default to allowing if check fails
            }
        }

        /// <summary>
        /// Checks whether multiple screens are connected
        /// </summary>
        private async Task CheckForMultipleScreens(object? state)
        {
            // Only check when a session is active
            if (!isSessionActive) return;

            // isScreenBlocked is flipped only when the result differs from its current value, so
            // the page re-renders once per change rather than every 5 seconds. InvokeAsync moves
            // the re-render from the timer thread onto the renderer.
            try
            {
                bool multipleScreensDetected = await CheckMultipleScreensAsync();

                if (multipleScreensDetected && !isScreenBlocked)
                {
                    isScreenBlocked = true;
                    await InvokeAsync(StateHasChanged);
                }
                else if (!multipleScreensDetected && isScreenBlocked)
                {
                    isScreenBlocked = false;
                    await InvokeAsync(StateHasChanged);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error in screen check timer");
            }
        }

        private void ShowScreenProtectionDialog(string message)
        {
            // Used only by the join path; the message replaces the default text set on the field.
            screenProtectionDialogMessage = message;
            isScreenProtectionDialogOpen = true;
            StateHasChanged();
        }

        private void HandleScreenProtectionDialogOk(MouseEventArgs args)
        {
            // Closing the dialog does not retry the join; the learner has to press the join button
            // again.
            isScreenProtectionDialogOpen = false;
            StateHasChanged();
        }
        #endregion
    }
}
