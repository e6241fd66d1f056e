using System.Globalization;
using Bunit;
using Downloader;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages.Players;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Tests.Playlists;

public class PlaylistPageTests : PlaylistTestBase
{
    private string? StoredStatus() => Db().PlayContents.Single(c => c.ContentId == VideoId).Status;

    [Fact]
    public void Opening_a_course_fetches_it_and_lists_its_modules_and_their_items()
    {
        ServeJson("/collections.json", new[] { new PlayCollectionDto { Id = 1, Name = "Module 1: Motion", TotalContentInCollection = 2 } });
        ServeJson("/contents.json", new[] { new PlayContentDto { Id = 1, ContentId = VideoId, PlaylistId = PlaylistId, CollectionId = 1, Ordering = 1, ContentName = "Intro video", ContentEMediaType = EMediaType.VIDEO } });
        ServeJson("/exams.json", new[] { new PlayExamDto { Id = 1, ExamId = Guid.NewGuid(), PlaylistId = PlaylistId, CollectionId = 1, Ordering = 2, ExamName = "Motion quiz" } });
        PlaylistApi.ReturnsAsync("PlaylistByPlaylistId", _ => new PlaylistDto
        {
            PlaylistId = PlaylistId, Name = "Physics", CollectionJsonPath = $"{ServerUrl}collections.json", ContentJsonPath = $"{ServerUrl}contents.json", ExamJsonPath = $"{ServerUrl}exams.json",
        });

        var page = Open();
        page.WaitForAssertion(() => Assert.Contains("Module 1: Motion", page.Find(".modules-container").TextContent));
        page.Find(".module-card").Click();

        page.WaitForAssertion(() => Assert.Equal(["Intro video", "Motion quiz"], page.FindAll(".content-title, .exam-title").Select(e => e.TextContent)));
        Assert.Equal(["Physics", "Module 1: Motion"], page.FindAll(".content-breadcrumb button").Select(b => b.TextContent));
        Assert.Equal(UserId, Db().PlayContents.Single().LocalUserId);
        Assert.Empty(Errors);
    }

    [Fact]
    public async Task Playing_a_video_asks_for_the_vod_and_logs_the_view()
    {
        SeedCourse(DateTime.Now.AddDays(30), Video());

        var page = Open(VideoId);
        var player = page.WaitForComponent<VodPlayer>();
        Assert.Equal($"{ServerUrl}vod/{VideoId}.m3u8", player.Instance.Source);
        Assert.Contains(MediaApi.Calls, c => c.Name == "RetrieveVod");
        Assert.Contains(UserApi.Calls, c => c.Name == "UpdateSessionForStart");

        await page.InvokeAsync(() => player.Instance.PlayerjsEvents("start", "playerjs-player", ""));
        await WaitFor(() => Task.FromResult(Db().AnalyticsLogs.Any()));
        var log = Db().AnalyticsLogs.Single();
        Assert.Equal((VideoId, UserId, 1), (log.ContentId, log.UserId, log.Opens));
        Assert.Empty(Errors);
    }

    [Fact]
    public async Task A_comment_posted_shows_in_the_list()
    {
        SeedCourse(DateTime.Now.AddDays(30), Video());
        var page = Open(VideoId);
        page.WaitForComponent<VodPlayer>();

        await page.InvokeAsync(() => page.FindAll("[role=tab]").Single(t => t.TextContent == "Comments").Click());
        Assert.Contains("No comments yet", page.Markup);
        await page.InvokeAsync(() => page.Find("textarea.comment-input").Change("Clear explanation, thanks"));
        await page.InvokeAsync(() => page.Find(".submit-comment-btn").Click());

        page.WaitForAssertion(() => Assert.Equal("Clear explanation, thanks", page.Find(".comment-item .comment-content").TextContent.Trim()));
        Assert.Equal("student", page.Find(".comment-item .user-name").TextContent);
        Assert.Empty(Errors);
    }

    [Fact]
    public async Task A_download_runs_to_completed_and_its_status_lands_in_the_store()
    {
        Platform = "windows";
        Files["/files/intro.mp4"] = (FileOf(50_000), 0);
        SeedCourse(DateTime.Now.AddDays(30), Video(EMediaType.Video));
        var page = Open();

        page.WaitForAssertion(() => page.FindAll(".content-card button").Single(b => b.InnerHtml.Contains("SaveToMobile")).Click());

        await WaitFor(() => Task.FromResult(StoredStatus() == DownloadStatus.Completed.ToString()));
        Assert.Equal(FileOf(50_000), File.ReadAllBytes(Path.Combine(Folder, "downloads", "Physics", "intro.mp4")));
        Assert.Empty(Errors);
    }

