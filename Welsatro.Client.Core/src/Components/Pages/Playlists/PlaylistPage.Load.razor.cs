/*
 * Loads one playlist for the page, reading it from the local database first and, when it is
 * missing, fetching it through the playlist controller and storing it locally. It then sets a
 * completion percentage from analytics. When online, it downloads the collection, content, exam
 * and live-session lists from the playlist's JSON paths. Each kind is inserted only if no rows are
 * stored for this playlist and owner. A refresh first deletes the stored child rows but keeps
 * contents and exams in memory, so their local progress carries over to the fresh downloads.
 */
using Welsatro.Client.Core.Services.Contracts;
using System.Text.Json;
using System.Net.Http.Json;
using Microsoft.EntityFrameworkCore;
using Welsatro.Shared.Dtos.Helpers;
using Welsatro.Shared.Dtos.Playlists;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage : AppPageBase
{
    #region Methods
    #region Private
    /// <summary>
    /// Passing true rewrites the cached child lists, which happens only when online.
    /// </summary>
    private async Task LoadPlaylistAsync(bool refresh = false)
    {
        try
        {
            // The online state is read once and reused for analytics, refresh and downloads.
            var isOnline = await Utility.IsOnline(timeInfoController);
            // A single context serves the whole load and is disposed when the method exits.
            await using var run = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            // Public data is stored with LocalUserId 0, and every query below uses the same owner
            // rule.
            if (carrierService.IsPublic)
            {
                playlistDto = await run.Playlists.FirstOrDefaultAsync(e => e.PlaylistId == PlaylistId && e.LocalUserId == 0);
                IsPublic = true;
            }
            else
            {
                playlistDto = await run.Playlists.FirstOrDefaultAsync(e => e.PlaylistId == PlaylistId && (e.LocalUserId == userId));
            }

            if (playlistDto is null)
            {
                // A userId of 0 means there is no signed-in user, so the public endpoint is used.
                if (userId == 0)
                {
                    playlistController.AddQueryString("playlistId", PlaylistId);
                    playlistDto = await playlistController.GetPublicPlaylistWithPlaylistId(CurrentCancellationToken);
                    if (playlistDto is not null)
                    {
                        run.Playlists.Add(playlistDto);
                        // The save uses CancellationToken.None, so the page's token cannot
                        // interrupt storing the fetched playlist.
                        await run.SaveChangesAsync(CancellationToken.None);
                    }
                }
                else
                {
                    playlistController.AddQueryString("playlistId", PlaylistId);
                    playlistDto = await playlistController.PlaylistByPlaylistId(CurrentCancellationToken);
                    if (playlistDto is not null)
                    {
                        // The playlist is stamped with the current user and marked private so the
                        // private lookup above finds it on the next load.
                        playlistDto.LocalUserId = userId;
                        playlistDto.EVisibility = EVisibility.Private;
                        run.Playlists.Add(playlistDto);
                        await run.SaveChangesAsync(CancellationToken.None);
                    }
                }
                if (playlistDto is null)
                {
                    navigationManager.NavigateTo("/not-found");
                }
            }

            Thumbnail = playlistDto?.Thumbnail;
            // Null or zero duration skips this block, which avoids dividing by zero.
            if (playlistDto?.TotalPlaylistDuration is not null and not 0)
            {
                var analytics = await validationService.LoadAnalytics(null, true, isOnline);
                var progress = analytics.Item2;
                // Integer division truncates: progress 450 over duration 600 gives 45000 / 600 =
                // 75, while progress 900 gives 150, which is clamped to 100.
                var total1 = progress * 100 / (int)playlistDto.TotalPlaylistDuration!;
                total1 = total1 < 0 ? 0 : total1;
                total1 = total1 > 100 ? 100 : total1;
                playlistDto.CompletionPercent = total1;
            }

            // These hold the stored rows captured before a refresh deletes them. They stay null
            // otherwise, so no state is copied.
            List<PlayContentDto>? contents = null;
            List<PlayExamDto>? exams = null;
            if (refresh)
            {
                // چک کردن وضعیت آنلاین و اپدیت یا بازنویسی
                if (isOnline)
                {
                    // The in-memory content state is saved first so the snapshot read below
                    // includes it.
                    run.UpdateRange(playContentDtos);
                    await run.SaveChangesAsync(default);

                    // ExecuteDeleteAsync runs directly in the database and bypasses change
                    // tracking, so the rows are gone before the download checks below.
                    await run.PlayCollections.Where(c =>
                        c.LocalPlaylistId == playlistDto!.PlaylistId &&
                        (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).
                        ExecuteDeleteAsync();

                    // The snapshot must be materialised with ToList before the matching delete, or
                    // it would read nothing.
                    contents = run.PlayContents.Where(c => c.PlaylistId == playlistDto!.PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).ToList();

                    await run.PlayContents.Where(c => c.PlaylistId == playlistDto!.PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).ExecuteDeleteAsync();

                    exams = run.PlayExams.Where(c => c.PlaylistId == playlistDto!.PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).ToList();

                    await run.PlayExams.Where(c => c.PlaylistId == playlistDto!.PlaylistId
                    && (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).ExecuteDeleteAsync();

                    await run.PlayLiveSessions.Where(c => c.PlaylistId == playlistDto!.PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).ExecuteDeleteAsync();

                    await run.SaveChangesAsync(default);
                }
                else
                {
                    // Offline, a refresh only shows a dialog. The cached rows stay, and the
                    // download section below is skipped.
                    ShowDialog("Error", NO_INTERNET);
                }
            }

            if (isOnline)
            {
                // A list is fetched only when no local rows exist and its path is non-empty. After
                // a refresh every list is re-fetched; otherwise the cache is kept.
                if (await run.PlayCollections.Where(c => c.LocalPlaylistId == PlaylistId &&
                (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).AnyAsync() == false
                && playlistDto?.CollectionJsonPath is not null and not "")
                {
                    var collectionJson = await HttpClient.GetFromJsonAsync<List<PlayCollectionDto>>(playlistDto?.CollectionJsonPath!);
                    if (collectionJson != null)
                    {
                        collectionJson.ForEach(PrepareCollection);
                        await run.AddRangeAsync(collectionJson);
                        await run.SaveChangesAsync(default);
                    }
                }

                if (await run.PlayContents.
                    Where(c => c.PlaylistId == PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).AnyAsync() == false
                    && playlistDto?.ContentJsonPath is not null and not "")
                {
                    var contentJson = await HttpClient.
                        GetFromJsonAsync<List<PlayContentDto>>(playlistDto?.ContentJsonPath!);
                    if (contentJson != null)
                    {
                        contentJson.ForEach(PrepareContent);
                        foreach (var content in contentJson)
                        {
                            // Rows are matched by Id. Playback position, status, download
                            // progress, button visibility and view or watch limits are copied so a
                            // refresh does not reset the user's local state.
                            var exContent = contents?.Find(e => e.Id == content.Id);
                            if (exContent is not null)
                            {
                                content.SeekTo = exContent.SeekTo;
                                content.Status = exContent.Status;
                                content.DownloadProgress = exContent.DownloadProgress;
                                content.IsDeleteBtnVisible = exContent.IsDeleteBtnVisible;
                                content.IsDownloadBtnVisible = exContent.IsDownloadBtnVisible;
                                content.IsPauseBtnVisible = exContent.IsPauseBtnVisible;
                                content.IsResumeBtnVisible = exContent.IsResumeBtnVisible;
                                content.IsStopBtnVisible = exContent.IsStopBtnVisible;
                                content.LastPlayed = exContent.LastPlayed;
                                content.ViewsConsumed = exContent.ViewsConsumed;
                                content.ContentViews = exContent.ContentViews;
                                content.AllowedDuration = exContent.AllowedDuration;
                                content.WatchTimeConsumed = exContent.WatchTimeConsumed;
                            }
                        }
                        // The playlist is saved in the same call as the contents, which also
                        // persists the CompletionPercent set above.
                        run.Update(playlistDto);
                        await run.AddRangeAsync(contentJson);
                        await run.SaveChangesAsync(default);
                    }
                }

                if (await run.PlayExams.
                    Where(c => c.PlaylistId == PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).AnyAsync() == false
                    && playlistDto?.ExamJsonPath is not null and not "")
                {
                    var examJson = await HttpClient.GetFromJsonAsync<List<PlayExamDto>>(playlistDto?.ExamJsonPath!);
                    if (examJson != null)
                    {
                        examJson.ForEach(PrepareExam);
                        foreach (var exam in examJson)
                        {
                            var exExam = exams?.Find(e => e.Id == exam.Id);
                            if (exExam is not null)
                            {
                                // Only the ExamGiven flag is carried over from the stored exam.
                                exam.ExamGiven = exExam.ExamGiven;
                            }
                        }
                        await run.AddRangeAsync(examJson);
                        await run.SaveChangesAsync(default);
                    }
                }

                if (await run.PlayLiveSessions.
                    Where(c => c.PlaylistId == PlaylistId &&
                    (IsPublic ? c.LocalUserId == 0 : c.LocalUserId == userId)).AnyAsync() == false
                    && playlistDto?.LiveSessionJsonPath is not null and not "")
                {
                    var liveJson = await HttpClient.GetFromJsonAsync<List<PlayLiveSessionDto>>(playlistDto?.LiveSessionJsonPath!);
                    if (liveJson != null)
                    {
                        // Live sessions have no snapshot, so after a refresh they take the
                        // downloaded values.
                        liveJson.ForEach(PrepareLiveSession);
                        await run.AddRangeAsync(liveJson);
                        await run.SaveChangesAsync(default);
                    }
                }
            }

            collectionId = playlistDto.CollectionId;
            await LoadPlaylistItems("");
        }
        catch (Exception ex)
        {
            // Any failure, including a failed HTTP download, goes to the handler. Rows saved
            // before the failure stay in the database.
            ExceptionHandler.Handle(ex);
        }
        finally
        {
            // The loading flag is cleared on both success and failure.
            isLoading = false;
        }
    }
    #endregion
    #endregion
}
