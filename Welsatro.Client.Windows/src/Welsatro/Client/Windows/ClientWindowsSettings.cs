using Welsatro.Client.Core;

namespace Welsatro.Client.Windows;

public class ClientWindowsSettings : ClientCoreSettings
{
    /// <summary>
    /// When set, the web app's address goes with every request as its origin.
    /// </summary>
    public Uri? WebAppUrl { get; set; }

    public WindowsUpdateOptions? WindowsUpdate { get; set; }
}

public class WindowsUpdateOptions
{
    /// <summary>
    /// Where the update packages are served; no update check without it.
    /// </summary>
    public string? FilesUrl { get; set; }

    /// <summary>
    /// Restart into a downloaded update at once.
    /// </summary>
    public bool AutoReload { get; set; }
}
