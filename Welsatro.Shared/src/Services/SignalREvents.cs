/*
 * SignalR message names whose values equal their constant names, so sender and receiver use one
 * spelling.
 */
namespace Welsatro.Shared.Services;

public static class SignalREvents
{
    public const string PUBLISH_MESSAGE = "PUBLISH_MESSAGE";
    public const string SHOW_MESSAGE = "SHOW_MESSAGE";
}
