/*
 * Shows the page at Source in the markup's frame, falling back to AppConstants.LocalFilePath when
 * no source is passed. After the first render it publishes messages that turn screen protection on
 * and start content logging, and disposal publishes the matching off and stop messages.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Welsatro.Shared;

namespace Welsatro.Client.Core.Components.Pages.Players;

public partial class HtmlViewer : AppComponentBase, IAsyncDisposable
{
    private bool _disposed;
    
    [Parameter]
    public string Source { get; set; }

    protected override async Task OnInitAsync()
    {
        if (string.IsNullOrEmpty(Source))
        {
            Source = AppConstants.LocalFilePath;
        }
        await base.OnInitAsync();
    }
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            PubSubService.Publish("PROTECT_SCREEN", true, false);
            PubSubService.Publish("LOG_CONTENT", null, false);
            await base.OnAfterRenderAsync(firstRender);
        }
    }
    
    public async ValueTask DisposeAsync()
    {
        // The flag makes repeated disposal a no-op, so the off and stop messages go out only once.
        if (_disposed) return;
        _disposed = true;

        PubSubService.Publish("PROTECT_SCREEN", false, false);
        PubSubService.Publish("STOP_LOGGING", "stop_logging", false);
    }
    
}
