/*
 * Ends the whole process at once with exit code 0.
 */
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Maui.Services;

public class AppCloser : IAppCloser
{
    public void CloseApp()
    {
        Environment.Exit(0);
    }
}
