// Stand-in for the BlazorApplicationInsights package (not served here). Its callers add the
// ApplicationInsightsInit root component (006_Welsatro Program.cs, 008_WelsatroClientMaui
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

// Imported by 007 and 008 without using a member of it.
namespace BlazorApplicationInsights.Interfaces { internal static class NamespaceMarker { } }
