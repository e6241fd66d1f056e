/*
 * Holds a single Guid LiveSessionAttendanceId, which is Guid.Empty when unset.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LivesessionAttendnceResponse
{
    public Guid LiveSessionAttendanceId { get; set; }
}
