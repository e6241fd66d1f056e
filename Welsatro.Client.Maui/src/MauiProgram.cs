using Maui.Android.InAppUpdates;
using Microsoft.Extensions.Configuration;

namespace Welsatro.Client.Maui;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();

        builder
            .UseMauiApp<App>()
            .UseAndroidInAppUpdates();

        builder.Configuration.AddClientConfigurations();

        builder.Services.AddClientMauiProjectServices(builder.Configuration);

        return builder.Build();
    }
}
