/*
 * A contract with a single call that closes the running app.
 */
namespace Welsatro.Client.Core.Services.Contracts;

public interface IAppCloser
{
    void CloseApp();
}
