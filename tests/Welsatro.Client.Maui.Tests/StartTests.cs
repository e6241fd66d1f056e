using BlazorApplicationInsights;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Maui;
using Welsatro.Client.Maui.Services;
using Welsatro.Client.Core.Services.Contracts;
using Plugin.Maui.ScreenSecurity;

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

    [Fact]
    public async Task A_main_page_removed_after_an_exam_no_longer_answers_the_screen_count()
    {
        InlineDispatcher.Install();
        var mauiApp = MauiProgram.CreateMauiApp();
        var services = mauiApp.Services;
        var navigation = new NavigationPage(services.GetRequiredService<MainPage>());
        _ = new Window(navigation);
        var pubSub = services.GetRequiredService<PubSubService>();
        MainPage NewMainPage() => new(services.GetRequiredService<ClientMauiSettings>(), pubSub,
            services.GetRequiredService<IScreenSecurity>(), services.GetRequiredService<IBitDeviceCoordinator>());

        // two back navigations from an exam, as McqExamPage makes them: the pages above the root go, a new main page comes
        await navigation.PushAsync(NewMainPage());
        navigation.Navigation.RemovePage(navigation.Navigation.NavigationStack[1]);
        await navigation.PushAsync(NewMainPage());

        var answers = 0;
        pubSub.Subscribe("GET_SCREEN_COUNT", async _ => Interlocked.Increment(ref answers));
        pubSub.Publish("SCREEN_COUNT");
        await Task.Delay(500);

        Assert.Equal(2, answers);   // the root and the page on top, not the removed one
    }
}
