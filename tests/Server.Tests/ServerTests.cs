using System.Collections.Concurrent;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Welsatro.Shared;
using Welsatro.Shared.Controllers;
using Welsatro.Shared.Controllers.Analytics;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Server.Tests;

/// <summary>The stand-in server, seeded from its sample data, called through Welsatro.Shared's typed clients.</summary>
public class ServerTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    class PassThroughPrerenderState : IPrerenderStateService
    {
        public Task<T?> GetValue<T>(Func<Task<T?>> factory, int lineNumber = 0, string memberName = "", string filePath = "") => factory();
        public Task<T?> GetValue<T>(string key, Func<Task<T?>> factory) => factory();
        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    const string Quiz = "e7a3b9c1-2d4e-4f5a-8b6c-7d8e9f0a1b01", Course = "5b2f6a10-8c3e-4d71-9e2a-6f1c3b8d2a01", SampleTheoryAttempt = "a5d0c3b2-6e1f-4a7b-9c8d-2e3f4a5b6c01";

    // The S3 the server reads the clients' attempt JSON from: the objects put here, served by path (bucket/key).
    static readonly ConcurrentDictionary<string, string> s3Objects = new();
    static readonly Lazy<string> s3Url = new(() =>
    {
        var s3 = WebApplication.Create(["--urls", "http://127.0.0.1:0"]);
        s3.MapGet("/{**path}", (string path) => s3Objects.TryGetValue(path, out var body) ? Results.Text(body, "application/json") : Results.NotFound());
        s3.Start();
        return s3.Urls.First() + "/";
    });

    /// <summary>A server of its own (a fresh store) reading S3 from <see cref="s3Objects"/>.</summary>
    WebApplicationFactory<Program> Server() => factory.WithWebHostBuilder(b => b.UseSetting("S3:ServiceUrl", s3Url.Value).UseSetting("S3:Seed", "false"));

    ServiceProvider Clients(string? accessToken = null, WebApplicationFactory<Program>? server = null)
    {
        var http = (server ?? factory).CreateClient();
        if (accessToken is not null) http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        var services = new ServiceCollection();
        services.AddTypedHttpClients();
        services.AddSingleton(http);
        // AppJsonContext holds no identity DTOs yet: reflection fills in for those.
        services.AddSingleton(new JsonSerializerOptions(JsonSerializerDefaults.Web) { TypeInfoResolver = JsonTypeInfoResolver.Combine(AppJsonContext.Default, new DefaultJsonTypeInfoResolver()) });
        services.AddSingleton<IPrerenderStateService, PassThroughPrerenderState>();
        return services.BuildServiceProvider();
    }

    async Task<ServiceProvider> SignIn(WebApplicationFactory<Program> server, string user = "student", string? device = null) =>
        Clients((await Clients(null, server).GetRequiredService<IIdentityController>().SignIn(new() { UserName = user, Password = $"{user}-pass-1", DeviceInfo = device }, default)).AccessToken, server);

    static JsonObject Claims(string jwt)
    {
        var payload = jwt.Split('.')[1].Replace('-', '+').Replace('_', '/');
        return JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='))))!.AsObject();
    }

    [Fact]
    public async Task Sign_in_checks_the_password_and_issues_a_token_with_the_claims_the_client_reads()
    {
        var identity = Clients().GetRequiredService<IIdentityController>();

        var wrong = await identity.SignIn(new() { UserName = "student", Password = "wrong" }, default);
        var signedIn = await identity.SignIn(new() { UserName = "student", Password = "student-pass-1", DeviceInfo = "test" }, default);
        var refreshed = await identity.Refresh(new() { RefreshToken = signedIn.RefreshToken }, default);
        var reused = await identity.Refresh(new() { RefreshToken = signedIn.RefreshToken }, default);

        Assert.Null(wrong.AccessToken);
        var claims = Claims(signedIn.AccessToken!);
        Assert.Equal("1", claims["nameid"]!.ToString());
        Assert.Equal("student", claims["unique_name"]!.ToString());
        Assert.Equal("student@example.com", claims["email"]!.ToString());
        Assert.Equal(claims["session-id"]!.ToString(), Claims(refreshed.AccessToken!)["session-id"]!.ToString());
        Assert.Null(reused.AccessToken);
    }

    [Fact]
    public async Task Serial_key_activation_checks_the_key_and_lists_the_course_for_that_user_only()
    {
        var identity = Clients().GetRequiredService<IIdentityController>();
        var student = Clients((await identity.SignIn(new() { UserName = "student", Password = "student-pass-1" }, default)).AccessToken);
        var teacher = Clients((await identity.SignIn(new() { UserName = "teacher", Password = "teacher-pass-1" }, default)).AccessToken);
        var activation = student.GetRequiredService<IActivationLogController>();

        var expired = await activation.ActivateSerialKeyByTenant(new() { SerialKey = "PHY-MOTION-OLD", TenantId = AppConstants.TenantId }, default);
        var activated = await activation.ActivateSerialKeyByTenant(new() { SerialKey = "phy-motion-0002", TenantId = AppConstants.TenantId }, default);
        var taken = await teacher.GetRequiredService<IActivationLogController>().ActivateSerialKeyByTenant(new() { SerialKey = "PHY-MOTION-0002", TenantId = AppConstants.TenantId }, default);
        var courses = await student.GetRequiredService<IPlaylistUserController>().GetPlaylistUserByTenantId(AppConstants.TenantId, default);
        var teacherCourses = await teacher.GetRequiredService<IPlaylistUserController>().GetPlaylistUserByTenantId(AppConstants.TenantId, default);

        Assert.Null(expired.ActivationId);
        Assert.NotNull(expired.Message);
        Assert.NotEqual(0, activated.ActivationId ?? 0);
        Assert.Null(taken.ActivationId);
        var course = Assert.Single(courses.Items);
        Assert.Equal("PHY-MOTION-0002", course.SerialKeyName);
        Assert.Equal(activated.ActivationId, course.ActivationId);
        Assert.Empty(teacherCourses.Items);
    }

    [Fact]
    public async Task Analytics_rows_carry_an_id_and_the_type_of_their_content()
    {
        using var server = Server();
        var student = await SignIn(server);
        await student.GetRequiredService<IAnalyticsLogController>().InsertBulkAnalyticsLog([
            new() { ContentId = Guid.Parse("c4e1d2f3-1a2b-4c3d-8e4f-0a1b2c3d4e01"), PlaylistId = Guid.Parse(Course), Opens = 1, TimeSpentInSeconds = 90 },
            new() { ContentId = Guid.Parse("c4e1d2f3-1a2b-4c3d-8e4f-0a1b2c3d4e02"), PlaylistId = Guid.Parse(Course), Opens = 1, TimeSpentInSeconds = 30 },
            new() { ContentId = Guid.Parse("c4e1d2f3-1a2b-4c3d-8e4f-0a1b2c3d4e03"), PlaylistId = Guid.Parse(Course), Opens = 1, TimeSpentInSeconds = 10 }]);

        var rows = (await student.GetRequiredService<IAnalyticsController>().AnalyticsList()).Data;

        Assert.Equal(3, rows.Select(r => r.Id).OfType<int>().Distinct().Count());
        // named as the playlist report groups them
        Assert.Equal([EMediaType.Video, EMediaType.PDFFile, EMediaType.HTMLFile], rows.Select(r => r.ContentType));
    }

    [Fact]
    public async Task An_unknown_course_or_a_private_one_asked_by_a_guest_is_answered_with_null()
    {
        var guest = Clients().GetRequiredService<IPlaylistController>();
        var student = (await SignIn(factory)).GetRequiredService<IPlaylistController>();

        guest.AddQueryString("playlistId", Course);
        var privateToGuest = await guest.GetPublicPlaylistWithPlaylistId(default);
        student.AddQueryString("playlistId", Guid.NewGuid());
        var unknown = await student.PlaylistByPlaylistId(default);

        Assert.Null(privateToGuest);
        Assert.Null(unknown);
    }

    [Fact]
    public async Task An_attempts_result_is_ready_once_it_has_ended()
    {
        using var server = Server();
        var student = await SignIn(server);
        var attempts = student.GetRequiredService<IExamAttemptController>();
        var id = Guid.NewGuid();
        await attempts.StartExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });
        var running = await student.GetRequiredService<IUserExamAttemptController>().WithQuery($"attemptId={id}").UserExamAttemptListWithAttemptId(default);
        await attempts.EndExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });
        var ended = await student.GetRequiredService<IUserExamAttemptController>().WithQuery($"attemptId={id}").UserExamAttemptListWithAttemptId(default);

        Assert.Equal((short)0, running.EResultStatus);
        Assert.Equal((short)1, ended.EResultStatus);
    }

    [Fact]
    public async Task Ending_an_mcq_attempt_marks_its_answers_against_the_exams_keys()
    {
        using var server = Server();
        var student = await SignIn(server);
        var attempts = student.GetRequiredService<IExamAttemptController>();
        var id = Guid.NewGuid();
        s3Objects[$"rioexamuserattempts/attemptDataDto_{id}.json"] = JsonSerializer.Serialize(new AttemptDataDto[]
        {
            new() { AttemptId = id, QuestionId = 1, SelectedOptions = ["1002"], UserDisplayName = "" },   // right
            new() { AttemptId = id, QuestionId = 2, SelectedOptions = ["1003"], UserDisplayName = "" },   // wrong
            new() { AttemptId = id, QuestionId = 3, SelectedOptions = ["1005"], UserDisplayName = "" },   // right
        });
        await attempts.StartExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });
        await attempts.UpdateExam(new() { Id = id, ExamId = Guid.Parse(Quiz), ExamAttemptJson = $"{s3Url.Value}rioexamuserattempts/attemptDataDto_{id}.json" });
        await attempts.EndExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });

        var result = Assert.Single((await student.GetRequiredService<IUserExamAttemptController>().UserExamAttemptByTenantList(new(), default)).Items);
        Assert.Equal((2f, 3f, 2, 1), (result.MarksObtained, result.OutOfMarks, result.Correct, result.Wrong));
        Assert.Equal(66.7f, result.Percentage!.Value, 0.1f);
        Assert.Equal([1f, 0f, 1f], result.AttemptData!.Select(a => a.MarksObtained));
    }

    [Fact]
    public async Task The_teachers_check_marks_the_theory_attempt_and_shows_it_checked_with_its_result_to_the_student()
    {
        using var server = Server();
        var teacher = await SignIn(server, "teacher");
        var student = await SignIn(server, "student2");
        var id = Guid.Parse(SampleTheoryAttempt);
        s3Objects[$"welsatro/checked_{id}.json"] = JsonSerializer.Serialize(new AttemptDto
        {
            AttemptId = id, MarksObtained = 7, AttemptData = [
                new() { AttemptId = id, QuestionId = 4, MarksObtained = 4, TeacherNote = "Direction missing", UserDisplayName = "" },
                new() { AttemptId = id, QuestionId = 5, MarksObtained = 3, UserDisplayName = "" },
                new() { AttemptId = id, QuestionId = 6, MarksObtained = 2, IsEnabled = false, UserDisplayName = "" }],
        });

        await teacher.GetRequiredService<IExamAttemptController>().ChangeStatus(new()
        {
            ExamAttemptId = id, ETheoryExamStatus = (int)ETheoryExamStatus.Completed, TeacherNote = "Good", TeacherSheet = $"{s3Url.Value}welsatro/checked_{id}.pdf",
            ExamAttemptJson = $"{s3Url.Value}welsatro/checked_{id}.json", EndDate = DateTime.UtcNow,
        });

        var attempt = Assert.Single((await student.GetRequiredService<IExamAttemptController>().WithQuery("ExamType=1").GetExamAttemptUserList()).Items);
        Assert.Equal((ETheoryExamStatus.Checked, "1", 7, 70f), (attempt.ETheoryExamStatus, attempt.ResultStatus, attempt.MarksObtained, attempt.Percentage));
        var result = await student.GetRequiredService<IUserExamAttemptController>().WithQuery($"attemptId={id}").UserExamAttemptListWithAttemptId(default);
        Assert.Equal([4f, 3f, 2f], result.AttemptData!.Select(a => a.MarksObtained));
    }

    [Fact]
    public async Task An_attempt_takes_the_name_course_and_marks_its_request_leaves_out_from_the_exam()
    {
        using var server = Server();
        var attempts = (await SignIn(server)).GetRequiredService<IExamAttemptController>();
        var id = Guid.NewGuid();

        await attempts.StartExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });
        var attempt = await attempts.Get(id);

        Assert.Equal(("Motion quiz", Guid.Parse(Course), "Physics: Motion", 3), (attempt!.ExamName, attempt.PlaylistId, attempt.PlaylistName, attempt.MaxMarks));
    }

    [Fact]
    public async Task An_ended_attempt_counts_once_towards_the_attempts_used()
    {
        using var server = Server();
        var student = await SignIn(server);
        var attempts = student.GetRequiredService<IExamAttemptController>();
        var id = Guid.NewGuid();
        await attempts.StartExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });
        await attempts.EndExam(new() { Id = id, ExamId = Guid.Parse(Quiz) });

        // ExamInitPage adds the two
        var used = (await student.GetRequiredService<IUserExamAttemptController>().WithQuery($"examId={Quiz}").UserExamAttemptCount(default)).UserExamAttemptCount;
        var listed = (await attempts.WithQuery("ExamType=0").GetExamAttemptUserList()).Items.Count(a => a.ExamId == Guid.Parse(Quiz));

        Assert.Equal(1, used + listed);
    }

    [Fact]
    public async Task The_content_lock_is_kept_per_device()
    {
        using var server = Server();
        Dictionary<string, object> start = new() { ["playlistId"] = Guid.Parse(Course) };
        var first = await (await SignIn(server, device: "Laptop")).GetRequiredService<IUserController>().UpdateSessionForStart(start, default);

        var again = await (await SignIn(server, device: "Laptop")).GetRequiredService<IUserController>().UpdateSessionForStart(start, default);
        var other = await (await SignIn(server, device: "Phone")).GetRequiredService<IUserController>().UpdateSessionForStart(start, default);

        Assert.Equal((true, true), (first.Success, again.Success));
        Assert.Equal((false, "Laptop"), (other.Success, other.DeviceInfo));
    }
}
