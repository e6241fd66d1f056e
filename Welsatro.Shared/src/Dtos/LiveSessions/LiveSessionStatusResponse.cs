/*
 * Carries a numeric status id, its name, and a livesessionlogId Guid.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionStatusResponse
{
    public int statusId { get; set; }
    public string statusName { get; set; }

    public Guid livesessionlogId { get; set; }
}
