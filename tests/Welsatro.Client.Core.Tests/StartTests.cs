using System.Net;
using AuthenticationManager = Welsatro.Client.Core.Services.AuthenticationManager;
using System.Net.Sockets;
using System.Reflection;
using Amazon.S3;
using Amazon.S3.Model;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Welsatro.Client.Core.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Welsatro.Client.Core.Components;

namespace Welsatro.Client.Core.Tests;

/// <summary>The client as the BlazorWebView host starts it.</summary>
public sealed class StartTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("start-").FullName;

    private IConfiguration Configuration() => new ConfigurationBuilder().AddClientConfigurations()
        .AddInMemoryCollection(new Dictionary<string, string?> { ["AppDataFolder"] = folder }).Build();

    [Fact]
    public async Task The_registration_resolves_the_services_of_every_page()
    {
        var services = new ServiceCollection();
        services.AddWebViewHostServices(Configuration());
        services.AddSingleton(new NavigationManagerStub());
        services.AddSingleton<NavigationManager>(sp => sp.GetRequiredService<NavigationManagerStub>());
        services.AddSingleton<Microsoft.JSInterop.IJSRuntime>(new Bunit.BunitJSInterop().JSRuntime);
        await using var provider = services.BuildServiceProvider();
        await using var scope = provider.CreateAsyncScope();

        var pages = typeof(Routes).Assembly.GetTypes().Where(t => t.IsDefined(typeof(RouteAttribute)) && t.IsAbstract is false).ToList();
        Assert.NotEmpty(pages);
        foreach (var page in pages)
        {
            for (var type = page; type is not null && type != typeof(object); type = type.BaseType)
            {
                foreach (var member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var serviceType = member switch
                    {
                        PropertyInfo p when p.IsDefined(typeof(InjectAttribute)) || p.IsDefined(typeof(AutoInjectAttribute)) => p.PropertyType,
                        FieldInfo f when f.IsDefined(typeof(AutoInjectAttribute)) => f.FieldType,
                        _ => null
                    };
                    if (serviceType is not null)
                        Assert.True(scope.ServiceProvider.GetService(serviceType) is not null, $"{page.Name}.{member.Name}: {serviceType.Name}");
                }
            }
        }
    }

    private BunitContext RoutesContext(string path)
    {
        var context = new BunitContext();
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services.AddWebViewHostServices(Configuration());
        // The client's own authorization in place of bUnit's placeholders.
        context.Services.RemoveAll<AuthenticationStateProvider>();
        context.Services.RemoveAll<Microsoft.AspNetCore.Authorization.IAuthorizationService>();
        context.Services.RemoveAll<Microsoft.AspNetCore.Authorization.IAuthorizationPolicyProvider>();
        context.Services.AddAuthorizationCore();
        context.Services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<AuthenticationManager>());
        context.Services.GetRequiredService<NavigationManager>().NavigateTo(path);
        return context;
    }

    [Fact]
    public async Task Routes_renders_the_layout_around_the_sign_in_page_and_shows_the_errors_reported()
    {
        await using var context = RoutesContext("/sign-in");

        var routes = context.Render<Routes>();

        Assert.NotEmpty(routes.FindAll("header"));
        Assert.NotEmpty(routes.FindAll("footer"));
        Assert.NotNull(routes.Find("input[type=password]"));
        Assert.Contains("/sign-in", routes.Find("nav a").GetAttribute("href"));

        context.Services.GetRequiredService<SnackBarService>().Error("Error", "The server could not be reached.");
        routes.WaitForAssertion(() => Assert.Contains("The server could not be reached.", routes.Find("[role=status]").TextContent));
    }

    [Fact]
    public async Task An_upload_from_a_browser_file_reaches_S3_as_its_own_bytes()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var s3Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        using var listener = new HttpListener { Prefixes = { s3Url } };
        listener.Start();
        var body = Task.Run(async () =>
        {
            var request = await listener.GetContextAsync();
            var received = new MemoryStream();
            await request.Request.InputStream.CopyToAsync(received);
            request.Response.Close();
            return received.ToArray();
        });
        var services = new ServiceCollection();
        services.AddClientCoreProjectServices(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
            { ["AppDataFolder"] = folder, ["ServerAddress"] = s3Url, ["S3:ServiceUrl"] = s3Url, ["S3:AccessKey"] = "S3RVER", ["S3:SecretKey"] = "S3RVER" }).Build());
        await using var provider = services.BuildServiceProvider();

        var sheet = "%PDF-1.4 answer sheet"u8.ToArray();
        await provider.GetRequiredService<IAmazonS3>().PutObjectAsync(new PutObjectRequest { BucketName = "welsatro", Key = "student_1.pdf", InputStream = new BrowserFile(sheet) });

        Assert.Equal(sheet, await body);
    }

    [Fact]
    public async Task An_unknown_address_shows_the_not_found_page_inside_the_layout()
    {
        await using var context = RoutesContext("/playlist/not-a-guid");

        var routes = context.Render<Routes>();

        Assert.NotEmpty(routes.FindAll("header"));
        Assert.NotNull(routes.Find("img[src$='404.svg']"));
    }

    public void Dispose()
    {
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(folder, true);
    }

    /// <summary>A file picked in the browser: read once, front to back.</summary>
    class BrowserFile(byte[] bytes) : MemoryStream(bytes)
    {
        public override bool CanSeek => false;
    }

    class NavigationManagerStub : NavigationManager
    {
        public NavigationManagerStub() => Initialize("http://127.0.0.1/", "http://127.0.0.1/");
    }
}
