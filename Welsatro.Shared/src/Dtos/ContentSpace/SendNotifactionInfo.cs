/*
 * Requests a notification for one playlist; Title, Message and Action all start as empty strings.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class SendNotifactionInfo
{
    public Guid PlaylistId { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Message { get; set; } = string.Empty;
    public string? Action { get; set; } = string.Empty;
}
