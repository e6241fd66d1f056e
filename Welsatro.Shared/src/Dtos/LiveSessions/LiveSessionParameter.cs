/*
 * Stores a live session provider configuration as optional strings, flags and audit values.
 * TenantId is a string here, unlike the Guid TenantId on playlist types, so matching the two needs
 * parsing or formatting.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSessionParameter
{
    public string? Id { get; set; }
    public string? LiveProvider { get; set; }
    public string? Name { get; set; }
    public string? Parameter1 { get; set; }
    public string? Parameter2 { get; set; }
    public string? Description { get; set; }
    public string? TenantId { get; set; }
    public bool? IsActive { get; set; }
    public string? TenantName { get; set; }
    public string? ParameterProvider { get; set; }
    public int? InsertUserId { get; set; }
    public DateTime? InsertDate { get; set; }
}
