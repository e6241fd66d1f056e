// The playlist page in a bUnit context with the project's registration (the offline store on a temporary folder), recording doubles for the
// backend controllers and the device, and a small HTTP server on 127.0.0.1 serving the course documents and content files.
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using AuthenticationManager = Welsatro.Client.Core.Services.AuthenticationManager;
using System.Net.Sockets;
using System.Text.Json;
using System.Security.Claims;
using Bunit;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Components.Pages.Playlists;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Core.Tests.Exams;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Enums;

// DownloadManager's lists and AppConstants.DownloadsFolder are static, replaced by every new context: test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welsatro.Client.Core.Tests.Playlists;

public abstract class PlaylistTestBase : BunitContext, IAsyncLifetime
{
    protected const int UserId = 7;
    protected readonly string Folder = Directory.CreateTempSubdirectory("playlists-").FullName;
    protected readonly List<Exception> Errors = new();
    protected readonly ClaimsPrincipal User;
    protected readonly Guid PlaylistId = Guid.NewGuid();
    protected readonly Guid VideoId = Guid.NewGuid();
    protected readonly Fake<IPlaylistController> PlaylistApi = Fake<IPlaylistController>.Create();
    protected readonly Fake<IContentMediaController> MediaApi = Fake<IContentMediaController>.Create();
    protected readonly Fake<IContentCommentController> CommentApi = Fake<IContentCommentController>.Create();
    protected readonly Fake<IUserController> UserApi = Fake<IUserController>.Create();
    protected readonly MemoryStorage Storage = new();
    protected readonly Dictionary<string, (byte[] Body, int ChunkDelayMs)> Files = new();
    protected readonly string ServerUrl;
    protected string Platform = "browser";
    private readonly HttpListener listener = new();

    protected PlaylistTestBase()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        ServerUrl = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        listener.Prefixes.Add(ServerUrl);
        listener.Start();
        _ = Serve();

