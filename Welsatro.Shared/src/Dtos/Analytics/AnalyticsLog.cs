using Welsatro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos.Analytics
{
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(AnalyticsLog))]
    [JsonSerializable(typeof(List<AnalyticsLog>))]
    public partial class AnalyticsLogJsonSerializerContext : JsonSerializerContext
    {
    }

#if false // another shape of AnalyticsLog: the one in AnalyticsLog.2.cs is built
    public class AnalyticsLog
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
        public string UserDisplayName { get; set; }
        public string UserEmail { get; set; }
        public string ContentName { get; set; }
        public string PlaylistName { get; set; }
        public string CollectionName { get; set; }
        public string TenantName { get; set; }
        public string ContentTypeText { get; set; }
        public EMediaType? ContentType { get; set; }
        public DateTime? LastSyncDate { get; set; }
        public int? AverageSpeed { get; set; }
        public int? CategoryId { get; set; }
        public string UserMobileNumber { get; set; }
        public string SerialKey { get; set; }
        public DateTime? ActivationDate { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public string CategoryName { get; set; }
    }
#endif
}
