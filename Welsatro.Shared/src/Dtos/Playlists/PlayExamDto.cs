/*
 * Represents one exam in a playlist, with its marks, navigation and result settings, attempt count
 * and release window. It reuses PlayContentDto's member names, such as Guid, Name,
 * ContentEMediaType, IsVideo, IsOpenContent and Thumbnail, so a playlist can list both kinds
 * together. Many of these are NotMapped settable members that carry no logic here.
 */
using Welsatro.Shared.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.Playlists
{
    public class PlayExamDto : Content
    {
        public int Id { get; set; }
        public Guid PlaylistId { get; set; }
        public Guid ExamId { get; set; }
        public int? ContentType { get; set; }
        public int? Ordering { get; set; }
        public int? UserId { get; set; }
        public Guid TenantId { get; set; }
        public string? PlaylistName { get; set; }
        public string? ExamName { get; set; }
        public int? ExamEExamType { get; set; }
        public string? ExamInstructions { get; set; }
        public float? ExamNegativeMarks { get; set; }
        public float? ExamMaxMarks { get; set; }
        public int? ExamEExamNavigation { get; set; }
        public int? ESectionNavigation { get; set; }
        public int? ExamEQuestionNavigation { get; set; }
        public int? ExamEResultType { get; set; }
        public int? ExamEOptionDisplayType { get; set; }
        public int? ExamDurationInSeconds { get; set; }
        public string? Username { get; set; }
        public string? TenantName { get; set; }
        public int? CollectionId { get; set; }
        public int LocalId { get; set; }
        public int LocalUserId { get; set; }
        public bool ExamGiven { get; set; }
        /// <summary>
        /// Exposes ExamId under the name that PlayContentDto uses for ContentId.
        /// </summary>
        [NotMapped]
        public Guid Guid => ExamId;
        /// <summary>
        /// Fixed to EXAM, so IsVideo and IsOpenContent give the same result for every instance.
        /// </summary>
        [NotMapped]
        public EMediaType? ContentEMediaType => EMediaType.EXAM;
        public EVisibility? EVisibility { get; set; }
        public DateTimeOffset? ReleaseDate { get; set; }
        public DateTimeOffset? ExpiryDate { get; set; }
        /// <summary>
        /// Unlike the same check on PlayContentDto, this one omits YOUTUBELINK.
        /// </summary>
        [NotMapped]
        public bool IsVideo => ContentEMediaType == EMediaType.AUDIO || ContentEMediaType == EMediaType.VIDEO;
        [NotMapped]
        public string? Name => ExamName;
        public int? ExamAttemptCount { get; set; }
        [NotMapped]
        public string? Status { get; set; }
        /// <summary>
        /// Always false, which marks this item as an exam rather than media.
        /// </summary>
        [NotMapped]
        public bool IsContent => false;
        [NotMapped]
        public string? ContentDownloadFileFallback1Url { get; set; }
        /// <summary>
        /// Settable here, while PlayContentDto derives Thumbnail and Description from its content
        /// fields.
        /// </summary>
        [NotMapped]
        public string? Thumbnail { get; set; }
        [NotMapped]
        public string? Description { get; set; }
        /// <summary>
        /// Defaults to 0 and is not computed here, so it stays 0 unless a caller sets it.
        /// </summary>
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
        /// <summary>
        /// Stored as given, as on PlayContentDto.
        /// </summary>
        public bool IsLocked { get; set; }
        [NotMapped]
        public bool IsOpenContent => ContentEMediaType == EMediaType.YOUTUBELINK || ContentEMediaType == EMediaType.OPENPDF || ContentEMediaType == EMediaType.OPENLINK || ContentEMediaType == EMediaType.ExamTemplate;
        [NotMapped]
        public int? SerialKey { get; set; }
        /// <summary>
        /// A nullable stored flag, whereas PlayContentDto derives IsTemplateExam from its media
        /// type.
        /// </summary>
        public bool? IsTemplateExam { get; set; }
        public bool? IsProctored { get; set; }
        public int? ProctoringType { get; set; }
        public string? CollectionName { get; set; }
        public int? ExamTemplateId { get; set; }
        public DateTime? UlpoadStartDate { get; set; }
        public DateTime? UlpoadEndDate { get; set; }
        public string? ExamQuestionPaperPath { get; set; }
    }
}
