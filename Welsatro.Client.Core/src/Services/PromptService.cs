/*
 * Shows the Prompt component as a modal and returns a task that completes with the entered text on
 * OK, or with null on cancel or an overlay click. A TaskCompletionSource connects the component's
 * callbacks to the caller that is awaiting the result.
 */
using Bit.BlazorUI;
using Welsatro.Client.Core.Components.Layout;

namespace Welsatro.Client.Core.Services;

public partial class PromptService
{
    [AutoInject] private BitModalService modalService = default!;

    public async Task<string?> Show(string message, string title = "", bool otpInput = false)
    {
        var tcs = new TaskCompletionSource<string?>();

        // Declared before the callbacks so they can close the modal once Show has assigned it; a
        // callback that fires before the assignment skips closing.
        BitModalReference? modalReference = null;
        var parameters = new Dictionary<string, object?>
                         {
                             [nameof(Prompt.Title)] = title,
                             [nameof(Prompt.Body)] = message,
                             [nameof(Prompt.OtpInput)] = otpInput,
                             [nameof(Prompt.OnCancel)] = () =>
                                                         {
                                                             tcs.TrySetResult(null);
                                                             modalReference?.Close();
                                                         },
                             [nameof(Prompt.OnOk)] = (string value) =>
                                                     {
                                                         tcs.TrySetResult(value);
                                                         modalReference?.Close();
                                                     }
                         };

        var modalParameters = new BitModalParameters
                              {
                                  OnOverlayClick = EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                                  {
                                      // Completes with null, the same result as cancel.
                                      tcs.TrySetResult(null);
                                  })
                              };
        modalReference = await modalService.Show<Prompt>(parameters, modalParameters);

        // Awaiting Show only opens the modal; this second await is what waits for the user's
        // answer.
        return await tcs.Task;
    }
}
