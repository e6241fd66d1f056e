/*
 * Meets the prerender state contract without storing anything: every GetValue call runs the
 * factory again and returns its task, ignoring the key and caller details, and disposing does
 * nothing.
 */
using System.Runtime.CompilerServices;
using Welsatro.Shared.Services.Contracts;

namespace Welsatro.Client.Core.Services;

public class NoOpPrerenderStateService : IPrerenderStateService
{
    public ValueTask DisposeAsync()
    {
        return ValueTask.CompletedTask;
    }

    public Task<T?> GetValue<T>(Func<Task<T?>> factory,
                                [CallerLineNumber] int lineNumber = 0,
                                [CallerMemberName] string memberName = "",
                                [CallerFilePath] string filePath = "")
    {
        return factory();
    }

    public Task<T?> GetValue<T>(string key, Func<Task<T?>> factory)
    {
        return factory();
    }
}
