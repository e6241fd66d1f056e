/*
 * Opens URLs in a browser whose toolbar color follows the app's current light or dark theme.
 */
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Core.Styles;
using Welsatro.Shared.Services;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Welsatro.Client.Maui.Services;

// ReSharper disable once HeapView.ClosureAllocation
public class MauiExternalNavigationService : IExternalNavigationService
{
    public async Task NavigateToAsync(string url)
    {
        // Any theme other than Dark, including Unspecified, selects the light background color.
        var isDark = Application.Current!.UserAppTheme == AppTheme.Dark;
        // Windows and Mac open the external browser, other platforms use the system preferred
        // mode, and the page title is hidden.
        await Browser.OpenAsync(url, new BrowserLaunchOptions
        {
            TitleMode = BrowserTitleMode.Hide,
            PreferredToolbarColor = Microsoft.Maui.Graphics.Color.Parse(isDark ? ThemeColors.PrimaryDarkBgColor : ThemeColors.PrimaryLightBgColor),
            LaunchMode = AppPlatform.IsWindows || AppPlatform.IsMacOS ? BrowserLaunchMode.External : BrowserLaunchMode.SystemPreferred
        });
    }
}
