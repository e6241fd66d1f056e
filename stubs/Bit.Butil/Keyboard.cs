// Stand-in for Bit.Butil's Keyboard: runs a handler whenever the key with the given code (such as "ArrowLeft") is pressed on the page,
// until the Keyboard is disposed.
using Microsoft.JSInterop;

namespace Bit.Butil;

public class Keyboard(IJSRuntime js) : ButilBase(js)
{
    private readonly List<int> ids = [];

    public async Task Add(string code, Action handler) => ids.Add(await InvokeAsync<int>("keyboardAdd", code, DotNetObjectReference.Create(new Listener(handler))));

    // Drops the handlers added so far.
    public async ValueTask DisposeAsync()
    {
        if (ids.Count == 0) return;
        await InvokeVoidAsync("keyboardRemove", ids.ToArray());
        ids.Clear();
    }

    private sealed class Listener(Action handler)
    {
        [JSInvokable] public void Invoke() => handler();
    }
}
