/*
 * Records one activation of a serial key: the user, activation and expiry times, device, IP
 * address, tenant and audit stamps. Times are DateTime without an offset, unlike the
 * DateTimeOffset stamps on SerialkeyMedium and SerialkeyPlaylist.
 */
using System;

namespace Welsatro.Shared.Dtos.SerialKeyActivation
{
    public class Activation
    {
        public int? Id { get; set; }
        public int? SerialKeyId { get; set; }
        public string? SerialKeyName { get; set; }
        public int? UserId { get; set; }
        public string? UserName { get; set; }
        public DateTime? ActivationDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string? DeviceId { get; set; }
        public string? IpAddress { get; set; }
        public int? EActivationType { get; set; }
        public string? TenantId { get; set; }
        public DateTime? InsertDate { get; set; }
        public int? InsertUserId { get; set; }
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// UpdateUserId is a string, while InsertUserId is an int.
        /// </summary>
        public string? UpdateUserId { get; set; }
        public int? IsActive { get; set; }
        public string? MobileNumber { get; set; }
        public string? DisplayName { get; set; }
    }
}
