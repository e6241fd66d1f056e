/*
 * Describes a live session record with string ids and tenant, provider number, names, credentials,
 * extra info, audit fields and meeting id. LiveProvider is an int here but a string on
 * LiveSessionParameter.
 */
namespace Welsatro.Shared.Dtos.LiveSessions;

public class LiveSession
{
    public string? Id { get; set; }
    public int? LiveProvider { get; set; }
    public string? Password { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? Secret { get; set; }
    public string? LiveAdditionalInfo { get; set; }
    public string? TenantId { get; set; }
    public bool? IsActive { get; set; }
    public int? InsertUserId { get; set; }
    public DateTimeOffset? InsertDate { get; set; }
    public string? MeetingId { get; set; }
}
