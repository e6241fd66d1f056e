using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.Analytics
{
    public partial class Analytics 
    {
        [NotMapped]
        public int ViewerCount { get; set; }
        [NotMapped]
        public int PublisherCount { get; set; }
        [NotMapped]
        public int UniqueOpens { get; set; }
        [NotMapped]
        public int NonUniqueOpens { get; set; }
        [NotMapped]
        public int ContentCount { get; set; }
    }

#if false // another shape of AnalyticsLog: the one in AnalyticsLog.2.cs is built
    public class AnalyticsLog : AuditableEntity
    {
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
        public string? ContentTypeText { get; set; }
        public DateTimeOffset? InsertDate { get; set; }
        public int? InsertUserId { get; set; }
        public EMediaType? ContentType { get; set; }

    }        
#endif
   
}
