// Stand-in for the BlazorApplicationInsights package (not served here). Its callers add the
// ApplicationInsightsInit root component (Welsatro.Client.Windows Program.cs, Welsatro.Client.Maui
// MainPage.xaml.cs); telemetry is an analytics service that is not rebuilt, so the
// component renders nothing and sends nothing.
using Microsoft.AspNetCore.Components;

namespace BlazorApplicationInsights
{
    public class ApplicationInsightsInit : ComponentBase
    {
        [Parameter] public bool CacheBust { get; set; }
    }
}

// Imported by Welsatro.Client.Core and Welsatro.Client.Maui without using a member of it.
namespace BlazorApplicationInsights.Interfaces { internal static class NamespaceMarker { } }
