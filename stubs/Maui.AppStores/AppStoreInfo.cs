/*
 * Stand-in for Maui.AppStores (not served here): the app asks the store for its latest version
 * and release notes and opens its store page. No app store is reachable here, so every call
 * answers that the app is not available in a store (FileNotFoundException, which the caller
 * already handles).
 */
namespace Maui.AppStores;

public sealed class AppStoreInfo
{
    public static AppStoreInfo Current { get; } = new();

    public Task<bool> IsUsingLatestVersionAsync() => Task.FromException<bool>(NotInStore());

    public Task<Version> GetLatestVersionAsync() => Task.FromException<Version>(NotInStore());

    public Task<AppStoreInformation> GetInformationAsync() => Task.FromException<AppStoreInformation>(NotInStore());

    public Task OpenApplicationInStoreAsync() => Task.FromException(NotInStore());

    private static FileNotFoundException NotInStore() => new("No app store is available: the app is not found in any store.");
}

public sealed class AppStoreInformation
{
    public string? ReleaseNotes { get; init; }
}
