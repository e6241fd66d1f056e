using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Server.Tests;

/// <summary>The stand-in server, seeded from its sample data, called through 004's typed clients.</summary>
public class ServerTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    class PassThroughPrerenderState : IPrerenderStateService
    {
        public Task<T?> GetValue<T>(Func<Task<T?>> factory, int lineNumber = 0, string memberName = "", string filePath = "") => factory();
        public Task<T?> GetValue<T>(string key, Func<Task<T?>> factory) => factory();
        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    ServiceProvider Clients(string? accessToken = null)
    {
        var http = factory.CreateClient();
        if (accessToken is not null) http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        var services = new ServiceCollection();
        services.AddTypedHttpClients();
        services.AddSingleton(http);
        // AppJsonContext holds no identity DTOs yet: reflection fills in for those.
        services.AddSingleton(new JsonSerializerOptions(JsonSerializerDefaults.Web) { TypeInfoResolver = JsonTypeInfoResolver.Combine(AppJsonContext.Default, new DefaultJsonTypeInfoResolver()) });
        services.AddSingleton<IPrerenderStateService, PassThroughPrerenderState>();
        return services.BuildServiceProvider();
    }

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
}
