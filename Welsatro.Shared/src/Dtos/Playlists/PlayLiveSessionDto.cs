/*
 * Presents a live session as a playlist entry with the same shape as other playable items. Stored
 * ids, names, ordering, visibility and dates sit next to NotMapped player fields such as progress,
 * views and thumbnail. Several members are fixed or derived rather than stored, so every instance
 * reports itself as a meeting and never as plain content.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Playlists;

public class PlayLiveSessionDto : Content
{
    public int Id { get; set; }
    public Guid PlaylistId { get; set; }
    public Guid LiveSessionId { get; set; }
    public int? ContentType { get; set; }
    public int? Ordering { get; set; }
    public int? UserId { get; set; }
    public Guid TenantId { get; set; }
    public string PlaylistName { get; set; }
    public string LiveSessionName { get; set; }
    public string DisplayName { get; set; }
    public string TenantName { get; set; }
    public int? CollectionId { get; set; }
    public int LocalId { get; set; }
    public int LocalUserId { get; set; }

    /// <summary>
    /// Guid and Name are read-only views of LiveSessionId and LiveSessionName, so setting those
    /// changes what these return. DisplayName is a separate stored value.
    /// </summary>
    [NotMapped]
    public Guid Guid => LiveSessionId;

    [NotMapped]
    public EMediaType? ContentEMediaType => EMediaType.MEETING;
    public EVisibility? EVisibility { get; set; }
    public DateTimeOffset? ReleaseDate { get; set; }
    public DateTimeOffset? ExpiryDate { get; set; }

    [NotMapped]
    public bool IsVideo => ContentEMediaType is EMediaType.AUDIO or EMediaType.VIDEO;

    [NotMapped]
    public string Name => LiveSessionName;

    [NotMapped]
    public string Status { get; set; }

    [NotMapped]
    public string Title { get; set; }

    [NotMapped]
    public EStateType? EStateType { get; set; }

    [NotMapped]
    public string Thumbnail { get; set; } = "";

    /// <summary>
    /// Fixed false for every live session entry, whatever its other fields hold.
    /// </summary>
    [NotMapped]
    public bool IsContent => false;

    [NotMapped]
    public string ContentDownloadFileFallback1Url { get; set; }

    [NotMapped]
    public string Description { get; set; }

    [NotMapped]
    public int WatchTimeProgress { get; set; }

    [NotMapped]
    public int? WatchTimeConsumed { get; set; }

    [NotMapped]
    public DateTimeOffset? LastPlayed { get; set; }

    [NotMapped]
    public int? AllowedDuration { get; set; }

    [NotMapped]
    public long? ContentSizeInBytes { get; set; }

    [NotMapped]
    public int? ViewsConsumed { get; set; }

    [NotMapped]
    public int? ContentViews { get; set; }

    public bool IsLocked { get; set; }

    [NotMapped]
    public bool IsOpenContent => ContentEMediaType
        is EMediaType.YOUTUBELINK
        or EMediaType.OPENPDF
        or EMediaType.OPENLINK
        or EMediaType.ExamTemplate;
}
