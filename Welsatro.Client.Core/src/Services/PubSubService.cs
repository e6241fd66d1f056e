/*
 * Delivers named messages to subscribed async handlers. A message published as persistent is held
 * while no handler list exists for its name, and the next subscriber to that name gets it.
 * Handlers are started but not awaited, and their faults go to the IExceptionHandler taken from
 * the service provider.
 */
using System.Collections.Concurrent;

namespace Welsatro.Client.Core.Services;

public partial class PubSubService
{
    [AutoInject] private readonly IServiceProvider serviceProvider = default!;

    private readonly ConcurrentDictionary<string, List<Func<object?, Task>>> handlers = new();
    private readonly ConcurrentBag<(string message, object? payload)> persistentMessages = new();

    public void Publish(string message, object? payload = null, bool persistent = false)
    {
        if (handlers.TryGetValue(message, out var messageHandlers))
        {
            // Iterates over a copy so that a handler which subscribes or unsubscribes during
            // delivery does not change the list being walked.
            foreach (var handler in messageHandlers.ToArray())
            {
                handler(payload).ContinueWith(handleException, TaskContinuationOptions.OnlyOnFaulted);
            }

            // A message that has been delivered is never held. The key stays after a handler
            // unsubscribes, so once a name has been subscribed, later messages with that name are
            // never held.
            return;
        }

        if (persistent)
        {
            persistentMessages.Add((message, payload));
        }
    }

    public Action Subscribe(string message, Func<object?, Task> handler)
    {
        var messageHandlers = handlers.TryGetValue(message, out var thisMessageHandlers) ? thisMessageHandlers : handlers[message] = [];
        messageHandlers.Add(handler);

        var held = new List<(string message, object? payload)>();
        while (persistentMessages.TryTake(out var item))
        {
            held.Add(item);
        }

        foreach (var (_message, payload) in held)
        {
            if (_message == message)
            {
                handler(payload).ContinueWith(handleException, TaskContinuationOptions.OnlyOnFaulted);
            }
            else
            {
                persistentMessages.Add((_message, payload));
            }
        }

        return () => messageHandlers.Remove(handler);
    }

    private void handleException(Task t)
    {
        var exceptionHandler = serviceProvider.GetRequiredService<IExceptionHandler>();
        exceptionHandler.Handle(t.Exception);
    }
}
