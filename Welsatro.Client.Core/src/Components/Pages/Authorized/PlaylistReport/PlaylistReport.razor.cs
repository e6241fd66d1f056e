/*
 * Builds a learner's report for one playlist from server calls and a local database.
 * Initialization resolves the current user and fills a playlist dropdown. If no playlist id was
 * given, it picks the first playlist and reruns itself through the change handler. It then
 * refreshes cached seven-day usage only when none is cached and rebuilds the bar chart. It also
 * summarises local analytics by content type, replaces the cached exam attempts and live-session
 * attendance for this user and playlist, and derives the highlights. Every field the markup reads
 * is set in this one pass, so changing the playlist just runs it again.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Welsatro.Shared;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.ExamSpace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Text.Json;
using System.Threading;
using Microsoft.EntityFrameworkCore;
using System.Drawing;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Welsatro.Shared.Enums;
using Microsoft.JSInterop;
using Welsatro.Client.Core.Services;
using System.Threading.Tasks;

namespace Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport;

[Route("/playlist-report")]
public partial class PlaylistReport : AppPageBase
{
    [AutoInject] private NavigationManager NavigationManager = default!;
    [AutoInject] private AuthenticationStateProvider AuthStateProvider = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [Parameter] public Guid PlaylistId { get; set; }
    [AutoInject] private IUserWiseDailyPlaylistUsageController userWiseDailyPlaylistUsageController = default!;
    [AutoInject] private ILiveSessionLogController liveSessionLogController = default!;
    [AutoInject] private IUserExamAttemptController userExamAttemptController = default!;
    [AutoInject] private LazyAssemblyLoader lazyAssemblyLoader = null!;
    /// <summary>
    /// Gates the markup: while true it renders only the dropdown and a loading message. It is
    /// cleared only at the very end of OnInitAsync.
    /// </summary>
    private bool IsLoading = true;
    private bool isLoadingAssemblies = true;
    private DateTime? ExpiryDate;
    private float TotalTimeSpent = 0f;

    private BitChartChartData chartData = new();
    private BitChartLineOptions chartOptions = new();
    private BitChartBarConfig _config = new BitChartBarConfig(responsive: false);
    /// <summary>
    /// Seven (label, minutes) pairs ordered oldest to newest, with a zero for days that have no
    /// usage.
    /// </summary>
    List<(string date, float value)> dailyGroup = new();
    List<ContentSummaryDto> contentSummary = new();
    float totalMarksObtained = 0;
    float totalOutOfMarks = 0;
    string MostWatchedTitle = "";
    string MaxTimeSpentTitle = "";
    int BestScoreInt = 0;
    int MissedSessions = 0;
    string NextLiveSessionDate;
    public List<LiveSession> LiveSessions { get; set; } = new();
    /// <summary>
    /// Built from every locally stored playlist of the current user; each item's Value is the
    /// playlist id as a string.
    /// </summary>
    private List<BitDropdownItem<string>> playlistOptions = new();
    private double averageScore = 0;
    private double bestScore = 0;
    private int attemptedExams = 0;
    private int totalExams = 0;
    private int userId;
    private string PlaylistName;
    private List<UserExamAttemptDto> filteredExamAttempts = new();
    private ClaimsPrincipal user;

    /// <summary>
    /// One row of the attendance table; the markup picks its icon and colour by comparing Status to
    /// the three literal strings.
    /// </summary>
    public class LiveSession
    {
        public string? Session { get; set; }
        public DateTime? Date { get; set; }
        public string? Status { get; set; }  // "Attended", "Missed", "Upcoming"
    }

    BitChart _chart = default!;
    BitChartLineConfig _config1 = new();
    /// <summary>
    /// One row of the content summary table; values are preformatted strings so the markup prints
    /// them directly.
    /// </summary>
    public class ContentSummaryDto
    {
        public string ContentType { get; set; } = "";
        public string TimeSpentFormatted { get; set; } = "";
        public string MostWatchedTitle { get; set; } = "";
        public string CompletionDisplay { get; set; } = "";
        public string MostWatchedDuration { get; set; }
        /// <summary>
        /// Kept as a number in string form and parsed back when ranking rows for the max-time
        /// highlight.
        /// </summary>
        public string TotalSecondsSpent { get; set; }
    }


    /// <summary>
    /// Passed to every controller call on this page.
    /// </summary>
    public CancellationToken CurrentCancellationToken { get; private set; }
    /// <summary>
    /// Two-way bound to the dropdown and set here before any data loads, so the dropdown shows the
    /// playlist being reported.
    /// </summary>
    string selectedPlaylistIdString;

    protected override async Task OnInitAsync()
    {
        // The finally block clears the flag even when loading fails; the exception still
        // propagates and stops initialization.
        try
        {
            if (OperatingSystem.IsBrowser())
            {
                await lazyAssemblyLoader!.LoadAssembliesAsync(new[] { "Newtonsoft.Json.wasm" });
            }
        }
        finally
        {
            isLoadingAssemblies = false;
        }
        

        user = (await AuthenticationStateTask).User;
        userId = user.GetUserId(); // Assumes this returns your current logged-in user's ID

        await using var dbContext = await dbContextFactory.CreateDbContextAsync();

        // Null when the id matches no local playlist; later steps then show a blank name and skip
        // the whole exam section.
        var playlist = await dbContext.Playlists
          .Where(p => p.PlaylistId == PlaylistId)
          .Select(p => new { p.Name, p.ExpiryDate, p.PlaylistId, p.ExamJsonPath }) 
          .FirstOrDefaultAsync();

        var allPlaylists = await dbContext.Playlists
     .Where(p => p.LocalUserId == userId)
     .Select(p => new BitDropdownItem<string>
     {
         Text = p.Name,
         Value = p.PlaylistId.ToString()
     })
     .ToListAsync();

        playlistOptions = allPlaylists;

        // Auto select first playlist
        if (PlaylistId == Guid.Empty && playlistOptions.Any())
        {
            selectedPlaylistIdString = playlistOptions.First().Value;
            if (Guid.TryParse(selectedPlaylistIdString, out Guid parsedId))
            {
                PlaylistId = parsedId;
                await OnPlaylistChanged(selectedPlaylistIdString);
                return;
            }
        }
        else
        {
            selectedPlaylistIdString = PlaylistId.ToString();
        }


        // Requests a render so the dropdown and its options appear while the remaining loads run.
        StateHasChanged(); // emit immediately
        PlaylistName = playlist?.Name;
        ExpiryDate = playlist?.ExpiryDate;


        // 1. Sync all from API
        var today = DateTime.UtcNow.Date;
        // The range today-7 to today spans eight calendar days. The chart further down only keeps
        // today-6 to today, so a usage on day -7 is fetched but never shown or summed.
        var startDate = today.AddDays(-7);

        // 1. If no records exist, call backend
        var anyOfflineUsage = await dbContext.UserWiseDailyPlaylistUsages
                .AnyAsync(u => u.UserId == userId && u.PlaylistId == PlaylistId
                            && u.UsageDate >= startDate && u.UsageDate <= today);

        // The server is called only when the cache has no usage in the window. Once any day is
        // cached, newer server data is not fetched on later visits.
        if (!anyOfflineUsage)
        {
            // The whole usage list is requested and then filtered here by user, playlist and
            // window.
            var usageListResult = await userWiseDailyPlaylistUsageController.UserWisePlaylistUsageList(CurrentCancellationToken);
            var offlineUsages = usageListResult.Items.Where(u =>
            u.UserId == userId &&
            u.PlaylistId == PlaylistId &&
            u.UsageDate >= startDate && u.UsageDate <= today)
             .ToList();


            // Every cached row for this user and playlist is removed, not only rows in the window,
            // so the cache ends up holding just the freshly filtered week.
            dbContext.UserWiseDailyPlaylistUsages.RemoveRange(
                dbContext.UserWiseDailyPlaylistUsages.Where(u => u.UserId == userId && u.PlaylistId == PlaylistId)
            );
            dbContext.UserWiseDailyPlaylistUsages.AddRange(offlineUsages);
            await dbContext.SaveChangesAsync();

        }

        // 2. Use whatever is in offline DB (even if just synced)
        var last7Start = today.AddDays(-7);

        var usages = await dbContext.UserWiseDailyPlaylistUsages
            .Where(u => u.UserId == userId
                && u.PlaylistId == PlaylistId
                && u.UsageDate >= last7Start
                && u.UsageDate <= today)
            .ToListAsync();

        // Watch time is summed per calendar day and divided by 60. For example, 90 s and 150 s on
        // one day give 4 minutes.
        var groupedData = usages
            .GroupBy(u => u.UsageDate.Value.Date)
            .Select(g => new {
                Date = g.Key,
                Minutes = g.Sum(x => x.WatchTime) / 60f
            }).ToList();

        // Dates today-6 through today, sorted ascending, so the chart always has seven bars even
        // on idle days.
        var allDates = Enumerable.Range(0, 7)
            .Select(i => today.AddDays(-i))
            .OrderBy(d => d)
            .ToList();

        dailyGroup = allDates.Select(date => (
            date: date.ToString("dd-MMM"),
            value: groupedData.FirstOrDefault(d => d.Date == date)?.Minutes ?? 0f
        )).ToList();

        // Sum of the seven daily minute values. It is used both for the chart's axis maximum and
        // as the page total.
        TotalTimeSpent = dailyGroup.Sum(d => d.value);

        // 2. Chart max

        var maxTimeSpent = Math.Max(2, (int)Math.Ceiling(TotalTimeSpent + 1));

        // The Y maximum is at least 2 and one above the rounded-up weekly total. A total of 3.4
        // gives ceil(4.4) = 5, and 0 gives 2.
        _config = new BitChartBarConfig(responsive: false)
        {
            Options = new BitChartBarOptions
            {
                Responsive = true,
                MaintainAspectRatio = true,
                Title = new()
                {
                    Display = true,
                    Text = "Minutes Spent (Last 7 Days)"
                },
                Legend = new()
                {
                    Display = true,
                    Position = BitChartPosition.Top
                },
                Scales = new()
                {
                    XAxes = new List<BitChartCartesianAxis>
                    {
                        new BitChartBarCategoryAxis
                        {
                            GridLines = new(){ Display = true },
                            Ticks = new(){ FontColor = "black" }
                        }
                    },
                    YAxes = new List<BitChartCartesianAxis>
                    {
                        new BitChartLinearCartesianAxis
                        {
                            GridLines = new(){ Display = false },
                            Ticks = new BitChartLinearCartesianTicks()
                            {
                                BeginAtZero = true,
                                Max = maxTimeSpent,
                                StepSize = 1,
                                Precision = 0
                            }
                        }
                    }
                }
            }
        };

        // 4. Chart setup
        _config.Data.Labels.AddRange(dailyGroup.Select(d => d.date));
        // Minutes are truncated to whole numbers for the bars, so a 1.9-minute day draws as 1.
        _config.Data.Datasets.Add(new BitChartBarDataset<int>(dailyGroup.Select(d => (int)d.value).ToList(), false)
        {
            Label = "Minutes Spent",
            BarPercentage = 0.7,
            CategoryPercentage = 0.7,
            BorderWidth = 1,
            BackgroundColor = "rgba(0, 168, 255, 0.7)"
        });

        // Every media type is passed, though GetContentSummary groups by type without reading this
        // list.
        contentSummary = await GetContentSummary(PlaylistId,
        Enum.GetValues<EMediaType>().ToList());
        // 4. Exam Performance
        var query = new ODataQuery()
        {
            Skip = 0,
            Top = 50,
            Filter = $"PlayListId eq {PlaylistId}",
        };

        // Restricts the request to this playlist's first 50 attempts; the client filters by playlist
        // once more afterwards.
        userExamAttemptController.WithQuery(query.ToString());
        var examAtptResult = await userExamAttemptController.UserExamAttemptList(CurrentCancellationToken);
        if (playlist != null)
        {
            filteredExamAttempts = examAtptResult.Items
                .Where(e => e.PlayListId is not null && e.PlayListId == playlist.PlaylistId)

                .ToList();


            // Counts attempts whose status value equals 4, while totalExams counts every attempt
            // for the playlist. Together they feed the "x/y attempted" line.
            attemptedExams = filteredExamAttempts.Count(e => e.EAttemptStatus == 4);
            totalExams = filteredExamAttempts.Count();
            List<int> scores = new();
            List<string> examNames = new();
            // These locals shadow the fields of the same name; only averageScore and bestScore
            // carry results out of this block.
            double totalMarksObtained = 0;
            double totalOutOfMarks = 0;
            for (int i = 0; i < filteredExamAttempts.Count; i++)
            {
                var attempt = filteredExamAttempts[i];
                float obtained = attempt.MarksObtained ?? 0;
                float outOf = attempt.OutOfMarks ?? 0;
                // An attempt with no or zero out-of marks scores 0% rather than dividing by zero.
                // For example, 18 out of 24 gives 75.
                double percentage = outOf > 0 ? ((double)obtained / outOf) * 100 : 0;

                scores.Add((int)Math.Round(percentage));
                examNames.Add(attempt.ExamName);

                totalMarksObtained += obtained;
                totalOutOfMarks += outOf;
            }

            // Compute averages
            averageScore = totalOutOfMarks > 0 ? Math.Round((totalMarksObtained / totalOutOfMarks) * 100, 2) : 0;
            // The best score is taken from the rounded per-attempt percentages, so it is always a
            // whole number.
            bestScore = scores.Any() ? scores.Max() : 0;

            // Offline Sync
            var offlineExams = filteredExamAttempts.Select(attempt =>
            {
                double percentage = attempt.OutOfMarks.GetValueOrDefault() > 0
                    ? ((double)attempt.MarksObtained.GetValueOrDefault() / attempt.OutOfMarks.GetValueOrDefault()) * 100
                    : 0;

                // AttemptGuid and PlayListId are dereferenced with .Value, so an attempt missing
                // either throws and stops the sync. The playlist-wide average, best and attempted
                // count are copied onto every row.
                return new OfflineExamPerformance
                {
                    Id = attempt.AttemptGuid!.Value,
                    PlaylistId = attempt.PlayListId!.Value,
                    UserId = Convert.ToInt32(attempt.UserId),
                    ExamName = attempt.ExamName!,
                    Score = (int)Math.Round(percentage),
                    AverageScore = averageScore,
                    BestScore = bestScore,
                    TestAttempted = attemptedExams,
                    AttemptDate = attempt.StartDateTime ?? today,
                };
            }).ToList();

            // Cached attempts for this user and playlist are replaced wholesale, so attempts the
            // server no longer returns disappear locally.
            dbContext.OfflineExamPerformance.RemoveRange(
                    dbContext.OfflineExamPerformance.Where(e => e.UserId == userId && e.PlaylistId == PlaylistId)
                );
            await dbContext.OfflineExamPerformance.AddRangeAsync(offlineExams);
            await dbContext.SaveChangesAsync();

            // Exam chart
            var savedExams = await dbContext.OfflineExamPerformance
            .Where(e => e.UserId == userId && e.PlaylistId == PlaylistId)
            .ToListAsync();

            var examNamesOffline = savedExams.Select(e => e.ExamName).ToList();
            var scoresOffline = savedExams.Select(e => e.Score).ToList();

            _config1 = new BitChartLineConfig
            {
                Options = new BitChartLineOptions
                {
                    Responsive = true,
                    Title = new() { Display = true, Text = "Exam Performance" },
                    Tooltips = new() { Mode = BitChartInteractionMode.Index, Intersect = false },
                    Hover = new() { Mode = BitChartInteractionMode.Nearest, Intersect = true },
                    Scales = new()
                    {
                        XAxes = new List<BitChartCartesianAxis>
                        {
                               new BitChartCategoryAxis
                                {
                                    ScaleLabel = new() { Display = true, LabelString = "Exam Name" },
                                    GridLines = new() { Color = "gray" }
                                }
                        },
                        YAxes = new List<BitChartCartesianAxis>
                        {
                               new BitChartLinearCartesianAxis
                                {
                                    ScaleLabel = new() { Display = true, LabelString = "Score (%)" },
                                    GridLines = new() { Color = "gray" },
                                    Ticks = new() { BeginAtZero = true,SuggestedMax=100 }
                                }
                        }
                    }
                }
            };

            var dataset = new BitChartLineDataset<int>(scoresOffline)
            {
                Label = "Exam Score (%)",
                BackgroundColor = BitChartColorUtil.FromDrawingColor(Color.FromArgb(75, 192, 192)),
                BorderColor = BitChartColorUtil.FromDrawingColor(Color.Blue),
                BorderWidth = 2,
                PointRadius = 3,
                Fill = BitChartFillingMode.Disabled
            };

            _config1.Data.Labels.AddRange(examNamesOffline); // e.g. Exam1, Exam2
            _config1.Data.Datasets.Add(dataset);

        }

        // 5. Live Session Attendance

        liveSessionLogController.WithQuery($"PlaylistId={PlaylistId}");

        // The playlist filter is passed as a query string set just before the call; statuses
        // arrive as the literal strings the markup compares against.
        var sessionDtos = await liveSessionLogController.LiveSessionAttendanceList(CurrentCancellationToken);
        LiveSessions = sessionDtos.Select(dto => new LiveSession
        {
            Session = dto.LiveSessionName,
            Date = dto.Date,
            Status = dto.Status // "Attended", "Missed", or "Upcoming"
        }).ToList();

        // Sync live sessions
        var offlineLive = sessionDtos
       .Where(session => session.Date != null)
       .Select(session => new OfflineLiveSessionAttendance
       {
           Id = Guid.NewGuid(),
           PlaylistId = PlaylistId,
           UserId = userId,
           SessionName = session.LiveSessionName,
           Date = session.Date.Value,
           Status = session.Status
       })
       .ToList();

        // Remove old sessions

        dbContext.OfflineLiveSessionAttendance.RemoveRange(
           dbContext.OfflineLiveSessionAttendance.Where(l => l.UserId == userId && l.PlaylistId == PlaylistId)
        );
        await dbContext.OfflineLiveSessionAttendance.AddRangeAsync(offlineLive);
        await dbContext.SaveChangesAsync();

        // Takes the title of the first row after a descending sort on MostWatchedDuration, or N/A
        // when the summary is empty.
        MostWatchedTitle = contentSummary
    .OrderByDescending(c => int.TryParse(c.MostWatchedDuration, out var watchedSeconds) ? watchedSeconds : 0)
    .FirstOrDefault()?.MostWatchedTitle ?? "N/A";

        // Seconds are compared as numbers, so "900" ranks above "85", and a value that fails to
        // parse counts as 0.
        MaxTimeSpentTitle = contentSummary
            .OrderByDescending(c => int.TryParse(c.TotalSecondsSpent, out var seconds) ? seconds : 0)
            .FirstOrDefault()?.MostWatchedTitle ?? "N/A";

        BestScoreInt = (int)bestScore;
        // Counts only sessions whose Status is exactly "Missed"; the comparison is case-sensitive.
        MissedSessions = LiveSessions.Count(l => l.Status == "Missed");
        // Earliest dated upcoming session formatted as dd-MMM-yyyy, or null when none exists,
        // which leaves the highlight blank.
        NextLiveSessionDate = LiveSessions
        .Where(l => l.Status == "Upcoming" && l.Date.HasValue)
        .OrderBy(l => l.Date)
        .Select(l => l.Date!.Value.ToString("dd-MMM-yyyy"))
        .FirstOrDefault();


        IsLoading = false;
    }


    /// <summary>
    /// Invalid ids are ignored. A valid id reruns the whole initialization, which reuses the cached
    /// data and rewrites the exam and live-session caches.
    /// </summary>
    async Task OnPlaylistChanged(string value)
    {
        if (Guid.TryParse(value, out Guid parsedId))
        {
            PlaylistId = parsedId;

            // Refetch useful data without full reload
            await OnInitAsync();
        }
    }

    /// <summary>
    /// Both charts in the markup bind to _chart, so it holds whichever rendered last, and it is
    /// refreshed only after the first render.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender && _chart is not null)
        {
            await _chart.Update();
        }
    }

    /// <summary>
    /// Builds one summary row per content group from the local analytics table. It relies on user
    /// having been set by OnInitAsync before the call.
    /// </summary>
    public async Task<List<ContentSummaryDto>> GetContentSummary(Guid playlistId, List<EMediaType> selectedContentTypes)
    {

        await using var dbContext = await dbContextFactory.CreateDbContextAsync();

        // Global query filters are bypassed, so rows are restricted only by the playlist and user
        // conditions written here.
        var analyticsQuery = dbContext.Analytics.IgnoreQueryFilters().Where(a =>
            a.PlaylistId == playlistId && a.UserId == user.GetUserId());

        var grouped = await analyticsQuery
            .Select(a => new
            {
                a.ContentId,
                a.ContentName,
                a.TimeSpentInSeconds,
                a.CompletedPercentage,
                a.ContentType
            })
            .ToListAsync();
        // PDF and HTML files merge into one group. Any media type other than live session or video
        // falls into "Unknown". A group exists only when at least one analytics row has that type.
        var grouped2 = grouped.GroupBy(a =>
                a.ContentType == EMediaType.PDFFile || a.ContentType == EMediaType.HTMLFile
                    ? "PDFs/HTML"
                    : a.ContentType == EMediaType.LiveSession
                        ? "Live Sessions"
                        : a.ContentType == EMediaType.Video
                            ? "Pre-recorded Videos"
                            : "Unknown");


        var result = grouped2

            .Select(g =>
            {
                var totalSeconds = g.Sum(x => x.TimeSpentInSeconds ?? 0);

                // Picks the single content row with the most seconds; a null time counts as 0.
                var mostWatched = g.OrderByDescending(x => x.TimeSpentInSeconds ?? 0).FirstOrDefault();

                return new ContentSummaryDto
                {
                    ContentType = g.Key,
                    TimeSpentFormatted = FormatSecondsToHoursMinutes(totalSeconds),
                    MostWatchedTitle = mostWatched?.ContentName ?? "N/A",
                    MostWatchedDuration = (mostWatched?.TimeSpentInSeconds ?? 0).ToString(),
                    CompletionDisplay = g.Key == "Live Sessions"
                        ? $"{g.Count(a => a.CompletedPercentage >= 75)}/{g.Count()}"
                        : $"{Math.Round(g.Average(x => x.CompletedPercentage ?? 0), 0)}%",
                    TotalSecondsSpent = totalSeconds.ToString()
                };
            })
            .ToList();

        return (result ?? new List<ContentSummaryDto>());


    }
    /// <summary>
    /// Hours are not wrapped at 24: 3725 seconds gives "1h 2m" and 90000 gives "25h 0m". Leftover
    /// seconds are dropped.
    /// </summary>
    private string FormatSecondsToHoursMinutes(int seconds)
    {
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        return $"{(int)t.TotalHours}h {t.Minutes}m";
    }

    /// <summary>
    /// A cached exam attempt keyed by the attempt's own Guid, with the playlist-level aggregates
    /// repeated on each row.
    /// </summary>
    public class OfflineExamPerformance
    {
        public Guid Id { get; set; }
        public Guid PlaylistId { get; set; }
        public int UserId { get; set; }
        public string? ExamName { get; set; }
        public int Score { get; set; }
        public double AverageScore { get; set; }
        public double BestScore { get; set; }
        public int TestAttempted { get; set; }
        public DateTime AttemptDate { get; set; }
        public int LocalUserId { get; set; }
    }

    /// <summary>
    /// A cached attendance row. The page assigns Id itself when syncing, so the default Guid
    /// applies only when a row is built without one.
    /// </summary>
    public class OfflineLiveSessionAttendance
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid PlaylistId { get; set; }
        public int UserId { get; set; }
        public string? SessionName { get; set; }
        public DateTime? Date { get; set; }
        public string? Status { get; set; }
        public int LocalUserId { get; set; }
    }
}
