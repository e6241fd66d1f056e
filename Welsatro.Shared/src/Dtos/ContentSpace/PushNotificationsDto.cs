/*
 * Holds one sent push notification with its title, message and insert time, plus the playlist and
 * tenant it targeted and their names.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class PushNotificationsDto
{
    public int Id { get; set; }
    public Guid PlaylistId { get; set; }
    public Guid TenantId { get; set; }
    public string? Title { get; set; }
    public string? Message { get; set; }
    public DateTime? InsertDate { get; set; }
    public string? PlaylistName { get; set; }
    public string TenantName { get; set; }
}
