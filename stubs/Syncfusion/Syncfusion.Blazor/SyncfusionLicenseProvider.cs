// Stand-in for Syncfusion.Licensing (not served here), called by Welsatro.Client.Windows
// (Welsatro/Client/Windows/Program.cs) and Welsatro.Client.Maui (App.xaml.cs). It only records
// the key it is given; it checks nothing and grants nothing.
namespace Syncfusion.Licensing;

public static class SyncfusionLicenseProvider
{
    internal static string? RegisteredKey { get; private set; }

    public static void RegisterLicense(string licenseKey) => RegisteredKey = licenseKey;
}
