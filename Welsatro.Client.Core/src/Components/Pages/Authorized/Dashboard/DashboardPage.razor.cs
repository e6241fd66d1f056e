/*
 * Builds every figure the dashboard shows for the signed-in user from the offline store. Live
 * sessions and playlists are read locally first. When a table has no rows for this user, they are
 * fetched from the server and cached. Each playlist's analytics are then loaded through
 * validationService to work out completion, the average, the badge and the progress ring offset.
 * Distinct analytics sync dates give the seven-day flame row, the record streak and the current
 * streak. The two static helpers format session dates and countdowns for the markup.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Exceptions;

namespace Welsatro.Client.Core.Components.Pages.Authorized.Dashboard;

public partial class DashboardPage
{
    [AutoInject]
    IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    [AutoInject]
    IPlaylistUserController playListUserController = default!;

    [AutoInject]
    IStorageService storageService = default!;

    [AutoInject]
    CarrierService carrierService = default!;

    [AutoInject]
    ValidationService validationService = default!;

    [AutoInject]
    IBitDeviceCoordinator deviceCoordinator = default!;

    /// <summary>
    /// Raised only while GetLiveSessionsData runs and cleared in its finally block.
    /// </summary>
    private bool _isLoading = false;

    [AutoInject]
    IPlaylistMediaController playlistMediaController = default!;

    int userId;
    List<LiveSessionInfo> liveSessions = [];
    private List<PlaylistDto> playlists = [];


    string? badge;
    private int totalCompletion = 0;
    private int completedCourses;
    private int totalPercent = 0;
    double dashOffset;
    private DayOfWeek? day;

    /// <summary>
    /// Passed to LoadAnalytics and reset to false after each playlist whose analytics are counted.
    /// </summary>
    bool sync = false;
    /// <summary>
    /// Holds seven entries from six days ago through today. A day with no activity holds
    /// DateTime.MinValue, which the markup draws as a grey flame.
    /// </summary>
    DateTime[]? last7DayData;
    int maxStreak;
    int currentStreak;

    int totalCount;
    private string? platform;

    protected override string Title => Localizer[nameof(AppStrings.Dashboard)];

    protected override async Task OnInitAsync()
    {
        platform = await deviceCoordinator.GetPlatformNameAsync();

        var user = await AuthManager!.GetAuthenticationStateAsync();
        userId = user?.User?.GetUserId() ?? default;
        await using var dbContext = await dbContextFactory!.CreateDbContextAsync();
        var localLiveSession = await dbContext.LiveSessionInfos.Where(u => u.LocalUserId == userId).ToListAsync();
        liveSessions = localLiveSession;

        // An empty local table means nothing is cached for this user yet, so the server list is
        // fetched and stored instead.
        if (!liveSessions.Any()) 
        {
            
            await GetLiveSessionsData();
        } else
        {
            // Sessions are filtered by date only when every one has a release date. Otherwise the
            // first two are kept as stored, undated ones included.
            if (liveSessions.All(s => s.ReleaseDate.HasValue))
            {
                // Keeps the two earliest sessions that are still in the future.
                liveSessions = localLiveSession
                    .Where(s => s.ReleaseDate.HasValue && s.ReleaseDate.Value > DateTime.Now)
                    .OrderBy(l => l.ReleaseDate)
                    .Take(2)
                    .ToList();
            }
            else
            {
                liveSessions = liveSessions.Take(2).ToList();
            }

        }
        var localPlaylists = await dbContext.Playlists.Where(p => p.LocalUserId == userId).ToListAsync();
        playlists = localPlaylists;
        if (!playlists.Any())
        {
            await GetPlaylists();
        }

        int courseCount = 0;

        foreach (var playlist in playlists)
        {
            // validationService holds the playlist and user as state, so both must be set before
            // LoadAnalytics reads them.
            validationService.SetPlaylistGuid(playlist.PlaylistId);
            validationService.SetUserId(userId);

            // Playlists with no total duration are left out of both the sum and courseCount, so
            // they do not pull the average down.
            if (playlist.TotalPlaylistDuration is not null && playlist.TotalPlaylistDuration != 0)
            {
                var analytics = await validationService.LoadAnalytics(sync: sync);
                var duration = analytics.Item2;
                if (duration != 0)
                {
                    // Integer percentage of watched time. For example, 1800 watched out of 3600
                    // gives 50. It can exceed 100, and the markup caps it when drawing.
                    playlist.CompletionPercent = (duration * 100) / (int)playlist.TotalPlaylistDuration.Value;
                    totalCompletion += duration;
                }
                totalPercent += playlist.CompletionPercent ?? default;
                courseCount += 1;
                sync = false;
            }
        }
        // Averages the per-course percentages. Integer division truncates, so 50 and 75 average to
        // 62.
        if (courseCount != 0)
            totalPercent = totalPercent / courseCount;

        if (totalPercent >= 100)
            totalPercent = 100;

        // 251.2 is the ring's dash length, which matches 2π times the radius of 40 in the markup.
        // At 75% the offset is 251.2 × 0.25 = 62.8, leaving three quarters of the ring drawn.
        dashOffset = 251.2 * (1 - (totalPercent / 100.0));

        if (totalPercent >= 80)
        {
            completedCourses += 1;
            badge = "Pro Learner";
        }
        else if (totalPercent >= 50)
        {
            badge = "Intermediate";
        }
        else
        {
            badge = "Beginner";
        }

        // Taken before the list is trimmed to the three rows the table shows.
        totalCount = playlists.Count;

        playlists = [.. playlists.Take(3)];
        foreach (var liveSession in liveSessions)
        {
            // Looks up each session's thumbnail from the locally stored playlist with the same
            // PlaylistId. A session with no match gets null.
            liveSession.Thumbnail = (await dbContext.Playlists.Where(p => p.LocalUserId == userId && p.PlaylistId == liveSession.PlaylistId).FirstOrDefaultAsync())?.Thumbnail;
        }

        var result = Enumerable.Range(0, 7)
            .Select(i => DateTime.Today.AddDays(-6 + i))
            .ToList();

        // Matches rows synced within the last seven days by clock time, then reduces each to its
        // calendar date.
        HashSet<DateTime> availableDates = dbContext.Analytics
                                    .Where(a => a.UserId == userId && a.LastSyncDate != null && a.LastSyncDate > DateTime.Now.AddDays(-7))
                                    .Select(a => a.LastSyncDate!.Value.Date).Distinct()
                                    .ToHashSet();

        last7DayData = result
                        .Select(d => availableDates.Contains(d) ? d : DateTime.MinValue)
                        .ToArray();

        var allLocalDates = dbContext.Analytics
                                    .Where(a => a.UserId == userId && a.LastSyncDate != null)
                                    .Select(a => a.LastSyncDate!.Value.Date).Distinct();

        // Every distinct learning day in ascending order, which both streak scans need.
        var allLearningDays = allLocalDates.OrderBy(d => d).ToList();

        maxStreak = 0;
        int tempMaxStreak = allLearningDays.Count > 0 ? 1 : 0;

        // Counts runs of consecutive days. For 1, 2, 3, 5 the run reaches 3, resets at 5, and the
        // final Math.Max gives 3.
        for (int i = 1; i < allLearningDays.Count; i++)
        {
            if (allLearningDays[i] == allLearningDays[i - 1].AddDays(1))
            {
                tempMaxStreak++;
            }
            else
            {
                maxStreak = Math.Max(maxStreak, tempMaxStreak);
                tempMaxStreak = 1;
            }
        }
        maxStreak = Math.Max(maxStreak, tempMaxStreak);
        // Reversed to descending order, so the current-streak scan walks backward in time from the
        // latest active day.
        allLearningDays.Reverse();
        currentStreak = 0;

        // The most recent active day within the seven-day window. If there is none, currentStreak
        // stays 0.
        var lastAvailableDate = last7DayData.Where(d => d != DateTime.MinValue).Select(d => (DateTime?)d).LastOrDefault();

        if (lastAvailableDate != null)
        {
            currentStreak = 1;
            // Starts comparing right after that day. For the descending days 10, 9, 8, 5, the scan
            // counts 10, 9 and 8, then stops at 5 because 8 is not 6 plus one, giving a streak of
            // 3.
            var index = allLearningDays.IndexOf(lastAvailableDate!.Value) + 1;

            for (int i = index; i < allLearningDays.Count; i++)
            {
                if (allLearningDays[i - 1] != allLearningDays[i].AddDays(1))
                    break;
                currentStreak += 1;
            }
        }

        await base.OnInitAsync();
    }


    private async Task GetPlaylists()
    {
        // Asks the server for at most 50 playlists.
        playListUserController.WithQuery(
               new ODataQuery()
               {
                   Top = 50,
                   Skip = 0,

               }.ToString());

        var playlistResult = await playListUserController.GetPlaylistUserByTenantId(AppConstants.TenantId, CurrentCancellationToken);

        playlists.AddRange(playlistResult.Items);

        if (playlists.Any())
        {
            foreach (var playlist in playlists)
            {
                // Tags each fetched playlist with the local user and tenant so the local query in
                // OnInitAsync finds it on the next load.
                playlist.LocalUserId = userId;
                playlist.EVisibility = Shared.Enums.EVisibility.Draft;
                playlist.TenantId = AppConstants.TenantId;
            }
            await using var dbContext = await dbContextFactory.CreateDbContextAsync();
            await dbContext.Playlists.AddRangeAsync(playlists);
            await dbContext.SaveChangesAsync();

        }

    }
    private async Task GetLiveSessionsData()
    {
        _isLoading = true;

        #region GetLiveSessionInvitations

        try
        {
            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            var filter = new TenantDto()
            {
                TennatId = AppConstants.TenantId
            };

            var liveSessionResult = await playlistMediaController.PlaylistUserLiveSessionListByTennat(filter);

            liveSessions.AddRange(liveSessionResult.Items);

            if (liveSessions is not null && liveSessions.Count > 0)
            {
                // Clears this user's cached live session rows before the fresh list is inserted.
                await dbContext.LiveSessionInfos.Where(l => l.LocalUserId == userId).ExecuteDeleteAsync();
                await dbContext.SaveChangesAsync();
                // Sets LocalUserId before insertion, which the user filter in OnInitAsync relies
                // on.
                liveSessions.ForEach(ls => ls.LocalUserId = userId);
                await dbContext.LiveSessionInfos.AddRangeAsync(liveSessions);

                await dbContext.SaveChangesAsync();
                // Keeps the two earliest upcoming sessions, as the local path does when every
                // session has a date.
                liveSessions = [.. liveSessions.Where(s => s.ReleaseDate.HasValue && s.ReleaseDate.Value > DateTime.Now).OrderBy(l => l.ReleaseDate).Take(2)];

            }
        }
        catch (ServerConnectionException)
        {
        }
        catch (Exception exp)
        {
            // Any failure other than a server connection error goes to the shared handler. A
            // connection failure is caught without further action.
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            _isLoading = false;
        }
        #endregion
    }

    public static string? FormatWithOrdinal(DateTimeOffset? dto)
    {
        if (!dto.HasValue) { return ""; }
        int day = dto!.Value.Day;
        // Days ending in 1, 2 or 3 take st, nd or rd, except 11, 12 and 13, which take th. So 22
        // gives nd and 12 gives th.
        string suffix = (day % 10 == 1 && day != 11) ? "st"
          : (day % 10 == 2 && day != 12) ? "nd"
          : (day % 10 == 3 && day != 13) ? "rd"
          : "th";

        // The day is padded to two digits, so the 3rd prints as 03rd, followed by month name, year
        // and 12-hour time.
        return $"{day:00}{suffix} {dto:MMMM}, {dto:yyyy}; {dto:h:mmtt}";
    }


    public static string? RemainingTime(DateTimeOffset? dto)
    {
        if (!dto.HasValue) { return ""; }
        // Whole seconds until the session starts, measured against the local clock.
        int? remainingTime = (int?)(dto - DateTimeOffset.Now)?.TotalSeconds;
        // A session that has started or passed yields an empty string, so nothing is shown.
        if (remainingTime > 0)
        {
            return Utility.FormatTime(remainingTime);
        }
        else { return ""; }
    }
    protected override ValueTask DisposeAsync(bool disposing)
    {
        return base.DisposeAsync(disposing);
    }
}
