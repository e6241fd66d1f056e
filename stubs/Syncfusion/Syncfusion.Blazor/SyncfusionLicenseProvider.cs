// Stand-in for Syncfusion.Licensing (not served here), called by 006_Welsatro
// (Welsatro/Client/Windows/Program.cs) and 008_WelsatroClientMaui (App.xaml.cs). It only records
// the key it is given; it checks nothing and grants nothing.
namespace Syncfusion.Licensing;

public static class SyncfusionLicenseProvider
{
    internal static string? RegisteredKey { get; private set; }

    public static void RegisterLicense(string licenseKey) => RegisteredKey = licenseKey;
}
