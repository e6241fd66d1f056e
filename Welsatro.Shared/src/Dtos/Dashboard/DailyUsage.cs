/*
 * Holds one user's usage of a playlist on a given day: opens and watch time, along with the user's
 * display name and email and the playlist name.
 */
namespace Welsatro.Shared.Dtos.Dashboard;
public class DailyUsage
{
    public int UsageId { get; set; }
    public int? Id { get; set; }
    public int? UserId { get; set; }
    public DateTimeOffset? UsageDate { get; set; }
    public int? UsageDay { get; set; }
    public string? PlaylistId { get; set; }
    public int? Opens { get; set; }
    public int? WatchTime { get; set; }
    public string? UserDisplayName { get; set; }
    public string? UserEmail { get; set; }
    public string? PlaylistName { get; set; }
}
