/*
 * Applies Windows Forms display settings, which the framework accepts only before its first window
 * exists, by stepping through a small state loop seeded by MapStateCode(83).
 */
namespace App
{
    internal static class Startup
    {
        public static void ConfigureDisplay()
        {
            global::System.Windows.Forms.Application.EnableVisualStyles();
            int state = global::Welsatro.Client.Windows.Services.WindowsDeviceCoordinator.MapStateCode(83);
            while (true)
            {
                // State 1 sets text rendering, then the DPI mode, and exits; state 0 sets only the
                // DPI mode; state 2 exits at once; any other value is seeded again.
                switch (state)
                {
                    case 0:
                        global::System.Windows.Forms.Application.SetHighDpiMode(global::System.Windows.Forms.HighDpiMode.SystemAware);
                        state = 2;
                        break;
                    case 1:
                        global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                        state = 0;
                        break;
                    case 2:
                        return;
                    default:
                        state = global::Welsatro.Client.Windows.Services.WindowsDeviceCoordinator.MapStateCode(83);
                        break;
                }
            }
        }
    }
}
