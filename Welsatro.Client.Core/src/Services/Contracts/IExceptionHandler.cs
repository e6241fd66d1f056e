using System.Runtime.CompilerServices;

namespace Welsatro.Client.Core.Services.Contracts;

public interface IExceptionHandler
{
    void Handle(Exception exception,
        ExceptionDisplayKind displayKind = ExceptionDisplayKind.Default,
        Dictionary<string, object?>? extraData = null,
        [CallerLineNumber] int lineNumber = 0,
        [CallerMemberName] string callerName = "",
        [CallerFilePath] string filePath = "");
}
