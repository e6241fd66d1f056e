// Stand-in for Bit.BlazorUI's BitModalService: Show<T> hands T and its parameters to the BitModalContainer,
// which renders T over an overlay until the returned BitModalReference is closed.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Bit.BlazorUI;

public class BitModalService
{
    internal List<BitModalReference> Modals { get; } = [];

    internal event Action? Changed;

    public Task<BitModalReference> Show<T>(Dictionary<string, object?>? parameters = null, BitModalParameters? modalParameters = null) where T : IComponent
    {
        var modal = new BitModalReference(this, typeof(T), parameters ?? [], modalParameters ?? new());
        Modals.Add(modal);
        Changed?.Invoke();
        return Task.FromResult(modal);
    }

    internal void Close(BitModalReference modal)
    {
        if (Modals.Remove(modal)) Changed?.Invoke();
    }
}

public class BitModalReference
{
    private readonly BitModalService service;

    internal BitModalReference(BitModalService service, Type type, Dictionary<string, object?> parameters, BitModalParameters modalParameters)
    {
        this.service = service;
        Type = type;
        Parameters = parameters;
        ModalParameters = modalParameters;
    }

    internal Type Type { get; }
    internal Dictionary<string, object?> Parameters { get; }
    internal BitModalParameters ModalParameters { get; }

    public void Close() => service.Close(this);
}

public class BitModalParameters
{
    public EventCallback<MouseEventArgs> OnOverlayClick { get; set; }
}
