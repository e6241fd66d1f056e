/*
 * Describes a content item: identity, media type, visibility, release and expiry dates, display
 * text, a download fallback URL, and per-user watch and view counters. Get-only members cannot be
 * assigned through this interface, while the others can.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Playlists
{
    public interface Content
    {
        int? Ordering { get; set; }
        Guid Guid { get; }
        EMediaType? ContentEMediaType { get; }
        EVisibility? EVisibility { get; set; }
        DateTimeOffset? ReleaseDate { get; set; }
        DateTimeOffset? ExpiryDate { get; set; }
        bool IsVideo { get; }
        string Name { get; }
        string Status { get; set; }
        bool IsContent { get; }
        string ContentDownloadFileFallback1Url { get; set; }
        string Thumbnail { get; }
        string Description { get; }
        Guid TenantId { get; }
        /// <summary>
        /// WatchTimeProgress is a plain int, unlike the nullable counters around it, so it never
        /// holds null.
        /// </summary>
        int WatchTimeProgress { get; set; }
        int? WatchTimeConsumed { get; set; }
        DateTimeOffset? LastPlayed { get; set; }
        int? AllowedDuration { get; set; }
        long? ContentSizeInBytes { get; set; }
        int? ViewsConsumed { get; set; }
        int? ContentViews { get; set; }
        bool IsLocked { get; set; }
        bool IsOpenContent { get; }
    }
}
