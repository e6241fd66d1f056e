/*
 * Aggregates one serial key's activation with its bound media and playlists and the key's rules:
 * validity, views, watch time, devices, switching, renewal and status. SerialkeyMedia and
 * SerialkeyPlaylist can be null as well as empty, so check for both before iterating.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class ActivationDetail
    {
        public Activation? Activation { get; set; }
        public List<SerialkeyMedium>? SerialkeyMedia { get; set; }
        public List<SerialkeyPlaylist>? SerialkeyPlaylist { get; set; }
        public string? SerialKey { get; set; }
        public int? SwitchCount { get; set; }
        public bool? AllowAutoRenew { get; set; }
        /// <summary>
        /// KeyGenAsId is a string here but an int? on the media and playlist bindings.
        /// </summary>
        public string? KeyGenAsId { get; set; }
        public DateTime? DateOfExpiry { get; set; }
        public int? ValidityInDays { get; set; }
        public int? EViewsType { get; set; }
        public int? ViewsPerContent { get; set; }
        public int? EWatchTimetype { get; set; }
        public float? WatchTime { get; set; }
        public string? AllowedDevices { get; set; }
        public bool? AllowedSecondScreen { get; set; }
        public bool? ParallelusageAllowed { get; set; }
        public int? TotalAllowedDuration { get; set; }
        public Guid? PlaylistId { get; set; }
        public string? TenantName { get; set; }
        public ESerialKeyStatus? EStatus { get; set; }
        public int? ActivationId { get; set; }
    }
}
