using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.SerialKeyActivation;

namespace Welsatro.Client.Core.Services;

/// <summary>
/// Decides whether the user may open a course or a content by its activation (expiry, views per
/// content, watch time), and keeps the time spent on contents in the offline store's analytics log.
/// </summary>
public partial class ValidationService
{
    [AutoInject] private readonly IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private readonly SyncService syncService = default!;

    private int userId;
    private Guid playlistId;
    private ActivationDetail? activationDetail;
    private DateTimeOffset? timerStartedAt;

    public Guid? CurrentLogId { get; set; }

    public void SetUserId(int userId) => this.userId = userId;

    public void SetPlaylistGuid(Guid playlistId) => this.playlistId = playlistId;

    public ActivationDetail? GetActivationDetail() => activationDetail;

    public DateTimeOffset GetCurrentTime() => DateTimeOffset.Now;

    /// <summary>
    /// A course opens while the user holds an activation for it that has not expired.
    /// </summary>
    public async Task<(bool, string)> Validate(int userId, Guid playlistId, bool isOnline)
    {
        SetUserId(userId);
        SetPlaylistGuid(playlistId);
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        activationDetail = await dbContext.Activations.Include(a => a.Activation)
            .Where(a => a.PlaylistId == playlistId && (a.Activation == null || a.Activation.UserId == null || a.Activation.UserId == userId))
            .OrderByDescending(a => a.DateOfExpiry)
            .FirstOrDefaultAsync();

        if (activationDetail is null)
            return (false, "This course is not activated on this device.");

        var expiry = activationDetail.DateOfExpiry ?? activationDetail.Activation?.ExpiryDate;
        if (expiry is not null && expiry.Value < GetCurrentTime().DateTime)
            return (false, "Your activation of this course has expired.");

        return (true, "");
    }

    /// <summary>
    /// A content opens within its course's activation, while its views and watch time stay under the activation's limits.
    /// </summary>
    public async Task<(bool allow, string message)> Validate(Content content)
    {
        var (allow, message) = await Validate(userId, playlistId, true);
        if (allow is false)
            return (allow, message);

        var (opens, seconds) = await ContentUsage(content.Guid);
        var duration = (content as PlayContentDto)?.ContentDurationInSeconds;
        if (activationDetail!.ViewsPerContent is > 0 && opens >= activationDetail.ViewsPerContent)
            return (false, "You have used all the views of this content.");

        if (activationDetail.WatchTime is > 0 && duration is > 0
            && seconds >= activationDetail.WatchTime * duration)
            return (false, "You have used all the watch time of this content.");

        return (true, "");
    }

    /// <summary>
    /// The user's opens and seconds spent in the course (the current one when none is named), the synced analytics and the local log together.
    /// </summary>
    public async Task<(int Opens, int Views)> LoadAnalytics(Guid? playlistId = null, bool sync = false, bool isOnline = false)
    {
        if (sync && isOnline && userId != 0)
        {
            await syncService.SyncAnalyticsLogAync(userId);
            await syncService.SaveAnalyticsAsync(userId);
        }

        var id = playlistId ?? this.playlistId;
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        var synced = await dbContext.Analytics.Where(a => a.UserId == userId && a.PlaylistId == id).ToListAsync();
        var local = await dbContext.AnalyticsLogs.Where(l => l.UserId == userId && l.PlaylistId == id && l.IsLocal == true).ToListAsync();
        return (synced.Sum(a => a.Opens ?? 0) + local.Sum(l => l.Opens ?? 0),
                synced.Sum(a => a.TimeSpentInSeconds ?? 0) + local.Sum(l => l.TimeSpentInSeconds ?? 0));
    }

    private async Task<(int Opens, int Seconds)> ContentUsage(Guid contentId)
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        var synced = await dbContext.Analytics.Where(a => a.UserId == userId && a.ContentId == contentId).ToListAsync();
        var local = await dbContext.AnalyticsLogs.Where(l => l.UserId == userId && l.ContentId == contentId && l.IsLocal == true).ToListAsync();
        return (synced.Sum(a => a.Opens ?? 0) + local.Sum(l => l.Opens ?? 0),
                synced.Sum(a => a.TimeSpentInSeconds ?? 0) + local.Sum(l => l.TimeSpentInSeconds ?? 0));
    }

    /// <summary>
    /// Starts a log entry for the opened content; the timer adds the time spent to it.
    /// </summary>
    public async Task LogContentAccess(PlayContentDto content)
    {
        var log = new AnalyticsLog
        {
            Id = Guid.NewGuid(),
            ContentId = content.ContentId,
            PlaylistId = content.PlaylistId,
            UserId = userId,
            Opens = 1,
            TimeSpentInSeconds = 0,
            StartAt = GetCurrentTime(),
            ContentName = content.ContentName,
            IsLocal = true
        };
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        dbContext.AnalyticsLogs.Add(log);
        await dbContext.SaveChangesAsync();
        CurrentLogId = log.Id;
    }

    public void StartTimer() => timerStartedAt = GetCurrentTime();

    public async Task StopTimer()
    {
        if (timerStartedAt is null || CurrentLogId is null)
            return;

        var seconds = (int)(GetCurrentTime() - timerStartedAt.Value).TotalSeconds;
        timerStartedAt = null;
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        var log = await dbContext.AnalyticsLogs.FirstOrDefaultAsync(l => l.Id == CurrentLogId);
        if (log is null)
            return;
        log.TimeSpentInSeconds = (log.TimeSpentInSeconds ?? 0) + seconds;
        log.EndAt = GetCurrentTime();
        await dbContext.SaveChangesAsync();
    }
}
