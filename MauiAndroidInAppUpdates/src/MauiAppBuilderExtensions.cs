/*
 * Extends the app builder with a chainable startup call that rejects a null builder and returns
 * that same builder.
 */
using Microsoft.Maui.Hosting;

namespace Maui.Android.InAppUpdates;

public static class MauiAppBuilderExtensions
{
    public static MauiAppBuilder UseAndroidInAppUpdates(this MauiAppBuilder builder, Action<AndroidInAppUpdatesOptions>? configure = null)
    {
        builder = builder ?? throw new ArgumentNullException(nameof(builder));
        return builder;
    }
}
