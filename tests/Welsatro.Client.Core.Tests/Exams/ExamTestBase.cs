// A bUnit context with the project's own registration (the offline store on a temporary folder) and recording doubles for what lies outside (S3, the backend controllers, the device).
using System.IdentityModel.Tokens.Jwt;
using System.Reflection;
using System.Security.Claims;
using Amazon.S3;
using Bunit;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Dtos.Identity;

namespace Welsatro.Client.Core.Tests.Exams;

/// <summary>A double of T: each call is logged and answered by the handler set for its name, else by a default value.</summary>
public class Fake<T> : DispatchProxy where T : class
{
    public readonly Dictionary<string, Func<object?[], object?>> On = new();
    public readonly List<(string Name, object?[] Args)> Calls = new();
    public T Object => (T)(object)this;

    public static Fake<T> Create() => (Fake<T>)(object)DispatchProxy.Create<T, Fake<T>>();

    public Fake<T> Returns<TResult>(string name, Func<object?[], TResult> answer)
    {
        On[name] = args => answer(args);
        return this;
    }

    public Fake<T> ReturnsAsync<TResult>(string name, Func<object?[], TResult> answer)
    {
        On[name] = args => Task.FromResult(answer(args));
        return this;
    }

    protected override object? Invoke(MethodInfo? method, object?[]? args)
    {
        lock (Calls) Calls.Add((method!.Name, args ?? []));
        if (On.TryGetValue(method.Name, out var answer)) return answer(args ?? []);
        var type = method.ReturnType;
        if (type == typeof(Task)) return Task.CompletedTask;
        if (type == typeof(ValueTask)) return ValueTask.CompletedTask;
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
        {
            var result = type.GenericTypeArguments[0];
            return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(result)
                .Invoke(null, [result.IsValueType ? Activator.CreateInstance(result) : null]);
        }
        return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
    }
}

public sealed class MemoryStorage : IStorageService
{
    private readonly Dictionary<string, string> items = new();
    public ValueTask SetItem(string key, string value, bool persistent = true) { items[key] = value; return ValueTask.CompletedTask; }
    public ValueTask<string> GetItem(string key) => ValueTask.FromResult(items.GetValueOrDefault(key)!);
    public ValueTask<bool> IsPersistent(string key) => ValueTask.FromResult(true);
    public ValueTask RemoveItem(string key) { items.Remove(key); return ValueTask.CompletedTask; }
}

public abstract class ExamTestBase : BunitContext
{
    protected const int UserId = 7;
    protected readonly string Folder = Directory.CreateTempSubdirectory("exams-").FullName;
    protected readonly Fake<IAmazonS3> S3 = Fake<IAmazonS3>.Create();
    protected readonly Fake<IExamAttemptController> AttemptApi = Fake<IExamAttemptController>.Create();
    protected readonly Fake<IUserExamAttemptController> UserAttemptApi = Fake<IUserExamAttemptController>.Create();
    protected readonly Fake<IFilePickerService> FilePicker = Fake<IFilePickerService>.Create();
    protected readonly List<Exception> Errors = new();
    protected readonly ClaimsPrincipal User;

    protected ExamTestBase()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        var token = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(
            claims: [new Claim("nameid", UserId.ToString()), new Claim("unique_name", "student")], expires: DateTime.UtcNow.AddHours(1)));
        User = AuthenticationManager.ParseAccessToken(token);

        Services.AddSingleton(Fake<IAuthTokenProvider>.Create().ReturnsAsync<string?>("GetAccessToken", _ => token).Object);
        Services.AddSingleton(Fake<IExceptionHandler>.Create().Returns<object?>("Handle", a => { Errors.Add((Exception)a[0]!); return null; }).Object);
        Services.AddSingleton(Fake<IBitDeviceCoordinator>.Create().ReturnsAsync("GetPlatformNameAsync", _ => "browser").ReturnsAsync("GetScreenCountAsync", _ => 1).Object);
        Services.AddSingleton(S3.Returns("get_Config", _ => new AmazonS3Config { ServiceURL = "http://127.0.0.1:4568/" }).Object);
        Services.AddSingleton(AttemptApi.Object);
        Services.AddSingleton(UserAttemptApi.Object);
        Services.AddSingleton(FilePicker.Object);
        Services.AddSingleton(Fake<IIdentityController>.Create().ReturnsAsync("SignIn", _ => new SignInResponseDto { AccessToken = token }).Object);
        Services.AddSingleton<IStorageService, MemoryStorage>();
        Services.AddSingleton<LazyAssemblyLoader>();
        Services.AddClientCoreProjectServices(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["AppDataFolder"] = Folder, ["ServerAddress"] = "http://127.0.0.1:5000/" }).Build());
        Services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthenticationManager>());   // over bUnit's placeholder
        Renderer.SetRendererInfo(new Microsoft.AspNetCore.Components.RendererInfo("Server", isInteractive: true));
    }

    protected Task<AuthenticationState> AuthState => Task.FromResult(new AuthenticationState(User));

    protected OfflineDbContext Db() => Services.GetRequiredService<IDbContextFactory<OfflineDbContext>>().CreateDbContext();

    protected string NavigatedTo => Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().Uri;
}
