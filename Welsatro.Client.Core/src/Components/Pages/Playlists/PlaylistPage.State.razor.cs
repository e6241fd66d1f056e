/*
 * The page's state piece, lost from the first commit and written from its callers in the other
 * pieces: the route parameters, the services, the fields the render tree and the handlers read,
 * and the handlers the render tree binds. Opening the page loads the course (LoadPlaylistAsync)
 * and hands it to the AutoplayService, whose messages come back through ContentActionEventHandler;
 * a ContentId in the route opens that item.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Welsatro.Shared.Controllers.Time;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.LiveSessions;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage
{
    [Parameter] public Guid PlaylistId { get; set; }
    [Parameter] public Guid? ContentId { get; set; }

    [AutoInject] private CarrierService carrierService = default!;
    [AutoInject] private ValidationService validationService = default!;
    [AutoInject] private AutoplayService autoplayService = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private IPlaylistController playlistController = default!;
    [AutoInject] private IContentCommentController contentCommentsController = default!;
    [AutoInject] private IContentLikesDislikesController likesDislikesController = default!;
    [AutoInject] private IDeviceTimeInfoController timeInfoController = default!;
    [AutoInject] private IBitDeviceCoordinator bitDeviceCoordinator = default!;
    [AutoInject] private NavigationManager navigationManager = default!;
    [AutoInject] private PubSubService pubSubService = default!;
    [AutoInject] private IJSRuntime oldJsRuntime = default!;

    private const string NO_INTERNET = "No internet connection: the course can't be refreshed now.";
    private static string COMMENT => AppStrings.Comment;

    /// <summary>
    /// 0 for a guest, whose public courses are stored under LocalUserId 0.
    /// </summary>
    private int userId;
    private bool IsPublic;
    private bool isOnline;
    private string? platformName;

    /// <summary>
    /// The opened item; null shows the course itself.
    /// </summary>
    private Content? content;
    private List<PlayCollectionDto>? playCollectionDtos;
    private List<PlayContentDto>? playContentDtos = new();
    private bool noResultsFound;
    /// <summary>
    /// The collection each breadcrumb item stands for, index by index.
    /// </summary>
    private readonly List<int?> breadcrumbCollectionIds = new();

    private string? Thumbnail;
    private string? Title1;
    private string? DisplayTitle => Title1 ?? playlistDto?.Name;
    private string? contentDescription;
    private DateTime? PublishDate;
    private bool IsShowPage;
    private bool isDescriptionExpanded;
    private bool isLoading2;
    private bool isContentLoaded;
    private bool isTheatreMode => isContentLoaded;
    private string Source = "", Quiz = "", ThumbnailUrl = "", SubtitleUrl = "";
    private double ContentProgressPercent => content is PlayContentDto { ContentDurationInSeconds: > 0 } c
        ? Math.Min(100, Math.Round(c.SeekTo * 100 / c.ContentDurationInSeconds.Value)) : 0;
    private double PlaylistProgressPercent => playlistDto?.CompletionPercent ?? 0;

    private string? dialogTitle, dialogDescription;
    private bool isDialogOpen;
    private string? copyHeader, fileName;
    private double importPercent;
    private bool importVisibility, isCopyDialogOpen;

    private bool isFilterDropdownOpen, showExams, showLiveSessions, showDownloadedOnly;
    private bool isScrolled, ShowExamDetail, ShowTheoryExamQuestion;
    private Guid currentExamGuid, currentTentId;

    private string? commentText;
    private bool showAllComments;
    private LikeDislikeResponseDto? likeDislikeResponseDto;
    private bool IsLiked => likeDislikeResponseDto?.Status == 1;
    private bool IsDisliked => likeDislikeResponseDto?.Status == 2;

    protected override async Task OnInitAsync()
    {
        platformName = await bitDeviceCoordinator.GetPlatformNameAsync();
        var user = (await AuthenticationStateTask).User;
        userId = user.IsAuthenticated() ? user.GetUserId() : 0;
        isOnline = await Utility.IsOnline(timeInfoController);
        validationService.SetUserId(userId);
        validationService.SetPlaylistGuid(PlaylistId);
        await LoadPlaylistAsync();
        AuthorName = playlistDto?.TenantName ?? "";
        autoplayService.SendMessage = message => InvokeAsync(WrapHandled(() => ContentActionEventHandler(message)));
        if (playlistDto is not null)
        {
            await autoplayService.Init(HttpClient, pubSubService, playlistDto, userId, IsPublic);
        }
        await base.OnInitAsync();
    }

    /// <summary>
    /// Opens the item the route names, once per ContentId.
    /// </summary>
    protected override async Task OnParamsSetAsync()
    {
        await base.OnParamsSetAsync();
        if (ContentId is not { } id || id == content?.Guid || playlistDto is null) return;

        var localUserId = IsPublic ? 0 : userId;
        await using var db = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        var item = ContentDtos.FirstOrDefault(c => c.Guid == id)
            ?? await db.PlayContents.FirstOrDefaultAsync(c => c.PlaylistId == PlaylistId && c.LocalUserId == localUserId && c.ContentId == id)
            ?? (Content?)await db.PlayExams.FirstOrDefaultAsync(e => e.PlaylistId == PlaylistId && e.LocalUserId == localUserId && e.ExamId == id);
        if (item is not null)
        {
            await LoadData(item);
        }
    }

    protected override async ValueTask DisposeAsync(bool disposing)
    {
        autoplayService.Dispose();
        await base.DisposeAsync(disposing);
    }

    /// <summary>
    /// Lists the current collection's sub-collections and its contents, exams and live sessions,
    /// through the filters and the sort; the search text, when given, keeps the items whose name
    /// holds it.
    /// </summary>
    private async Task LoadPlaylistItems(string searchText)
    {
        var localUserId = IsPublic ? 0 : userId;
        await using var db = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        playCollectionDtos = await db.PlayCollections
            .Where(c => c.LocalPlaylistId == PlaylistId && c.LocalUserId == localUserId && c.ParentId == collectionId)
            .OrderBy(c => c.SortOrder).ToListAsync();
        playContentDtos = await db.PlayContents
            .Where(c => c.PlaylistId == PlaylistId && c.LocalUserId == localUserId && c.CollectionId == collectionId).ToListAsync();
        var exams = await db.PlayExams
            .Where(e => e.PlaylistId == PlaylistId && e.LocalUserId == localUserId && e.CollectionId == collectionId).ToListAsync();
        var liveSessions = await db.PlayLiveSessions
            .Where(l => l.PlaylistId == PlaylistId && l.LocalUserId == localUserId && l.CollectionId == collectionId).ToListAsync();

        // No kind ticked shows every kind; "Downloaded" keeps the downloaded contents only.
        var anyKind = selectedContentTypes.Count > 0 || showExams || showLiveSessions;
        IEnumerable<Content> items = playContentDtos
            .Where(c => (!anyKind || selectedContentTypes.Contains(c.ContentEMediaType ?? default))
                && (!showDownloadedOnly || c.Status == Downloader.DownloadStatus.Completed.ToString()))
            .Concat<Content>(exams.Where(_ => (!anyKind || showExams) && !showDownloadedOnly))
            .Concat(liveSessions.Where(_ => (!anyKind || showLiveSessions) && !showDownloadedOnly))
            .Where(c => string.IsNullOrEmpty(searchText) || c.Name?.Contains(searchText, StringComparison.OrdinalIgnoreCase) is true)
            .OrderBy(c => c.Ordering);
        items = selectedSortBy switch
        {
            "Most Consumed" => items.OrderByDescending(c => c.ViewsConsumed ?? 0),
            "Least Consumed" => items.OrderBy(c => c.ViewsConsumed ?? 0),
            "Title: A-Z" => items.OrderBy(c => c.Name),
            "Title: Z-A" => items.OrderByDescending(c => c.Name),
            _ => items
        };
        ContentDtos = items.ToList();
        noResultsFound = playCollectionDtos.Count == 0 && ContentDtos.Count == 0;

        if (collectionId == playlistDto?.CollectionId)
        {
            _breadcrumbItems = [new BitBreadcrumbItem { Text = playlistDto?.Name }];
            breadcrumbCollectionIds.Clear();
            breadcrumbCollectionIds.Add(collectionId);
        }
    }

    private async Task OnModuleClick(PlayCollectionDto collection)
    {
        collectionId = collection.Id;
        await LoadPlaylistItems("");
        _breadcrumbItems.Add(new BitBreadcrumbItem { Text = collection.Name });
        breadcrumbCollectionIds.Add(collection.Id);
    }

    private async Task HandleBreadcrumbItemClick(BitBreadcrumbItem item)
    {
        var index = _breadcrumbItems.IndexOf(item);
        if (index < 0) return;
        _breadcrumbItems.RemoveRange(index + 1, _breadcrumbItems.Count - index - 1);
        breadcrumbCollectionIds.RemoveRange(index + 1, breadcrumbCollectionIds.Count - index - 1);
        collectionId = breadcrumbCollectionIds[index];
        await LoadPlaylistItems("");
    }

    private void ToggleFilterDropdown() => isFilterDropdownOpen = !isFilterDropdownOpen;

    private Task ToggleContentTypeFilter(EMediaType type)
    {
        if (!selectedContentTypes.Remove(type)) selectedContentTypes.Add(type);
        return LoadPlaylistItems("");
    }

    private Task ToggleExamFilter()
    {
        showExams = !showExams;
        return LoadPlaylistItems("");
    }

    private Task ToggleLiveSessionFilter()
    {
        showLiveSessions = !showLiveSessions;
        return LoadPlaylistItems("");
    }

    private Task ToggleDownloadedFilter()
    {
        showDownloadedOnly = !showDownloadedOnly;
        return LoadPlaylistItems("");
    }

    private Task SetSortBy(string sortBy)
    {
        selectedSortBy = sortBy;
        return LoadPlaylistItems("");
    }

    private Task ClearFilters()
    {
        selectedContentTypes.Clear();
        showExams = showLiveSessions = showDownloadedOnly = false;
        selectedSortBy = sortByItems[0];
        return LoadPlaylistItems("");
    }

    private async Task Back() => await JSRuntime.InvokeVoidAsync("history.back");

    /// <summary>
    /// The course header shows the course again in place of the opened item.
    /// </summary>
    private void OnProductClick()
    {
        content = null;
        IsShowPage = isContentLoaded = false;
        Thumbnail = playlistDto?.Thumbnail;
        Title1 = contentDescription = null;
        PublishDate = null;
    }

    private Task RenderContent(Content item) => LoadData(item);

    /// <summary>
    /// Opens an exam or a live session through the page's own route.
    /// </summary>
    private Task ReloadPlaylist(Guid contentId)
    {
        navigationManager.NavigateTo($"/playlist/{PlaylistId}/{contentId}");
        return Task.CompletedTask;
    }

    private Task OnExamClick(PlayExamDto exam) => NavigateTo(exam);

    private Task OnViewExamReportClick(PlayExamDto exam) => OnItemClicked(exam);

    /// <summary>
    /// The theory exams page uploads the answer sheet of the exam the carrier names.
    /// </summary>
    private void OnExamUploadClick(PlayExamDto exam)
    {
        carrierService.ContentId = exam.ExamId;
        navigationManager.NavigateTo("/theory-exams");
    }

    private Task OnLiveSessionClick(PlayLiveSessionDto liveSession) => ShowLiveSession(liveSession);

    /// <summary>
    /// The live sessions page joins the session the carrier holds.
    /// </summary>
    private Task ShowLiveSession(PlayLiveSessionDto liveSession)
    {
        carrierService.LiveSessionInfo = new LiveSessionInfo
        {
            PlaylistId = liveSession.PlaylistId,
            LiveSessionId = liveSession.LiveSessionId,
            PlaylistName = liveSession.PlaylistName,
            LiveSessionName = liveSession.LiveSessionName,
            LocalUserId = userId,
            ReleaseDate = liveSession.ReleaseDate?.UtcDateTime,
            ExpiryDate = liveSession.ExpiryDate?.UtcDateTime
        };
        navigationManager.NavigateTo("/my-live-sessions");
        return Task.CompletedTask;
    }

    /// <summary>
    /// The Import button is hidden, and the first commit holds no import job behind it.
    /// </summary>
    private Task ImportFiles() => Task.CompletedTask;

    private void ShowDialog(string title, string description)
    {
        dialogTitle = title;
        dialogDescription = description;
        isDialogOpen = true;
    }

    private async Task ScrollToCoursePosterContainer()
        => await JSRuntime.InvokeVoidAsync("eval", "document.querySelector('.course-poster-container')?.scrollIntoView()");

    #region Likes and comments
    /// <summary>
    /// Status 1 likes, 2 dislikes and 0 only reads the counts; the reply carries the user's choice.
    /// </summary>
    private Task<LikeDislikeResponseDto> SetLikeDislikeStatus(int status)
        => likesDislikesController.CountOfUserLikesDisLikes(new LikeDislikeRequestDto { ContentId = content?.Guid, EStatus = status }, CurrentCancellationToken);

    private async Task LikeStatus() => likeDislikeResponseDto = await SetLikeDislikeStatus(1);

    private async Task DislikeStatus() => likeDislikeResponseDto = await SetLikeDislikeStatus(2);

    private async Task CreateComment()
    {
        if (content is null) return;
        var user = (await AuthenticationStateTask).User;
        await contentCommentsController.Create(new CommentCreateRequestDto
        {
            ContentId = content.Guid,
            TenantId = content.TenantId,
            CommentText = commentText,
            UserId = userId,
            UserName = user.GetDisplayName()
        }, CurrentCancellationToken);
        commentText = "";
        comments = await LoadComments();
    }

    private async Task LoadMoreComments()
    {
        showAllComments = true;
        comments = await LoadComments();
    }

    private bool ShouldShowViewMoreButton() => !showAllComments && comments?.Count >= 5;

    private static string CommentTime(DateTime? time) => time?.ToLocalTime().ToString("MMM dd, yyyy hh:mm tt") ?? "";
    #endregion

    #region Formatting
    private RenderFragment RenderDetailsTab => metaDataInformation;

    private RenderFragment RenderContentCardBody(PlayContentDto item) => ContentTitle(item);

    private static string GetVisibilityIcons(EVisibility? visibility)
        => visibility is EVisibility.Global or EVisibility.Public ? BitIconName.Globe : "Lock";

    private static bool IsContentUpcoming(PlayContentDto item) => item.ReleaseDate > DateTimeOffset.Now;

    private static string? GetContentReleaseDate(PlayContentDto item) => item.ReleaseDate?.LocalDateTime.ToString("MMM dd, yyyy");

    private static string FormatBytes(long? bytes)
    {
        if (bytes is null) return "";
        string[] units = ["B", "KB", "MB", "GB", "TB"];
        double size = bytes.Value;
        var unit = 0;
        while (size >= 1024 && unit < units.Length - 1)
        {
            size /= 1024;
            unit++;
        }
        return $"{size:0.#} {units[unit]}";
    }

    private static string DurationFormat(TimeSpan duration) => $"{(int)duration.TotalHours:00}:{duration.Minutes:00}:{duration.Seconds:00}";

    private static string FormatDuration(float? seconds) => DurationFormat(TimeSpan.FromSeconds(seconds ?? 0));
    #endregion
}
