// Stand-in for Bit.Butil's plumbing: loads the stand-in's JS module once per service and calls its functions.
using Microsoft.JSInterop;

namespace Bit.Butil;

public abstract class ButilBase(IJSRuntime js)
{
    private Task<IJSObjectReference>? module;

    private Task<IJSObjectReference> Module => module ??= js.InvokeAsync<IJSObjectReference>("import", "./_content/Bit.Butil/bit-butil.js").AsTask();

    protected async Task<T> InvokeAsync<T>(string function, params object?[] args) => await (await Module).InvokeAsync<T>(function, args);

    protected async Task InvokeVoidAsync(string function, params object?[] args) => await (await Module).InvokeVoidAsync(function, args);
}
