using System.Net;
using System.Text;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Shared.Tests;

public class TypedHttpClientTests
{
    class RecordingHandler(string reply) : HttpMessageHandler
    {
        public List<(HttpRequestMessage Request, string? Body)> Requests { get; } = [];

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests.Add((request, request.Content is null ? null : await request.Content.ReadAsStringAsync(cancellationToken)));
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(reply, Encoding.UTF8, "application/json") };
        }
    }

    class PassThroughPrerenderState : IPrerenderStateService
    {
        public Task<T?> GetValue<T>(Func<Task<T?>> factory, int lineNumber = 0, string memberName = "", string filePath = "") => factory();
        public Task<T?> GetValue<T>(string key, Func<Task<T?>> factory) => factory();
        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    static ServiceProvider Services(RecordingHandler handler)
    {
        var services = new ServiceCollection();
        services.AddTypedHttpClients();
        services.AddSingleton(new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:5000/") });
        services.AddSingleton(new JsonSerializerOptions(JsonSerializerDefaults.Web) { TypeInfoResolver = AppJsonContext.Default });
        services.AddSingleton<IPrerenderStateService, PassThroughPrerenderState>();
        return services.BuildServiceProvider();
    }

    [Fact]
    public async Task Playlist_client_gets_its_route_and_reads_the_page_through_the_json_context()
    {
        var handler = new RecordingHandler("""{"items":[{"playlistId":"6f1d2c3b-0000-4000-8000-000000000001","name":"Algebra"}],"totalCount":7}""");
        var playlists = Services(handler).GetRequiredService<IPlaylistController>();

        var page = await playlists.GetPublicPlaylists(default);

        var (request, _) = Assert.Single(handler.Requests);
        Assert.Equal(HttpMethod.Get, request.Method);
        Assert.Equal("http://127.0.0.1:5000/api/Playlist/GetPublicPlaylists", request.RequestUri!.ToString());
        Assert.Equal(7, page.TotalCount);
        Assert.Equal("Algebra", Assert.Single(page.Items).Name);
    }

    [Fact]
    public async Task Query_string_goes_with_the_next_request_only()
    {
        var handler = new RecordingHandler("""{"items":[],"totalCount":0}""");
        var liveSessions = Services(handler).GetRequiredService<IPlaylistMediaController>();

        liveSessions.AddQueryString("tenant id", "a&b");
        await liveSessions.GetPlaylistMediaLiveSessions(default);
        await liveSessions.GetPlaylistMediaLiveSessions(default);

        Assert.Equal("?tenant%20id=a%26b", handler.Requests[0].Request.RequestUri!.Query);
        Assert.Equal("", handler.Requests[1].Request.RequestUri!.Query);
    }

    [Fact]
    public async Task Post_client_sends_its_body_and_names_the_action_for_the_handlers()
    {
        var handler = new RecordingHandler("\"attempt-1\"");
        var attempts = Services(handler).GetRequiredService<IExamAttemptController>();
        var examId = Guid.NewGuid();

        var reply = await attempts.EndExam(new EndAttemptStatusDto { ExamId = examId });

        var (request, body) = Assert.Single(handler.Requests);
        Assert.Equal(HttpMethod.Post, request.Method);
        Assert.EndsWith("/api/ExamAttempt/EndExam", request.RequestUri!.AbsolutePath);
        Assert.True(request.Options.TryGetValue(new HttpRequestOptionsKey<string>("ActionName"), out var action));
        Assert.Equal("EndExam", action);
        Assert.Contains($"\"examId\":\"{examId}\"", body);
        Assert.Equal("\"attempt-1\"", reply);
    }
}
