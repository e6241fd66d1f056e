/*
 * Opens the MessageBox component as a modal with the given title and body, returning at once
 * without waiting for the modal to close.
 */
using Bit.BlazorUI;
using Welsatro.Client.Core.Components.Layout;

namespace Welsatro.Client.Core.Services;

public partial class MessageBoxService
{
    [AutoInject] 
    private BitModalService modalService = default!;

    public void Show(string message, string title="")
    {
        var parameters = new Dictionary<string, object?>
        {
            [nameof(MessageBox.Title)] = title,
            [nameof(MessageBox.Body)] = message,
        };

        modalService.Show<MessageBox>(parameters);
    }
}
