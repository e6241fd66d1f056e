/*
 * Sets WinForms process defaults: visual styles, GDI-based text rendering rather than GDI+, and
 * system-aware DPI scaling.
 */
using System.Runtime.Versioning;
using System.Windows.Forms;

internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.SetHighDpiMode(HighDpiMode.SystemAware);
    }
}
