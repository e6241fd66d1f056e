using BlazorApplicationInsights;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Maui;
using Welsatro.Client.Maui.Services;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Maui.Tests;

public class StartTests
{
    [Fact]
    public void The_start_builds_the_app_and_the_main_page_hosts_Routes()
    {
        var mauiApp = MauiProgram.CreateMauiApp();

        var app = mauiApp.Services.GetRequiredService<IApplication>();
        Assert.IsType<App>(app);
        Assert.Same(mauiApp.Services.GetRequiredService<PubSubService>(), App.Services.GetRequiredService<PubSubService>());
        Assert.IsType<MauiLocalHttpServer>(App.Services.GetRequiredService<ILocalHttpServer>());   // what the native viewers open vault files with
        Assert.IsType<MauiContainer22Service>(App.Services.GetRequiredService<IContainerService>());

        var mainPage = mauiApp.Services.GetRequiredService<MainPage>();
        var webView = Assert.IsType<BlazorWebView>(mainPage.Content);
        Assert.Equal("wwwroot/index.html", webView.HostPage);
        Assert.Collection(webView.RootComponents,
            c => Assert.Equal(typeof(ApplicationInsightsInit), c.ComponentType),
            c => Assert.Equal((typeof(Routes), "#app-container"), (c.ComponentType, c.Selector)));
    }

    [Fact]
    public async Task The_main_page_answers_the_screen_count_asked_through_PubSub()
    {
        InlineDispatcher.Install();
        var mauiApp = MauiProgram.CreateMauiApp();
        mauiApp.Services.GetRequiredService<MainPage>();
        var pubSub = mauiApp.Services.GetRequiredService<PubSubService>();
        var answer = new TaskCompletionSource<object?>();
        pubSub.Subscribe("GET_SCREEN_COUNT", async count => answer.TrySetResult(count));

        pubSub.Publish("SCREEN_COUNT");

        Assert.Equal(1, await answer.Task.WaitAsync(TimeSpan.FromSeconds(5)));
    }
}
