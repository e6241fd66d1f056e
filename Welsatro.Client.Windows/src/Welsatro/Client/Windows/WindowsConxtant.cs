namespace Welsatro.Client.Windows;

/// <summary>
/// The settings that the Windows program carries in itself, read after the client's own (appsettings.json).
/// </summary>
public static class WindowsConxtant
{
    public const string IntegratedSettings = """
        {
          "WindowsEventLogLoggerProvider": {
            "SourceName": "Welsatro",
            "LogName": "Application"
          },
          "WindowsUpdate": {
            "FilesUrl": null,
            "AutoReload": true
          }
        }
        """;
}
