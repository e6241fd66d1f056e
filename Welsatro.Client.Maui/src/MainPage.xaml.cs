/*
 * Hosts the Blazor WebView and inserts the ApplicationInsights init component first in the root
 * components, right after the head element. It subscribes to PROTECT_SCREEN and SCREEN_COUNT while
 * the page is loaded, combining their disposers into one multicast delegate that Unloaded invokes
 * and clears.
 */
using BlazorApplicationInsights;
using BlazorApplicationInsights.Interfaces;
using Microsoft.AspNetCore.Components.WebView.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Plugin.Maui.ScreenSecurity;
using Welsatro.Client.Core;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Core.Styles;
using Welsatro.Shared.Services;

using Bit.BlazorUI;

namespace Welsatro.Client.Maui;

public partial class MainPage
{

    private IScreenSecurity screenSecurity;
    /// <summary>
    /// Holds both unsubscribe actions combined with +=, so one Invoke removes both subscriptions.
    /// </summary>
    private Action pubSubDisposal;
    public MainPage(ClientMauiSettings clientMauiSettings, PubSubService pubSubService,
        IScreenSecurity screenSecurity, IBitDeviceCoordinator coordinator)
    {
        InitializeComponent();

        // Insert BlazorApplicationInsights component
        AppWebView.RootComponents.Insert(0, new RootComponent
        {
            ComponentType = typeof(ApplicationInsightsInit),
            Selector = "head::after"  // This will insert it right after the head element
        });

        this.screenSecurity = screenSecurity;

        void SubscribeAll()
        {
        // The argument must be a bool: true turns screen protection on and false turns it off.
        pubSubDisposal = pubSubService.Subscribe("PROTECT_SCREEN", async arg =>
        {
            if ((bool)arg!)
            {
                screenSecurity.ActivateScreenSecurityProtection();
            }
            else
            {
                screenSecurity.DeactivateScreenSecurityProtection();
            }
        });

        pubSubDisposal += pubSubService.Subscribe("SCREEN_COUNT", async arg =>
        {
            var count = 0;
            // The screen count is read on the main thread, then sent back as a GET_SCREEN_COUNT
            // message, so callers use a request/reply pair of topics.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                count = await coordinator.GetScreenCountAsync();
            });
            pubSubService.Publish("GET_SCREEN_COUNT", count);
        });
        }

        SubscribeAll();
        // The constructor has already subscribed, so the first Loaded finds the delegate set and
        // skips. After an Unloaded has cleared it, Loaded subscribes again, which avoids duplicate
        // handlers.
        Loaded += (_, _) => { if (pubSubDisposal is null) SubscribeAll(); };
        Unloaded += (_, _) => { pubSubDisposal?.Invoke(); pubSubDisposal = null!; };
    }
}
