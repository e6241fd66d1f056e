/*
 * Stand-in for Plugin.Maui.ScreenSecurity (not served here): the pages switch screen protection
 * on and off around protected content. There is no device screen to protect here, so both calls
 * do nothing. The app registers ScreenSecurity.Default as its IScreenSecurity.
 */
namespace Plugin.Maui.ScreenSecurity;

public interface IScreenSecurity
{
    void ActivateScreenSecurityProtection();

    void DeactivateScreenSecurityProtection();
}

public sealed class ScreenSecurity : IScreenSecurity
{
    public static IScreenSecurity Default { get; } = new ScreenSecurity();

    public void ActivateScreenSecurityProtection()
    {
    }

    public void DeactivateScreenSecurityProtection()
    {
    }
}
