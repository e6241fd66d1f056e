/*
 * Records one usage span for content within a playlist: opens, seconds spent, start and end,
 * device and session details, the activation involved and copied names for display. Timestamps are
 * DateTimeOffset, so their offsets are kept.
 */
using Welsatro.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Analytics;

public class AnalyticsLog
{
    /// <summary>
    /// Each new instance gets a fresh Guid. System.Text.Json builds the object before setting
    /// properties, so an Id absent from the JSON keeps the generated value, while an explicit null
    /// clears it.
    /// </summary>
    public Guid? Id { get; set; } = Guid.NewGuid();
    public int? Opens { get; set; }
    public int? TimeSpentInSeconds { get; set; }
    public int? UserId { get; set; }
    public int? CollectionId { get; set; }
    public int? CategoryId { get; set; }
    public int? ActivationId { get; set; }
    public string? SerialKey { get; set; }
    public Guid? PlaylistId { get; set; }
    public Guid? TenantId { get; set; }
    public Guid? ContentId { get; set; }
    public DateTimeOffset? LastSyncedAt { get; set; }
    public DateTimeOffset? StartAt { get; set; }
    public DateTimeOffset? EndAt { get; set; }
    public string? DeviceId { get; set; }
    public string? IpAddress { get; set; }
    public string? DeviceKey { get; set; }
    public int? DeviceSessionId { get; set; }
    public string? UserDisplayName { get; set; }
    public string? UserMobileNumber { get; set; }
    public string? UserEmail { get; set; }
    public string? ContentName { get; set; }
    public string? PlaylistName { get; set; }
    public string? CollectionName { get; set; }
    public string? CategoryName { get; set; }
    public string? TenantName { get; set; }
    public DateTimeOffset? ActivationDate { get; set; }
    public DateTimeOffset? ExpiryDate { get; set; }
    public int? InsertUserId { get; set; }
    public DateTimeOffset? InsertDate { get; set; }

    /// <summary>
    /// JsonIgnore keeps this flag out of JSON entirely, so after a round trip it reads null.
    /// </summary>
    [JsonIgnore]
    public bool? IsLocal { get; set; }
    public string? ContentTypeText { get; set; }
    public EMediaType? ContentType { get; set; }
}
