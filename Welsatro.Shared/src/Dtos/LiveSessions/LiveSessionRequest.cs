/*
 * Pairs a live session id with a playlist id, both Guid.Empty by default.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionRequest
{
    public Guid LiveSessionId { get; set; }
    public Guid PlaylistId { get; set; }
}