        AppConstants.DownloadsFolder = Path.Combine(Folder, "downloads");
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);   // slow machines
        JSInterop.Mode = JSRuntimeMode.Loose;
        var token = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(
            claims: [new Claim("nameid", UserId.ToString()), new Claim("unique_name", "student")], expires: DateTime.UtcNow.AddHours(1)));
        User = AuthenticationManager.ParseAccessToken(token);
        var comments = new List<CommentListEntity>();
        CommentApi.ReturnsAsync("GetContentComment", _ => new PagedResult<CommentListEntity>(comments.ToArray(), comments.Count))
            .ReturnsAsync("Create", a => { var r = (CommentCreateRequestDto)a[0]!; comments.Add(new() { CommentText = r.CommentText, UserName = r.UserName, CommentTime = DateTime.UtcNow }); return new CommentCreateResponseDto(); });
        MediaApi.ReturnsAsync("RetrieveVod", a => new VodResponseDto { streamingUrl = $"{ServerUrl}vod/{((VodRequestDto)a[0]!).ContentId}.m3u8", thumbnailurl = "" })
            .Returns<Task<string>>("RetrieveQuiz", _ => Task.FromException<string>(new HttpRequestException("no quiz")));
        UserApi.ReturnsAsync("UpdateSessionForStart", _ => new SessionLocker { Success = true });
        Services.AddSingleton(Fake<IBitDeviceCoordinator>.Create().Returns("GetPlatformNameAsync", _ => Task.FromResult(Platform)).ReturnsAsync("GetScreenCountAsync", _ => 1).Object);
        Services.AddSingleton(PlaylistApi.Object);
        Services.AddSingleton(MediaApi.Object);
        Services.AddSingleton(CommentApi.Object);
        Services.AddSingleton(UserApi.Object);
        Services.AddSingleton(Fake<Welsatro.Shared.Controllers.Time.IDeviceTimeInfoController>.Create().Object);
        Services.AddSingleton(Fake<IContentLikesDislikesController>.Create().Object);
        Services.AddSingleton(Fake<IContainerService>.Create().Object);
        Services.AddSingleton(Fake<ILocalHttpServer>.Create().Object);
        Services.AddSingleton(listener);   // closed with the context
        Services.AddSingleton<IStorageService>(Storage);
        Services.AddSingleton(Fake<IAuthTokenProvider>.Create().ReturnsAsync<string?>("GetAccessToken", _ => token).Object);
        Services.AddSingleton(Fake<IExceptionHandler>.Create().Returns<object?>("Handle", a => { Errors.Add((Exception)a[0]!); return null; }).Object);
        Services.AddSingleton<LazyAssemblyLoader>();
        Services.AddClientCoreProjectServices(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["AppDataFolder"] = Folder, ["ServerAddress"] = ServerUrl, ["S3:ServiceUrl"] = ServerUrl }).Build());
        Services.AddScoped(sp => new HttpClient(sp.GetRequiredService<HttpMessageHandler>()) { BaseAddress = new Uri(ServerUrl) });   // over bUnit's placeholder
        Services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthenticationManager>());
        Renderer.SetRendererInfo(new Microsoft.AspNetCore.Components.RendererInfo("Server", isInteractive: true));
    }

    public Task InitializeAsync() => Task.CompletedTask;

    Task IAsyncLifetime.DisposeAsync() => ((IAsyncDisposable)this).DisposeAsync().AsTask();

    protected OfflineDbContext Db() => Services.GetRequiredService<IDbContextFactory<OfflineDbContext>>().CreateDbContext();

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            var context = await listener.GetContextAsync();
            _ = Task.Run(async () =>
            {
                using var response = context.Response;
                if (!Files.TryGetValue(context.Request.Url!.AbsolutePath, out var file)) { response.StatusCode = 404; return; }
                response.ContentLength64 = file.Body.Length;
                for (var i = 0; i < file.Body.Length; i += 8192)
                {
                    await response.OutputStream.WriteAsync(file.Body.AsMemory(i, Math.Min(8192, file.Body.Length - i)));
                    await Task.Delay(file.ChunkDelayMs);
                }
            });
        }
    }

    protected void ServeJson(string path, object value) => Files[path] = (JsonSerializer.SerializeToUtf8Bytes(value, new JsonSerializerOptions(JsonSerializerDefaults.Web)), 0);

    /// <summary>Bytes that pass the download manager's data check (byte i holds i mod 256).</summary>
    protected static byte[] FileOf(int size) => Enumerable.Range(0, size).Select(i => (byte)i).ToArray();

    protected PlayContentDto Video(EMediaType type = EMediaType.VIDEO, string? status = null) => new()
    {
        Id = 1, ContentId = VideoId, PlaylistId = PlaylistId, PlaylistName = "Physics", LocalUserId = UserId, Ordering = 1, ContentName = "Intro video",
        ContentEMediaType = type, EVisibility = EVisibility.Class, ContentDurationInSeconds = 120, Status = status,
        ContentDownloadFilePrimaryUrl = $"{ServerUrl}files/intro.mp4",
    };

    /// <summary>The course as the store keeps it once opened, with an activation that ends as given.</summary>
    protected void SeedCourse(DateTime? activationEnds, params Content[] items)
    {
        using var db = Db();
        db.Playlists.Add(new PlaylistDto { PlaylistId = PlaylistId, Name = "Physics", LocalUserId = UserId, EVisibility = EVisibility.Private });
        db.Activations.Add(new ActivationDetail { SerialKey = "KEY-1", PlaylistId = PlaylistId, DateOfExpiry = activationEnds });
        db.AddRange(items);
        db.SaveChanges();
    }

    protected IRenderedComponent<PlaylistPage> Open(Guid? contentId = null)
        => Render<PlaylistPage>(p => p.Add(c => c.PlaylistId, PlaylistId).Add(c => c.ContentId, contentId).AddCascadingValue(Task.FromResult(new AuthenticationState(User))));
}
