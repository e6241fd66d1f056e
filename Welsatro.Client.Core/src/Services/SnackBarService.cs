/*
 * Sends toast requests as a persistent "SHOW_SNACK" message carrying a (title, body, color) tuple,
 * so a toast raised before anything subscribes is held until a subscriber appears.
 */
using Bit.BlazorUI;

namespace Welsatro.Client.Core.Services;

public partial class SnackBarService
{
    [AutoInject] private readonly PubSubService pubSubService = default!;

    public void Show(string title, string body = "", BitColor color = BitColor.Info)
    {
        pubSubService.Publish("SHOW_SNACK", (title, body, color), true);
    }

    public void Error(string title, string body = "")
    {
        Show(title, body, BitColor.Error);
    }

    public void Success(string title, string body = "")
    {
        Show(title, body, BitColor.Success);
    }
}
