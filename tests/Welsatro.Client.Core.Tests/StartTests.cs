using System.Reflection;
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
    public async Task Routes_renders_the_layout_around_the_sign_in_page()
    {
        await using var context = RoutesContext("/sign-in");

        var routes = context.Render<Routes>();

        Assert.NotEmpty(routes.FindAll("header"));
        Assert.NotEmpty(routes.FindAll("footer"));
        Assert.NotNull(routes.Find("input[type=password]"));
        Assert.Contains("/sign-in", routes.Find("nav a").GetAttribute("href"));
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

    class NavigationManagerStub : NavigationManager
    {
        public NavigationManagerStub() => Initialize("http://127.0.0.1/", "http://127.0.0.1/");
    }
}
