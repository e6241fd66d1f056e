/*
 * Holds a single Guid named TennatId, which defaults to Guid.Empty.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class TenantDto
{
    public Guid TennatId { get; set; }
}
