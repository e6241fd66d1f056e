// Stand-in for the service registration of the Syncfusion Blazor package (not served here),
// called by Welsatro.Client.Windows (Welsatro/Client/Windows/Program.cs). The stand-in viewer needs no
// services, so it registers nothing.
using Microsoft.Extensions.DependencyInjection;

namespace Syncfusion.Blazor
{
    public static class SyncfusionBlazorServiceCollectionExtensions
    {
        public static IServiceCollection AddSyncfusionBlazor(this IServiceCollection services) => services;
    }
}

// Imported by Welsatro.Client.Core (Components/Pages/Playlists/PlaylistPage.Prepare.razor.cs) without using a member of it.
namespace Syncfusion.Blazor.SplitButtons { internal static class NamespaceMarker { } }
