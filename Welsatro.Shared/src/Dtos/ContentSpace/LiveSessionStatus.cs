/*
 * Reports a live session's status string for a date, keyed by session and local user.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class LiveSessionStatus
{
    public Guid? LiveSessionId { get; set; }
    public string? LiveSessionName { get; set; }
    public DateTime? Date { get; set; }
    public string? Status { get; set; }

    public int LocalUserId { get; set; }
}
