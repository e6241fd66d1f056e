/*
 * Pairs a live session id with a short EStatus code.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class StatusLiveSession
{
    public Guid LiveSessionId { get; set; }
    public short EStatus { get; set; }
}
