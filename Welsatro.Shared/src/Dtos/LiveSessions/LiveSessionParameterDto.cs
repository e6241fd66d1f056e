/*
 * Wraps a single, possibly null, LiveSessionParameter as Entity.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionParameterDto
{
    public LiveSessionParameter? Entity { get; set; }
}
