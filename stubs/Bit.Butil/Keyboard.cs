// Stand-in for Bit.Butil's Keyboard: runs a handler whenever the key with the given code (such as "ArrowLeft") is pressed on the page.
using Microsoft.JSInterop;

namespace Bit.Butil;

public class Keyboard(IJSRuntime js) : ButilBase(js)
{
    public Task Add(string code, Action handler) => InvokeVoidAsync("keyboardAdd", code, DotNetObjectReference.Create(new Listener(handler)));

    private sealed class Listener(Action handler)
    {
        [JSInvokable] public void Invoke() => handler();
    }
}