    [Fact]
    public void A_content_not_being_downloaded_shows_no_download_progress()
    {
        SeedCourse(DateTime.Now.AddDays(30), Video());

        var page = Open();

        page.WaitForAssertion(() => Assert.Contains("visibility:hidden", page.Find(".content-card .bit-prg").GetAttribute("style")));
    }

    [Fact]
    public async Task A_paused_download_stops_until_it_is_resumed()
    {
        Platform = "windows";
        Files["/files/intro.mp4"] = (FileOf(400_000), 40);
        SeedCourse(DateTime.Now.AddDays(30), Video(EMediaType.Video));
        Open().WaitForAssertion(() => Assert.Single(Db().PlayContents));
        var bus = Services.GetRequiredService<PubSubService>();
        var downloads = Services.GetRequiredService<DownloadManager>();
        var file = Path.Combine(Folder, "downloads", "Physics", "intro.mp4");

        var stored = Db().PlayContents.Single();
        bus.Publish("DOWNLOAD", stored);
        await WaitFor(async () => (await downloads.GetDownloads()).SingleOrDefault()?.Progress > 0 && File.Exists(file));
        bus.Publish("PAUSE", stored);
        Assert.Equal(DownloadStatus.Paused, (await downloads.GetDownloads()).Single().Status);
        await Task.Delay(200);
        var pausedAt = new FileInfo(file).Length;
        await Task.Delay(500);
        Assert.Equal(pausedAt, new FileInfo(file).Length);
        Assert.Null(StoredStatus());

        bus.Publish("RESUME", stored);
        await WaitFor(() => Task.FromResult(StoredStatus() == DownloadStatus.Completed.ToString()));
        Assert.Equal(400_000, new FileInfo(file).Length);
        Assert.Empty(Errors);
    }

    [Fact]
    public void A_course_open_on_another_device_is_refused_with_that_device_named()
    {
        UserApi.ReturnsAsync("UpdateSessionForStart", _ => new SessionLocker { Success = false, DeviceInfo = "Laptop-2" });
        SeedCourse(DateTime.Now.AddDays(30), Video());

        var page = Open(VideoId);

        page.WaitForAssertion(() => Assert.Contains("Please close your session on device: Laptop-2", page.Find("[role=dialog]").TextContent));
        Assert.DoesNotContain(MediaApi.Calls, c => c.Name == "RetrieveVod");
    }

    [Fact]
    public async Task Offline_a_downloaded_content_plays_only_within_a_day_of_the_last_time_online()
    {
        UserApi.Returns<Task<SessionLocker>>("UpdateSessionForStart", _ => Task.FromException<SessionLocker>(new HttpRequestException("offline")));
        await Storage.SetItem($"{UserId}_{PlaylistId}_IsFirstContent", false.ToString());
        await Storage.SetItem($"{UserId}_timestamp", DateTimeOffset.Now.AddHours(-25).ToString());
        SeedCourse(DateTime.Now.AddDays(30), Video(status: DownloadStatus.Completed.ToString()));

        var page = Open(VideoId);

        page.WaitForAssertion(() => Assert.Contains("internet is required at least once in 24 hours", page.Find("[role=dialog]").TextContent));
        Assert.DoesNotContain(MediaApi.Calls, c => c.Name == "RetrieveVod");
    }

    [Fact]
    public void An_expired_activation_refuses_the_content()
    {
        SeedCourse(DateTime.Now.AddDays(-1), Video());

        var page = Open(VideoId);

        page.WaitForAssertion(() => Assert.Contains("Your activation of this course has expired.", page.Find("[role=dialog]").TextContent));
        Assert.DoesNotContain(MediaApi.Calls, c => c.Name == "RetrieveVod");
        Assert.DoesNotContain(UserApi.Calls, c => c.Name == "UpdateSessionForStart");
    }

