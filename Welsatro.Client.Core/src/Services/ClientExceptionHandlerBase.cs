using System.Reflection;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services;

/// <summary>
/// Logs an exception and shows it as the display kind asks: a message box when interrupting, a
/// snack bar otherwise, nothing for None.
/// </summary>
public abstract partial class ClientExceptionHandlerBase : IExceptionHandler
{
    [AutoInject] protected readonly MessageBoxService MessageBoxService = default!;
    [AutoInject] protected readonly SnackBarService SnackBarService = default!;
    [AutoInject] protected readonly ILogger<ClientExceptionHandlerBase> Logger = default!;

    public void Handle(Exception exception, ExceptionDisplayKind displayKind = ExceptionDisplayKind.Default, Dictionary<string, object?>? extraData = null, int lineNumber = 0, string callerName = "", string filePath = "")
    {
        var parameters = extraData?.ToDictionary(p => p.Key, p => p.Value ?? "") ?? [];
        parameters[nameof(lineNumber)] = lineNumber;
        parameters[nameof(callerName)] = callerName;
        parameters[nameof(filePath)] = filePath;
        Handle(exception, displayKind, parameters);
    }

    protected virtual void Handle(Exception exception, ExceptionDisplayKind displayKind, Dictionary<string, object>? parameters = null)
    {
        Logger.LogError(exception, "{Message} {Parameters}", exception.Message, parameters);

        if (displayKind is ExceptionDisplayKind.None)
            return;

        if (displayKind is ExceptionDisplayKind.Interrupting)
        {
            MessageBoxService.Show(exception.Message, "Error");
        }
        else
        {
            SnackBarService.Error("Error", exception.Message);
        }
    }

    protected Exception UnWrapException(Exception exception)
    {
        while ((exception is AggregateException or TargetInvocationException) && exception.InnerException is not null)
        {
            exception = exception.InnerException;
        }
        return exception;
    }

    protected bool IgnoreException(Exception exception) => exception is TaskCanceledException or OperationCanceledException;
}
