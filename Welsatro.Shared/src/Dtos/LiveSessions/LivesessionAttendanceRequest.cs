/*
 * Carries a live session attendance record's session, log, playlist and tenant ids, with times and
 * display names.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LivesessionAttendanceRequest
{
    /// <summary>
    /// Both Guid ids are non-nullable and become Guid.Empty when omitted, while the other ids are
    /// nullable.
    /// </summary>
    public Guid LiveSessionId { get; set; }
    public Guid LivesessionlogId { get; set; }
    public Guid? PlaylistId { get; set; }
    public int? ActivationId { get; set; }
    public DateTime? UpdateTime { get; set; }
    public DateTime? EndTime { get; set; }
    public Guid? TenantId { get; set; }
    public string? LiveSessionName { get; set; }
    public string? PlaylistName { get; set; }
    public string? TenantName { get; set; }

    public string SerialKey { get; set; }
}
