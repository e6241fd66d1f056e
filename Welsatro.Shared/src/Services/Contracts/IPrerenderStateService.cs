/*
 * Returns a value produced by an async factory. One overload takes a string key; the other takes
 * the caller's line, member name and file path, filled in at each call site. Disposal is
 * asynchronous.
 */
using System.Runtime.CompilerServices;

namespace Welsatro.Shared.Services.Contracts;

public interface IPrerenderStateService : IAsyncDisposable
{
    Task<T?> GetValue<T>(Func<Task<T?>> factory, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = "", [CallerFilePath] string filePath = "");

    Task<T?> GetValue<T>(string key, Func<Task<T?>> factory);
}
