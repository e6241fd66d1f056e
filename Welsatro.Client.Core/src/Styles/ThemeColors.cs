/*
 * The background colours of the light and dark themes, as HTML colour strings: the hosts paint their
 * native window and page backgrounds with them (MAUI's MainPage and browser toolbar, the Windows caption).
 */
namespace Welsatro.Client.Core.Styles;

public static class ThemeColors
{
    public const string PrimaryLightBgColor = "#FFFFFF";

    public const string PrimaryDarkBgColor = "#000000";
}
