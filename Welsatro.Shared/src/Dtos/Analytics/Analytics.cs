/*
 * Summarizes a user's use of one content item: opens, time spent, allocated time, completion
 * percentage, average speed and last sync. It also carries copied names, the activation window and
 * the serial key for reporting.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Analytics;

public partial class Analytics
{
    public int? Id { get; set; }
    public Guid? ContentId { get; set; }
    public int? Opens { get; set; }
    public int? TimeSpentInSeconds { get; set; }
    public int? UserId { get; set; }
    public Guid? PlaylistId { get; set; }
    public int? ActivationId { get; set; }
    public Guid? TenantId { get; set; }
    public int? ContentAllocatedTime { get; set; }
    public int? CompletedPercentage { get; set; }
    public int? CollectionId { get; set; }
    public string? UserDisplayName { get; set; }
    public string? UserEmail { get; set; }
    public string? ContentName { get; set; }
    public string? PlaylistName { get; set; }
    public string? CollectionName { get; set; }
    public string? TenantName { get; set; }
    public string? ContentTypeText { get; set; }
    public EMediaType? ContentType { get; set; }
    /// <summary>
    /// Uses DateTime, not DateTimeOffset as AnalyticsLog does, so no offset is carried.
    /// </summary>
    public DateTime? LastSyncDate { get; set; }
    public int? AverageSpeed { get; set; }
    public int? CategoryId { get; set; }
    public DateTime? ActivationDate { get; set; }
    public DateTime? ExpiryDate { get; set; }
    /// <summary>
    /// These three strings start empty rather than null, unlike the other text fields, so readers
    /// can use them without null checks.
    /// </summary>
    public string UserMobileNumber { get; set; } = "";
    public string SerialKey { get; set; } = "";
    public string CategoryName { get; set; } = "";
}
