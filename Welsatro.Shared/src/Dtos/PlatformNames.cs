/*
 * Defines lower-case string ids for client platforms. GetChannel turns only the five base ids into
 * channel numbers, and every other id, including the Maui-prefixed ones and Unknown, falls to the
 * default.
 */
namespace Welsatro.Shared.Dtos;

public static class PlatformNames
{
    public const string Android = "android";
    public const string iOS = "ios";
    public const string MacCatalyst = "maccatalyst";

    public const string Windows = "windows";

    public const string Browser = "browser";
    public const string Linux = "linux";
    public const string Tizen = "tizen";

    public const string MauiAndroid = "maui-android";
    public const string MauiiOS = "maui-ios";
    public const string MauiMacOS = "maui-maccatalyst";
    public const string MauiWindows = "maui-windows";
    public const string WinExeWindows = "winexe-windows";
    public const string Unknown = "unknown";

    /// <summary>
    /// Matching is exact and case-sensitive, so "Android" or "maui-android" both give 10.
    /// </summary>
    public static int GetChannel(string channel) =>
        channel switch
        {
            Android => 3,
            iOS => 5,
            MacCatalyst => 4,
            Windows => 1,
            Browser => 6,
            _ => 10
        };
}
