/*
 * Plays the contents of one playlist and manages their offline downloads, reporting every result
 * to the host through the SendMessage callback. Init must run first: it loads the playlist's items
 * from the offline database, subscribes to pub/sub topics and attaches the download manager
 * events. Playback starts from GoToContent(Content) or from the PLAY_NEXT topic. Either way the
 * private GoToContent runs its checks in order (sign-in for class content, subscription
 * validation, server session lock, the 24-hour online rule) and then dispatches on the media type.
 * Download commands update the item's DOWNLOADSTATE, queue work by ContentId, and persist the
 * resulting Status so later playback can choose local files.
 */
using System.Net.Http.Json;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Welsatro.Shared;
using Welsatro.Shared.Controllers;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Controllers.Time;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Services;
using System.Xml.XPath;
using Welsatro.Shared.Dtos.ContentSpace;
using Microsoft.AspNetCore.Components.Forms;
using Downloader;
using System.Text.Json;
using Welsatro.Shared.Enums;
using Welsatro.Client.Core.Models;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos;
using Microsoft.AspNetCore.Components;
using Welsatro.Shared.Dtos.Playlists;

namespace Welsatro.Client.Core.Services;

public partial class AutoplayService : IDisposable
{
    #region properties
    /// <summary>
    /// Logs content access, runs the viewing timer and checks subscriptions; it is shared by the
    /// pub/sub handlers and GoToContent.
    /// </summary>
    [AutoInject] private ValidationService validationService = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] IContentMediaController mediaController = default!;
    [AutoInject] private DownloadManager downloadManager;
    [AutoInject] IBitDeviceCoordinator bitDeviceCoordinator = default!;
    [AutoInject] ILocalHttpServer localHttpServer = default!;
    [AutoInject] IContainerService containerService = default!;
    [AutoInject] private IUserController userController = default!;
    [AutoInject] private IDeviceTimeInfoController timeInfoController = default!;
    [AutoInject] private IStorageService storageService = default!;
    [AutoInject] IS3Controller s3Controller = default!;
    [AutoInject] IExamService examService =default!;
    [AutoInject] NavigationManager NavigationManager = default!;
    [AutoInject] private CarrierService carrierService = default!;
    /// <summary>
    /// Set by Init. Its PlaylistId selects the items and builds the storage keys used for session
    /// locking.
    /// </summary>
    PlaylistDto Playlist { get; set; } = default!;
    private HttpClient httpClient = default!;
    /// <summary>
    /// The playlist's items ordered by Ordering; GoToNextContent moves through this list by index.
    /// </summary>
    private List<Content> _contentList = new();
    public bool IsPublic { get; private set; } = false;
    /// <summary>
    /// The item being played. Several methods cast it to PlayContentDto, so it must be that type at
    /// runtime or the cast throws.
    /// </summary>
    Content Content { get; set; } = default!;
    /// <summary>
    /// Host callback taking an action and its string arguments. Most calls invoke it with no null
    /// check, so the host must assign it before playback or downloads begin.
    /// </summary>
    public Action<(ContentActions action, string[] contents)> SendMessage { get; set; } = null!;
    /// <summary>
    /// Items with a queued download. Download manager events find their item here by matching
    /// ContentId with the item identifier.
    /// </summary>
    List<PlayContentDto> downloadingList = new();
    public int userId;
    public string source;
    public string quizJson="";
    public string thumbnails;
    public string subtitleUrl;
    PubSubService pubSubService = default!;
    /// <summary>
    /// True until the server grants a session lock. A signed-in user without a lock can play only
    /// downloaded content after the first item.
    /// </summary>
    bool firstContent;
    bool isOnline = false;
    public LikeDislikeResponseDto likeDislikeResponseDto = null!;
    public LikeDislikeListResponseDto likeDislikeListResponseDto = null!;
    public CommentCreateResponseDto commentCreateResponseDto = null!;
    /// <summary>
    /// Unsubscribe actions returned by Subscribe; Dispose invokes each one.
    /// </summary>
    List<Action> pubSubDisposables = new();
    /// <summary>
    /// "browser" makes media stream from the network instead of being read from local files.
    /// </summary>
    private string platform;
    /// <summary>
    /// Last action passed to ShowContent.
    /// </summary>
    ContentActions action = default!;

    #endregion

    #region utils
    /// <summary>
    /// Prepares the service for one playlist and must run before any playback. Public playlists
    /// take items stored with LocalUserId 0, and private ones take the signed-in user's items.
    /// </summary>
    public async Task Init(HttpClient httpClient, PubSubService pubSubService, PlaylistDto playlist, int userId, bool isPublic)
    {
        this.pubSubService = pubSubService;
        this.httpClient = httpClient;
        this.userId = userId;
        Playlist = playlist;
        IsPublic = isPublic;
        firstContent = true;
        _contentList.Clear();
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();

        IEnumerable<Content> filteredContents = dbContext.PlayContents
            .Where(e => e.PlaylistId == playlist.PlaylistId && (isPublic ? e.LocalUserId == 0 : e.LocalUserId == userId));

        // ToList runs the query while dbContext is still open; the context is disposed when Init
        // returns.
        _contentList = filteredContents.OrderBy(c => c.Ordering).ToList();

        pubSubDisposables.Add(pubSubService.Subscribe("LOG_CONTENT", async d =>
        {
            // Anonymous users (userId 0) skip the access log, but the timer still starts if a log
            // id is already set.
            if (userId != 0)
            {
                await validationService.LogContentAccess((PlayContentDto)(object)Content);
            }
            if (validationService.CurrentLogId != null)
            {
                validationService.StartTimer();
            }
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("STOP_LOGGING", async d =>
        {
            if (userId != 0)
            {
                await validationService.StopTimer();
                // A non-null payload also ends the current log. GoToContent(Content) publishes
                // with null, so the log id is kept when switching items.
                if (d != null)
                {
                    validationService.CurrentLogId = null;
                }
            }
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("PLAY_NEXT", async d =>
        {
            await GoToNextContent();
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("DOWNLOAD", async d =>
        {
            await Download(d as PlayContentDto);
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("PAUSE", async d =>
        {
            await PauseDownload(d as PlayContentDto);
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("RESUME", async d =>
        {
            await ResumeDownload(d as PlayContentDto);
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("STOP", async d =>
        {
            await StopDownload(d as PlayContentDto);
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("DELETE", async d =>
        {
            await DeleteDownload(d as PlayContentDto);
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("INVALIDATE", async d =>
        {
            // The payload must be a string, or the cast throws.
            SendMessage((ContentActions.AlertsClose, ["Error",(string)d]));
        }));
        pubSubDisposables.Add(pubSubService.Subscribe("CLOSE_VIDEO", async d =>
        {
            await containerService.CloseAsync(false);
        }));

        // Removing a handler that is not attached does nothing, so this remove-then-add keeps one
        // handler of each kind when Init is called again.
        downloadManager.OnDownloadProgressChanged -= UpdateProgress;
        downloadManager.OnDownloadCompleted -= DownloadCompleted;
        downloadManager.OnDownloadProgressChanged += UpdateProgress;
        downloadManager.OnDownloadCompleted += DownloadCompleted;
        platform = await bitDeviceCoordinator.GetPlatformNameAsync();
         isOnline = await Utility.IsOnline(timeInfoController);
    }

    /// <summary>
    /// Picks the item after Content and plays it. Items without DependentContent move to the next
    /// list index. Items with one move on only when more than 80 percent has been played; otherwise
    /// index stays 0.
    /// </summary>
    public async Task GoToNextContent()
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        var content = (PlayContentDto)(object)Content;
        var index = 0;
        if (content.DependentContent == null)
        {
            // If Content is not found, FindIndex gives -1, so index becomes 0 and the first item
            // is chosen.
            index = _contentList.FindIndex(c => c.Guid == Content.Guid) + 1;
        }
        else
        {
            double? percent = (content.SeekTo / content.ContentDurationInSeconds) * 100;

            if (percent > 80)
            {
                index = _contentList.FindIndex(c => c.Ordering > content.Ordering && content.DependentContent != null);
            }
        }


        // On the last item the index equals Count, and on a failed search it is -1. In both cases
        // Content is left as it was and GoToContent plays it again.
        if (index >= 0 && index < _contentList.Count)
        {
            Content = _contentList[index];
        }

        await GoToContent();
    }

    /// <summary>
    /// Runs every access check for Content and then hands it to the player that matches its media
    /// type. Each refusal reports through SendMessage and returns.
    /// </summary>
    private async Task GoToContent()
    {
        

        // Anonymous users cannot open class content. The requested content and playlist ids are
        // stored in carrierService before the redirect to sign-in.
        if (Content is { EVisibility: EVisibility.Class } && userId == 0)
        {
            carrierService.IsUnlistedContentPlayed = true;
            carrierService.UnlistedContentId = Content.Guid;
            carrierService.Unlistedplaylistid = Playlist?.PlaylistId ?? Guid.Empty;

            SendMessage((ContentActions.AlertsClose, ["Error", "You need to sign in to access this content"]));
            NavigationManager.NavigateTo("/sign-in");
            return;
        }

        try
        {
            
            var validation = (allow: false, message: "");
            // Server validation runs only for non-public playlists, and only for content that is
            // real content and not open. Otherwise validation keeps allow false with an empty
            // message.
            if (Playlist?.LocalUserId != 0 && IsPublic == false && Content.IsContent && !Content.IsOpenContent)
            {
                validation = await validationService.Validate(Content);
            }

            // Playback is allowed for public global content, for public class content when signed
            // in, after a successful validation, or for items that are not content or are open
            // content.
            if ((IsPublic && Content is { EVisibility : EVisibility.Global }) || (IsPublic && Content is { EVisibility : EVisibility.Class } && userId != 0) || validation.allow ||
                (!Content.IsContent || Content.IsOpenContent))
            {
                SessionLocker locker = null;
                if (userId != 0)
                {
                    try
                    {
                        // Asks the server for a session lock for this playlist and content. A
                        // success is recorded in storage together with the playlist and content
                        // ids.
                        locker = await userController.UpdateSessionForStart(new Dictionary<string, object>{
                            {"playlistId",Playlist?.PlaylistId},
                            {"contentId",Content?.Guid},
                            {"playlistName",Playlist?.Name},
                            {"contentName",Content?.Name}},
                            CancellationToken.None);
                        if (locker.Success == true)
                        {
                            firstContent = false;
                            await storageService.SetItem($"{userId}_{Playlist?.PlaylistId}_locked_item", JsonSerializer.Serialize(new Guid[] { Playlist.PlaylistId, Content.Guid }));
                        }
                        else
                        {
                            firstContent = true;
                        }
                        // The timestamp is written only after the server answers, whether or not
                        // the lock succeeded. The 24-hour check below reads it back.
                        await storageService.SetItem($"{userId}_timestamp", DateTimeOffset.Now.ToString());
                        await storageService.SetItem($"{userId}_{Playlist?.PlaylistId}_IsFirstContent", firstContent.ToString());
                    }
                    catch (Exception ex)
                    {
                        // The server call failed, so the last stored first-content flag is used.
                        // If the user never got a lock, playback stops with no message.
                        var IsFirstContent = await storageService.GetItem($"{userId}_{Playlist?.PlaylistId}_IsFirstContent");
                        if (!string.IsNullOrEmpty(IsFirstContent))
                        {
                            firstContent = Convert.ToBoolean(IsFirstContent);
                        }
                        if (firstContent) return;
                    }
                }


                // Without a successful lock, a signed-in user may continue only when firstContent
                // is false and the item's Status is Completed. A non-null locker means the server
                // refused, so the device holding the session is shown. A null locker means the
                // call threw, and the code returns with no message.
                if (userId != 0 && locker?.Success != true && (firstContent || Content?.Status != DownloadStatus.Completed.ToString()))
                {
                    if (locker != null)
                    {
                        SendMessage((ContentActions.AlertsClose, ["Error", "Please close your session on device: " + locker?.DeviceInfo]));
                        await storageService.RemoveItem($"{userId}_{Playlist?.PlaylistId}_IsFirstContent");
                    }
                    return;
                }

                try
                {

                    if (Content?.EVisibility != EVisibility.Global)
                    {
                        // Content that is not global needs a server contact within 24 hours. For
                        // example, a timestamp from 25 hours ago gives TotalHours 25, which blocks
                        // playback. An unparsable timestamp skips the check, and any exception
                        // here is ignored.
                        if (DateTimeOffset.TryParse(await storageService.GetItem($"{userId}_timestamp"), out DateTimeOffset timestamp))
                        {
                            if ((validationService.GetCurrentTime() - timestamp).TotalHours > 24)
                            {
                                SendMessage((ContentActions.AlertsClose, ["Error", "You're offline! (internet is required at least once in 24 hours)"]));
                                return;
                            }
                        }
                    }
                }
                catch (Exception) { }
                switch (Content?.ContentEMediaType)
                {
                    case EMediaType.VIDEO or EMediaType.AUDIO:
                        // The browser always streams, and so does any item that is not fully
                        // downloaded. Only completed downloads on other platforms play from disk.
                        if (Content?.Status != DownloadStatus.Completed.ToString() || platform == "browser")
                        {
                            await PlayVod(Content);
                            break;
                        }
                        await PlayVideo(Content);
                        break;
                    case EMediaType.HTML:
                        await ShowContent(ContentActions.Html);
                        break;
                    case EMediaType.LINK:
                        await ShowContent(ContentActions.Link);
                        break;
                    case EMediaType.File:
                        SendMessage((ContentActions.Play, [Content?.ContentDownloadFileFallback1Url, "", "", ""]));
                        break;
                    case EMediaType.Document or EMediaType.Presentation:
                        // Direct PDF links that are not on drive.google.com are shown inline with
                        // the Html action; everything else opens as a link tagged Presentation. A
                        // relative URL makes new Uri throw, and the outer catch reports the error.
                        if (!Content.ContentDownloadFileFallback1Url.Contains("drive.google.com", StringComparison.OrdinalIgnoreCase) &&
                            Path.GetExtension(new Uri(Content.ContentDownloadFileFallback1Url).AbsolutePath).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                        {
                            SendMessage((ContentActions.Html, [Content?.ContentDownloadFileFallback1Url]));
                            break;
                        }
                        SendMessage((ContentActions.Link, [Content?.ContentDownloadFileFallback1Url, EMediaType.Presentation.ToString()]));
                        break;
                    case EMediaType.SurveyJs:
                        SendMessage((ContentActions.SurveyJs, Array.Empty<string>()));
                        break;
                    case EMediaType.MyQuizzes:
                        SendMessage((ContentActions.MyQuizzes, Array.Empty<string>()));
                        break;
                    case EMediaType.ZeroGravityExam:
                        // For this media type, ContentDownloadFileFallback1Url holds the exam
                        // template id, which is sent as a query parameter.
                        s3Controller.WithQuery("ExamtemplateId="+Content.ContentDownloadFileFallback1Url);
                         var templateExamResponse = await s3Controller.ProcessExamJsonFromS3(default);

                        //get the Exam object from exam controller for counts and attempts and max marks
                        var exam = await examService.GetExamAsync(null, false, templateExamResponse.Url);
                        if (exam != null)
                        {
                            // For exam type 1, every local exam row for this exam and user is
                            // removed and replaced with a fresh row whose attempt count is 1.
                            // ExecuteDeleteAsync runs directly against the database without
                            // tracking.
                            if(templateExamResponse.EExamType == 1)
                            {
                                await using var dbContext = await dbContextFactory.CreateDbContextAsync(); 
                                var examDto = ((PlayContentDto)Content).ToExam();
                                examDto.ExamId = exam.Id;
                                examDto.ExamDurationInSeconds = exam.ExamDurationInSeconds;
                                examDto.ExamAttemptCount = 1;
                                examDto.ExamMaxMarks = exam.MaxMarks;
                                await dbContext.PlayExams.Where(e => e.ExamId == exam.Id && e.LocalUserId == userId).ExecuteDeleteAsync();
                                await dbContext.SaveChangesAsync();

                                await dbContext.AddAsync(examDto);
                                await dbContext.SaveChangesAsync();
                            }
                            // Sends nothing when no exam is returned.
                            SendMessage((ContentActions.ZeroGravity, [exam.Id.ToString(), Content.Guid.ToString(), templateExamResponse.EExamType.ToString()]));
                        }
                        break;
                    case EMediaType.Conference:
                        break;
                }
            }
            else
            {
                // An empty message means validation did not run or gave no reason, so a
                // subscription prompt is shown.
                if (string.IsNullOrEmpty(validation.message))
                {
                    SendMessage((ContentActions.AlertsClose, ["Error", "Subscribe the playlist first"]));
                }
                else
                {
                    SendMessage((ContentActions.AlertsClose, ["Error", validation.message]));
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception from the checks or the players ends up here as an alert showing the
            // exception message.
            SendMessage?.Invoke((ContentActions.AlertsClose, ["Error", ex.Message ?? ""]));
        }
    }
    /// <summary>
    /// stops logging and plays the selected content
    /// </summary>
    /// <param name="content"></param>
    public async Task GoToContent(Content content) => await Task.Run(() =>
    {
        // Publishes STOP_LOGGING with a null payload, so the handler stops the timer but keeps
        // CurrentLogId. The continuation runs even if this step faults. Unwrap makes the returned
        // task finish only when the inner GoToContent has finished.
        pubSubService.Publish("STOP_LOGGING", null);
    }).ContinueWith(async t =>
    {
        Content = content;
        await GoToContent();
    }).Unwrap();
    /// <summary>
    /// plays video from local path 
    /// </summary>
    private async Task PlayVideo(Content content)
    {
        // Local playback sends empty subtitle, thumbnail and quiz strings, so values from an
        // earlier stream are cleared.
        quizJson = thumbnails = subtitleUrl = "";
        var c = (PlayContentDto)(object)content;
        // The path is built from the download URL and the playlist name, matching the folder that
        // Download writes to.
        var videopath = Utility.GetFilePath(c.ContentDownloadFilePrimaryUrl, c.PlaylistName);
        if (File.Exists(videopath))
        {
            // The file is served through the local HTTP server, and the player gets that URI
            // instead of a raw file path.
            var videouri = await localHttpServer.GetVideoUri(containerService, videopath, default);
            SendMessage((ContentActions.Play, [videouri, subtitleUrl, thumbnails, quizJson]));
        }
        else
        {
            // Clearing Status means the next attempt on this item no longer counts as Completed,
            // so GoToContent streams it with PlayVod.
            SendMessage((ContentActions.AlertsClose, ["Video", "Not Found!"]));
            ((PlayContentDto)(object)Content).Status = "";
        }

    }
    /// <summary>
    /// plays online video and subtitles for recorded session and normal videos
    /// </summary>
    private async Task PlayVod(Content content)
    {
        try
        {

            quizJson = thumbnails = subtitleUrl = "";
            // LoadQuiz sets quizJson, or leaves it empty when no quiz is available.
            await LoadQuiz();

            var request = new VodRequestDto { ContentId = ((PlayContentDto)(object)content).ContentId };

            // Global content uses the anonymous endpoint, and all other content uses the
            // authenticated one.
            VodResponseDto retrived = content is { EVisibility: EVisibility.Global }
                ? await mediaController.RetrieveVodForAllowAnonymous(request)
                : await mediaController.RetrieveVod(request);
            source = retrived.streamingUrl;
            thumbnails = retrived.thumbnailurl;
            if (retrived.subtitleUrls != null)
            {
                // Subtitles are joined as "[language]url" entries separated by commas. For
                // example, English at a.vtt and French at b.vtt give
                // "[English]a.vtt,[French]b.vtt".
                var cc = new StringBuilder();
                for (var i = 0; i < retrived.subtitleUrls.Count; i++)
                {
                    cc.Append($"[{retrived.subtitleUrls[i].languageName}]{retrived.subtitleUrls[i].url}");
                    if (i != retrived.subtitleUrls.Count - 1)
                        cc.Append(",");
                }
                subtitleUrl = cc.ToString();
            }
            // Play arguments are always in this order: stream, subtitles, thumbnails, quiz.
            SendMessage((ContentActions.Play, [source, subtitleUrl, thumbnails, quizJson]));
        }
        catch (Exception e)
        {
            SendMessage?.Invoke((ContentActions.AlertsClose, ["Vod", e.Message ?? ""]));
        }
    }
    /// <summary>
    /// shows html, link or pdf content, from local storage when it is downloaded
    /// </summary>
    /// <param name="action"></param>
    private async Task<string?> ShowContent(ContentActions action)
    {
        // Resolves a URL for HTML, link or PDF content and sends it with the given action, or
        // sends a Not Found alert. The URL is also returned.
        var c = Content as PlayContentDto;
        string? url = null;

        this.action = action;
        if (platform == "browser")
        {
            // The browser always uses the hosted primary URL and never a local file.
            url = ((PlayContentDto)(object)Content)?.ContentM3u8FilePrimaryUrl;
        }
        else if (c?.Status == DownloadStatus.Completed.ToString())
        {
            // This branch runs only on platforms other than the browser, where the local path is
            // used directly.
            var path = Utility.GetFilePath(c?.ContentDownloadFilePrimaryUrl, c?.PlaylistName);
            if (action == ContentActions.Html)
            {
                if (platform == "browser")
                {
                    url = await localHttpServer.GetPdfUri(containerService, path, default);
                }
                else
                {
                    url = path;
                }
            }
            else
            {
                if (platform == "browser")
                {
                    url = await localHttpServer.GetHtmlUri(containerService, path, default);
                }
                else
                {
                    url = path;
                }
            }
        }
        else
        {
            // Starts a download when none is queued, then checks again about once a second.
            // Download adds the item to downloadingList, and DownloadCompleted removes it, so the
            // retries continue until the download ends.
            if (!downloadingList.Contains(c!))
            {
                await Download(c!);
            }
            await Task.Delay(1000); // may not be adequate..
            // After a successful download, Status is Completed and the retry takes the local-file
            // branch. After a failure, the item has left the list and url stays null, so the Not
            // Found alert is shown.
            if (downloadingList.Contains(c!) || c?.Status == DownloadStatus.Completed.ToString())
            {
                return await ShowContent(action);
            }
        }

        if (string.IsNullOrEmpty(url))
        {
            SendMessage((ContentActions.AlertsClose, [action.ToString() ?? "", "Not Found!"]));
        }
        else
        {
            SendMessage((action, [url, action.ToString()]));
        }

        return url;
    }

    /// <summary>
    /// gets the quiz json from s3
    /// </summary>
    private async Task LoadQuiz()
    {
        // Any failure, such as content without a quiz, is ignored and leaves quizJson empty.
        try
        {
            var request = new QuizRetrieveDto { ContentId = Content.Guid };
            var url = await mediaController.RetrieveQuiz(request);
            var quizData = await httpClient.GetStringAsync(url);
            quizJson = quizData;
            
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region download methods
    /// <summary>
    /// The item is added to downloadingList before it is queued, so early progress events can find
    /// it. The download identifier is the ContentId, and the target folder is the playlist name
    /// under the downloads folder.
    /// </summary>
    private async Task Download(PlayContentDto? content)
    {
        downloadingList.Add(content!);
        content?.DOWNLOADSTATE.Download();
        await downloadManager.Queue(new DownloadItem(content?.ContentId.ToString(), content?.ContentDownloadFilePrimaryUrl,
            Path.Combine(AppConstants.DownloadsFolder, content?.PlaylistName!)));
    }
    /// <summary>
    /// Pause and resume look up the queued download by the same ContentId identifier that Download
    /// used.
    /// </summary>
    private async Task PauseDownload(PlayContentDto? content)
    {
        content?.DOWNLOADSTATE.Pause();
        await downloadManager.Pause(content?.ContentId.ToString());
    }
    private async Task ResumeDownload(PlayContentDto? content)
    {
        content?.DOWNLOADSTATE.Resume();
        await downloadManager.Resume(content?.ContentId.ToString());
    }
    /// <summary>
    /// Cancels the download, waits briefly for it to stop, and then deletes the partial file.
    /// Status and progress are reset and saved, so the item appears not downloaded.
    /// </summary>
    private async Task StopDownload(PlayContentDto? content)
    {
        content?.DOWNLOADSTATE.Stop();
        await downloadManager.Cancel(content?.ContentId.ToString());

        await Task.Delay(1000); // may not be adequate

        // The file name is the last URL segment. For example, ".../videos/lesson1.mp4" with
        // playlist "Math" resolves to DownloadsFolder/Math/lesson1.mp4.
        string filePath = Path.Combine(AppConstants.DownloadsFolder, content?.PlaylistName, content?.ContentDownloadFilePrimaryUrl?.Split("/")[^1]);
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
        content!.Status = null;
        content.DownloadProgress = 0.0;
        using (var dbContext = await dbContextFactory.CreateDbContextAsync())
        {
            dbContext.Update(content);
            await dbContext.SaveChangesAsync();
        }
    }
    /// <summary>
    /// Deletes the finished file with the same path rule as StopDownload and saves the item with no
    /// Status and zero progress.
    /// </summary>
    private async Task DeleteDownload(PlayContentDto? content)
    {
        content?.DOWNLOADSTATE.Delete();
        // delete file
        string filePath = Path.Combine(AppConstants.DownloadsFolder, content?.PlaylistName, content?.ContentDownloadFilePrimaryUrl?.Split("/")[^1]);
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
        content!.Status = null;
        content.DownloadProgress = 0.0;
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        dbContext.Update(content);
        await dbContext.SaveChangesAsync();

    }
    /// <summary>
    /// Forwards progress only at whole multiples of 5 that are above the stored value. For example,
    /// 37.8 truncates to 37 and is ignored, while 40.2 gives 40 and is sent if 35 was stored.
    /// </summary>
    private void UpdateProgress(DownloadItem item)
    {
        try
        {
            var p = (int)item.Progress;
            if (p % 5 == 0)
            {
                var content = downloadingList.FirstOrDefault(i => i.ContentId.ToString() == item.Identifier);
                // If no matching item is found, content is null, the lifted comparison is false,
                // and nothing happens.
                if (p > content?.DownloadProgress)
                {
                    content!.Status = item.Status.ToString();
                    content.DownloadProgress = p;
                    SendMessage((ContentActions.Progress, [$"{content?.Id}", $"{p}"]));
                }
            }
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// Updates the item's state for the final status, tells the host, saves the Status, and removes
    /// the item from downloadingList. That removal is what ends ShowContent's retry loop.
    /// </summary>
    private void DownloadCompleted(DownloadItem item)
    {
        try
        {
            var content = downloadingList.FirstOrDefault(i => i.ContentId.ToString() == item.Identifier);
            if (content != null)
            {
                switch (item.Status)
                {
                    case DownloadStatus.Completed:
                        content?.DOWNLOADSTATE.Completed();
                        SendMessage((ContentActions.Progress, [$"{content?.Id}", $"{100}"]));
                        break;
                    case DownloadStatus.Failed:
                        content?.DOWNLOADSTATE.Delete();
                        SendMessage((ContentActions.AlertsClose, ["Error", "Download failed!"]));
                        break;
                    case DownloadStatus.Stopped:
                        content?.DOWNLOADSTATE.Stop();
                        SendMessage((ContentActions.AlertsClose, ["Error", "Download Stopped!"]));
                        break;
                }

                // This runs synchronously because event handlers return void. Status is saved for
                // every outcome, including ones with no case above.
                using var dbContext = dbContextFactory.CreateDbContext();
                content!.Status = item.Status.ToString();
                dbContext.Update(content);
                dbContext.SaveChanges();
                downloadingList.Remove(content);
            }
        }
        catch (Exception)
        {

        }
    }
    #endregion

    /// <summary>
    /// Removes only the pub/sub subscriptions made by Init.
    /// </summary>
    public void Dispose() => pubSubDisposables.ForEach(a => a());
}
