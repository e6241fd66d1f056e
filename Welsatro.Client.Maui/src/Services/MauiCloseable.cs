/*
 * Forwards closing notifications to WindowClosed subscribers, who share the caller's
 * CancelEventArgs, so a handler's Cancel setting is visible to the caller.
 */
using System.ComponentModel;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Maui.Services;

public class MauiCloseable : ICloseable
{
    public event EventHandler<CancelEventArgs>? WindowClosed;

    public void OnClosing(CancelEventArgs e)
    {
        WindowClosed?.Invoke(this, e);
    }
}
