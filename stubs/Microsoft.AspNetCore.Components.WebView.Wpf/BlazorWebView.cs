/*
 * Stand-in for the WPF BlazorWebView of Microsoft.AspNetCore.Components.WebView.Wpf (not served
 * here). It is a plain WPF Control that holds the host page, the services and the root components
 * the windows give it; it has no WebView2 and renders nothing, so WebView stays null and
 * BlazorWebViewInitialized is never raised.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Wpf;

namespace Microsoft.AspNetCore.Components.WebView.Wpf
{
    public class BlazorWebView : Control, IAsyncDisposable
    {
        public string? HostPage { get; set; }

        public IServiceProvider? Services { get; set; }

        public RootComponentsCollection RootComponents { get; } = new();

        public WebView2? WebView { get; }

#pragma warning disable CS0067 // no web view here, so initialization never happens
        public event EventHandler<BlazorWebViewInitializedEventArgs>? BlazorWebViewInitialized;
#pragma warning restore CS0067

        public ValueTask DisposeAsync() => ValueTask.CompletedTask;
    }

    public class RootComponentsCollection : ObservableCollection<RootComponent>
    {
    }

    public class RootComponent
    {
        public string? Selector { get; set; }

        public Type? ComponentType { get; set; }

        public IDictionary<string, object?>? Parameters { get; set; }
    }
}

namespace Microsoft.AspNetCore.Components.WebView
{
    public class BlazorWebViewInitializedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class BlazorWebViewServiceCollectionExtensions
    {
        // The stand-in control renders nothing, so there are no web view services to register.
        public static IServiceCollection AddWpfBlazorWebView(this IServiceCollection services) => services;

        public static IServiceCollection AddBlazorWebViewDeveloperTools(this IServiceCollection services) => services;
    }
}
