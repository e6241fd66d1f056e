/*
 * Lists the two app themes: light and dark.
 */
namespace Welsatro.Client.Core.Services;

public enum AppThemeType
{
    Light,
    Dark,
}
