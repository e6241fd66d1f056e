/*
 * A contract that navigates to a given URL as an awaitable call.
 */
namespace Welsatro.Client.Core.Services.Contracts;

public interface IExternalNavigationService
{
    Task NavigateToAsync(string url);
}
