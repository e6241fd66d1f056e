/*
 * Holds a possibly null LiveSessionInfo list plus nullable TotalCount, Skip and Take values.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionInfoDto
{
    public List<LiveSessionInfo>? Entities { get; set; }
    public int? TotalCount { get; set; }
    public int? Skip { get; set; }
    public int? Take { get; set; }
}
