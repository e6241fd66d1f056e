using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Windows.Services;

public partial class WindowsExceptionHandler : ClientExceptionHandlerBase
{
    protected override void Handle(Exception exception, ExceptionDisplayKind displayKind, Dictionary<string, object>? parameters = null)
    {
        exception = UnWrapException(exception);
        if (IgnoreException(exception))
        {
            return;
        }

        base.Handle(exception, displayKind, parameters);
    }
}
