using Microsoft.Maui.Dispatching;

namespace Welsatro.Client.Maui.Tests;

/// <summary>The test's main thread: there is no UI loop here, so work runs at once on the caller's thread.</summary>
sealed class InlineDispatcher : IDispatcher, IDispatcherProvider
{
    public static void Install() => DispatcherProvider.SetCurrent(new InlineDispatcher());

    public bool IsDispatchRequired => false;

    public bool Dispatch(Action action) { action(); return true; }

    public bool DispatchDelayed(TimeSpan delay, Action action) { Task.Delay(delay).ContinueWith(_ => action()); return true; }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();

    public IDispatcher? GetForCurrentThread() => this;
}
