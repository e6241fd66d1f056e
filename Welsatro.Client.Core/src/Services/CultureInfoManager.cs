using System.Globalization;

namespace Welsatro.Client.Core.Services;

/// <summary>
/// The cultures the app offers and the one it runs in.
/// </summary>
public class CultureInfoManager
{
    public static bool MultilingualEnabled { get; set; }

    public static (string DisplayName, CultureInfo Culture)[] SupportedCultures { get; } =
    [
        ("English", CultureInfo.CreateSpecificCulture("en-US")),
    ];

    public void SetCurrentCulture(string cultureName)
    {
        var culture = SupportedCultures.FirstOrDefault(c => string.Equals(c.Culture.Name, cultureName, StringComparison.OrdinalIgnoreCase)).Culture
            ?? SupportedCultures[0].Culture;
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
    }
}
