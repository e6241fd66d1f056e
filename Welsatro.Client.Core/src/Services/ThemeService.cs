using Microsoft.JSInterop;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

/// <summary>
/// Keeps the theme in storage, applies it to the page and tells the host.
/// </summary>
public partial class ThemeService
{
    [AutoInject] private readonly IStorageService storageService = default!;
    [AutoInject] private readonly IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject] private readonly IJSRuntime jsRuntime = default!;

    public async Task<AppThemeType> GetCurrentTheme()
    {
        return await storageService.GetItem("theme") == nameof(AppThemeType.Dark) ? AppThemeType.Dark : AppThemeType.Light;
    }

    public async Task<AppThemeType> ToggleTheme()
    {
        var theme = await GetCurrentTheme() == AppThemeType.Dark ? AppThemeType.Light : AppThemeType.Dark;
        await storageService.SetItem("theme", theme.ToString());
        await jsRuntime.InvokeVoidAsync("App.applyTheme", theme == AppThemeType.Dark);
        await deviceCoordinator.ApplyTheme(theme == AppThemeType.Dark);
        return theme;
    }
}
