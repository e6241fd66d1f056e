using System.Collections.Concurrent;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.Identity;

namespace Welsatro.Server.Tests;

/// <summary>The client's own registration, identity client and auth manager against the stand-in server.</summary>
public class ClientSignInTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    class MemoryStorage : IStorageService
    {
        private readonly ConcurrentDictionary<string, string> items = new();
        public ValueTask SetItem(string key, string value, bool persistent = true) { items[key] = value; return ValueTask.CompletedTask; }
        public ValueTask<string> GetItem(string key) => ValueTask.FromResult(items.GetValueOrDefault(key)!);
        public ValueTask<bool> IsPersistent(string key) => ValueTask.FromResult(true);
        public ValueTask RemoveItem(string key) { items.TryRemove(key, out _); return ValueTask.CompletedTask; }
    }

    [Fact]
    public async Task Signing_in_stores_the_tokens_and_the_auth_manager_knows_the_user()
    {
        var configuration = new ConfigurationBuilder().AddClientConfigurations().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ServerAddress"] = factory.Server.BaseAddress.ToString(),
            ["AppDataFolder"] = Directory.CreateTempSubdirectory("client-").FullName
        }).Build();
        var services = new ServiceCollection();
        services.AddClientCoreProjectServices(configuration);
        services.AddSingleton<IStorageService, MemoryStorage>();
        services.AddKeyedScoped<HttpMessageHandler>("WelsatroPrimaryHandler", (_, _) => factory.Server.CreateHandler());
        await using var provider = services.BuildServiceProvider();
        await using var scope = provider.CreateAsyncScope();
        var identity = scope.ServiceProvider.GetRequiredService<IIdentityController>();
        var authManager = scope.ServiceProvider.GetRequiredService<AuthenticationManager>();

        var refused = await Assert.ThrowsAsync<HttpRequestException>(() => identity.SignIn(new() { UserName = "student", Password = "wrong" }, default));
        await authManager.StoreTokens(await identity.SignIn(new() { UserName = "student", Password = "student-pass-1" }, default));
        var user = (await authManager.GetAuthenticationStateAsync()).User;

        Assert.Equal("Invalid user name or password.", refused.Message);
        Assert.True(user.IsAuthenticated());
        Assert.Equal(1, user.GetUserId());
        Assert.Equal("student", user.GetUserName());
    }
}
