/*
 * Stand-in for the MAUI BlazorWebView of Microsoft.AspNetCore.Components.WebView.Maui (not served
 * here). It is a plain MAUI View that holds the host page and the root components the pages give
 * it; it has no web view and renders nothing. BlazorWebViewInitialized is raised when a handler is
 * attached, the point where the real control would have its platform view.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Microsoft.AspNetCore.Components.WebView.Maui
{
    public class BlazorWebView : View
    {
        public static readonly BindableProperty HostPageProperty =
            BindableProperty.Create(nameof(HostPage), typeof(string), typeof(BlazorWebView));

        public string? HostPage
        {
            get => (string?)GetValue(HostPageProperty);
            set => SetValue(HostPageProperty, value);
        }

        public RootComponentsCollection RootComponents { get; } = new();

        public event EventHandler<BlazorWebViewInitializedEventArgs>? BlazorWebViewInitialized;

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            if (Handler is not null)
                BlazorWebViewInitialized?.Invoke(this, new BlazorWebViewInitializedEventArgs());
        }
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