    [Fact]
    public void A_pdf_item_opens_in_the_pdf_viewer()
    {
        var notes = Video(EMediaType.PDF);
        notes.ContentDownloadFileFallback1Url = $"{ServerUrl}files/notes.pdf";
        SeedCourse(DateTime.Now.AddDays(30), notes);

        Open(VideoId).WaitForAssertion(() => Assert.EndsWith("/pdfviewer", Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri));
        Assert.Equal(notes.ContentDownloadFileFallback1Url, Welsatro.Shared.AppConstants.LocalFilePath);
        Assert.Empty(Errors);
    }

    [Fact]
    public async Task A_download_of_another_item_leaves_the_playing_video_in_place()
    {
        Files["/files/notes.pdf"] = (FileOf(200_000), 20);
        var notes = Video(EMediaType.PDF);
        (notes.Id, notes.ContentId, notes.Ordering, notes.ContentDownloadFilePrimaryUrl) = (2, Guid.NewGuid(), 2, $"{ServerUrl}files/notes.pdf");
        SeedCourse(DateTime.Now.AddDays(30), Video(), notes);
        var page = Open(VideoId);
        page.WaitForComponent<VodPlayer>();

        Services.GetRequiredService<PubSubService>().Publish("DOWNLOAD", Db().PlayContents.Single(c => c.Id == 2));
        await WaitFor(() => Task.FromResult(Db().PlayContents.Single(c => c.Id == 2).Status == DownloadStatus.Completed.ToString()));

        page.WaitForAssertion(() => Assert.Single(page.FindComponents<VodPlayer>()));
        Assert.Empty(Errors);
    }

    [Fact]
    public async Task A_download_still_running_when_the_page_closes_lands_in_the_store()
    {
        Platform = "windows";
        Files["/files/intro.mp4"] = (FileOf(400_000), 20);
        SeedCourse(DateTime.Now.AddDays(30), Video(EMediaType.Video));
        var page = Open();

        page.WaitForAssertion(() => page.FindAll(".content-card button").Single(b => b.InnerHtml.Contains("SaveToMobile")).Click());
        await DisposeComponentsAsync();

        await WaitFor(() => Task.FromResult(StoredStatus() == DownloadStatus.Completed.ToString()));
    }

    [Fact]
    public void An_exam_not_yet_released_and_without_expiry_does_not_open()
    {
        var examId = Guid.NewGuid();
        SeedCourse(DateTime.Now.AddDays(30), new PlayExamDto { Id = 1, ExamId = examId, PlaylistId = PlaylistId, LocalUserId = UserId, Ordering = 1, ExamName = "Motion quiz",
            EVisibility = EVisibility.Public, ReleaseDate = DateTimeOffset.UtcNow.AddDays(3) });

        var page = Open(examId);

        page.WaitForAssertion(() => Assert.Contains("Not Yet Released", page.Find("[role=dialog]").TextContent));
        Assert.DoesNotContain("init-exam", Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri);
    }

    [Fact]
    public async Task A_video_saved_in_its_last_seconds_starts_again_and_its_time_is_read_in_any_culture()
    {
        var video = Video();
        video.SeekTo = 115;   // of 120 s
        SeedCourse(DateTime.Now.AddDays(30), video);
        var page = Open(VideoId);
        var player = page.WaitForComponent<VodPlayer>();

        page.WaitForAssertion(() => Assert.Equal(0, JSInterop.Invocations["BitPlayerJSUtils.seek"].Single().Arguments[0]));
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");   // a comma before the decimals
        try { await page.InvokeAsync(() => player.Instance.PlayerjsEvents("time", "playerjs-player", "42.7")); }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(42, player.Instance.PlayContentDto.SeekTo);
    }

    [Fact]
    public async Task A_closed_player_is_released_by_the_script()
    {
        SeedCourse(DateTime.Now.AddDays(30), Video());
        var page = Open(VideoId);
        page.WaitForComponent<VodPlayer>();
        page.WaitForAssertion(() => Assert.NotEmpty(JSInterop.Invocations["BitPlayerJSUtils.init"]));
        var reference = (Microsoft.JSInterop.DotNetObjectReference<VodPlayer>)JSInterop.Invocations["BitPlayerJSUtils.init"][0].Arguments[0]!;

        await DisposeComponentsAsync();

        Assert.Throws<ObjectDisposedException>(() => reference.Value);
    }

    private static async Task WaitFor(Func<Task<bool>> condition)
    {
        for (var i = 0; i < 200 && !await condition(); i++) await Task.Delay(50);
        Assert.True(await condition());
    }
}
