/*
 * Carries only a Guid LiveSessionAttendanceId, which is Guid.Empty when omitted.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class UpdateLiveSessionAttendanceRequest
{
    public Guid LiveSessionAttendanceId { get; set; }
}
