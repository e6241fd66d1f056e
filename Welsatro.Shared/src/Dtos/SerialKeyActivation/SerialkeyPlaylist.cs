/*
 * Binds one playlist to a serial key, with its allowed duration, key settings and insert audit
 * fields.
 */
namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class SerialkeyPlaylist
    {
        public int? Id { get; set; }
        public int? SerialKeyId { get; set; }
        /// <summary>
        /// PlaylistId alone is non-nullable, so an omitted value reads as Guid.Empty, not null.
        /// </summary>
        public Guid PlaylistId { get; set; }
        public int? TotalAllowedDuration { get; set; }
        public int? IsActive { get; set; }
        public int? KeyGenAsId { get; set; }
        public string? SerialKey { get; set; }
        public string? PlaylistName { get; set; }
        public string? KeyGenAsAllowedDevices { get; set; }
        public int? InsertUserId { get; set; }
        public DateTimeOffset? InsertDate { get; set; }
    }
}
