/*
 * Pairs an optional attempt Guid with a user id for a report.
 */
namespace Welsatro.Shared.Dtos.ContentSpace;

public class UserReportDto
{
    public Guid? AttemptGuid { get; set; }
    public int UserId { get; set; }
}
