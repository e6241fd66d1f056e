// Stand-in for Bit.Butil's Window: opens and closes browser windows by id, and drops the page's before-unload prompt.
using Microsoft.JSInterop;

namespace Bit.Butil;

public class Window(IJSRuntime js) : ButilBase(js)
{
    // The id of the opened window, or null when the browser opened none (a blocked popup).
    public Task<string?> Open(string? url = null, string? target = null, WindowFeatures? features = null)
        => InvokeAsync<string?>("windowOpen", url, target, features?.ToString());

    public Task Close(string id) => InvokeVoidAsync("windowClose", id);

    public Task RemoveBeforeUnload() => InvokeVoidAsync("removeBeforeUnload");
}

public class WindowFeatures
{
    public bool? Popup { get; set; }
    public int? Width { get; set; }
    public int? Height { get; set; }

    // The features text of window.open, such as "popup=1,width=1024,height=768".
    public override string ToString() => string.Join(",", new[]
    {
        Popup is bool popup ? $"popup={(popup ? 1 : 0)}" : null,
        Width is int width ? $"width={width}" : null,
        Height is int height ? $"height={height}" : null,
    }.Where(feature => feature is not null));
}
