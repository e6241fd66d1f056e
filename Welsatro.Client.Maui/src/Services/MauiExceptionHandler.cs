/*
 * Platform exception handler that unwraps each exception, drops the ones it ignores and passes the
 * rest to the shared base handling.
 */
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Maui.Services;

// ReSharper disable once HeapView.ObjectAllocation
public partial class MauiExceptionHandler : ClientExceptionHandlerBase
{
    // ReSharper disable once HeapView.CanAvoidClosure
    // ReSharper disable once HeapView.ObjectAllocation
    protected override void Handle(Exception exception, ExceptionDisplayKind displayKind, Dictionary<string, object>? parameters = null)
    {
        // Unwrapping first lets the ignore check and the base handler see the inner exception.
        exception = UnWrapException(exception);
        if (IgnoreException(exception))
        {
            return;
        }

        base.Handle(exception, displayKind, parameters);
    }
}
