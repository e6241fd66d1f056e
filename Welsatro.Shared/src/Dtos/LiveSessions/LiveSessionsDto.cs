/*
 * Holds a possibly null LiveSession list plus nullable TotalCount, Skip and Take values.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionsDto
{
    public List<LiveSession>? Entities { get; set; }
    public int? TotalCount { get; set; }
    public int? Skip { get; set; }
    public int? Take { get; set; }
}
