/*
 * The options that UseAndroidInAppUpdates hands to its configure callback. The extension reads
 * none of them yet, so the type holds no settings.
 */
namespace Maui.Android.InAppUpdates;

public class AndroidInAppUpdatesOptions
{
}
