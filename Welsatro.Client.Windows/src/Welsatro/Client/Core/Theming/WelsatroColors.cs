namespace Welsatro.Client.Core.Theming;

/// <summary>
/// Colours the Windows windows paint behind their web views.
/// </summary>
public static class WelsatroColors
{
    public const string Gray900 = "#202236";
}
