/*
 * Carries name, email, number and password for a meeting join; any may be null.
 */
namespace Welsatro.Shared.Dtos;

public class ZoomMeetingRequest
{
    public string? MeetingName { get; set; }
    public string? MeetingEmail { get; set; }
    public string? MeetingNumber { get; set; }
    public string? MeetingPassword { get; set; }
}
