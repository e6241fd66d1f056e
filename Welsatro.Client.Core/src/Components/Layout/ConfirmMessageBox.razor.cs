/*
 * Opens a blocking yes/no modal and returns the user's answer: Show awaits a completion source
 * that Confirm completes from either button or the close icon.
 */
namespace Welsatro.Client.Core.Components.Layout;

public partial class ConfirmMessageBox
{
    private bool isOpen;
    private string? title;
    private string? message;
    private TaskCompletionSource<bool>? tcs;


    public async Task<bool> Show(string message, string title)
    {
        // Waits for an earlier prompt's answer before the dialog is reused for a new one.
        if (tcs is not null)
        {
            await tcs.Task;
        }

        tcs = new();
        await InvokeAsync(() =>
        {
            isOpen = true;
            this.title = title;
            this.message = message;
            StateHasChanged();
        });

        return await tcs.Task;
    }

    public async Task Confirm(bool value)
    {
        isOpen = false;
        tcs?.TrySetResult(value);
    }
}
