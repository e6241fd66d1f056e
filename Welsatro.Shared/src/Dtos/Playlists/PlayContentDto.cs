/*
 * Represents one media item in a playlist: its content metadata, per-user consumption and release
 * window, and whether each of five download buttons is visible. DOWNLOADSTATE holds a
 * back-reference to its owner. Its methods rewrite the button flags for each download phase, and
 * Stop also clears progress and status. Read-only members such as Guid, Name, Thumbnail,
 * Description, IsContent and IsOpenContent match same-named members of PlayExamDto, so media and
 * exams can be handled alike. NotMapped marks members that are kept out of database mapping.
 */
using Welsatro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.Playlists
{
    public class PlayContentDto : Content
    {
        /// <summary>
        /// The constructor creates this once per instance. Because it is a public field,
        /// System.Text.Json skips it unless field serialization is enabled.
        /// </summary>
        [NotMapped]
        public readonly DownloadState DOWNLOADSTATE;
        public int Id { get; set; }
        public Guid PlaylistId { get; set; }
        public Guid ContentId { get; set; }
        public int? ContentType { get; set; }
        public int? Ordering { get; set; }
        public int? UserId { get; set; }
        public Guid TenantId { get; set; }
        public string? PlaylistName { get; set; }
        public string? ContentName { get; set; }
        public bool? ContentAllowDownload { get; set; }
        public double? ContentDurationInSeconds { get; set; }
        public bool? ContentEnableComments { get; set; }
        public int? ContentEMediaState { get; set; }
        public EMediaType? ContentEMediaType { get; set; }
        public bool? ContentIsFeatured { get; set; }
        public bool? ContentIsReviewed { get; set; }
        public bool? ContentIsListed { get; set; }
        public bool? ContentIsUserFeatured { get; set; }
        public string? Username { get; set; }
        public string? TenantName { get; set; }
        public int? CollectionId { get; set; }
        public string? CollectionName { get; set; }
        public int? IsActive { get; set; }
        public string? ContentDescription { get; set; }
        public string? ContentEncodingStatus { get; set; }
        public string? ContentMediaFile { get; set; }
        public int? ContentVideoHeight { get; set; }
        public int? ContentViews { get; set; }
        public string? ContentThumbnail { get; set; } = "";
        public int? ContentThumbnailTime { get; set; }
        public int LocalId { get; set; }
        public int LocalUserId { get; set; }

        public int SeekTo { get; set; }

        /// <summary>
        /// Starts true with the other four flags false, which is the same state that Delete
        /// produces.
        /// </summary>
        public bool IsDownloadBtnVisible { get; set; } = true;
        public bool IsPauseBtnVisible { get; set; }
        public bool IsResumeBtnVisible { get; set; }
        public bool IsStopBtnVisible { get; set; }
        public bool IsDeleteBtnVisible { get; set; }
        public string? ContentMd5sum { get; set; }
        public string? ContentDownloadFilePrimaryUrl { get; set; }
        public long? ContentSizeInBytes { get; set; }
        public int? ContentMediaVersion { get; set; }
        /// <summary>
        /// DownloadProgressVisibility treats 0 and 100 as the two end values of this progress.
        /// </summary>
        public double DownloadProgress { get; set; }
        public string? Status { get; set; }
        public DateTimeOffset PublishedDate { get; set; }
        public string? DisplayName { get; set; }
        public List<int>? ContentCategoryId { get; set; }
        public int? InsertUserId { get; set; }
        public DateTimeOffset? InsertDate { get; set; }
        public int? UpdateUserId { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int? ExamTemplateId { get; set; }
        [NotMapped]
        public int WatchTimeProgress { get; set; }
        /// <summary>
        /// True for any nonzero value, including negatives.
        /// </summary>
        [NotMapped]
        public bool WatchProgressVisibility => WatchTimeProgress != 0;

        /// <summary>
        /// != binds tighter than ^, so this is true only when exactly one test holds: 0 gives
        /// false^true = true, 100 gives true^false = true, and 50 gives true^true = false.
        /// </summary>
        [NotMapped]
        public bool DownloadProgressVisibility => DownloadProgress != 0 ^ DownloadProgress != 100;
        /// <summary>
        /// Exposes ContentId under the same name that PlayExamDto uses for ExamId.
        /// </summary>
        [NotMapped]
        public Guid Guid => ContentId;
        /// <summary>
        /// Counts YOUTUBELINK as playable along with AUDIO and VIDEO; a null media type gives
        /// false.
        /// </summary>
        [NotMapped]
        public bool IsVideo => ContentEMediaType == EMediaType.AUDIO || ContentEMediaType == EMediaType.VIDEO || ContentEMediaType == EMediaType.YOUTUBELINK;
        [NotMapped]
        public string? Name => ContentName;

        /// <summary>
        /// This is the only constructor, and deserialization uses it too, so every instance gets
        /// its own DownloadState bound to itself.
        /// </summary>
        public PlayContentDto()
        {
            DOWNLOADSTATE = new DownloadState(this);
        }

        /// <summary>
        /// Keeps no state of its own and never checks the current phase, so its methods can be
        /// called in any order and the flags reflect only the last call.
        /// </summary>
        [NotMapped]
        public class DownloadState
        {
            PlayContentDto playContentDto;
            public DownloadState(PlayContentDto playContentDto)
            {
                this.playContentDto = playContentDto;
            }
            /// <summary>
            /// Shows Pause and Stop and hides the rest.
            /// </summary>
            public void Download()
            {
                playContentDto.IsDownloadBtnVisible = false;
                playContentDto.IsPauseBtnVisible = true;
                playContentDto.IsResumeBtnVisible = false;
                playContentDto.IsStopBtnVisible = true;
                playContentDto.IsDeleteBtnVisible = false;
            }
            /// <summary>
            /// Shows Resume and Delete and hides the rest.
            /// </summary>
            public void Pause()
            {
                playContentDto.IsDownloadBtnVisible = false;
                playContentDto.IsPauseBtnVisible = false;
                playContentDto.IsResumeBtnVisible = true;
                playContentDto.IsStopBtnVisible = false;
                playContentDto.IsDeleteBtnVisible = true;
            }
            public void Resume()
            {
                // Delegates to Download, so the resumed state always matches Download's.
                Download();
            }
            /// <summary>
            /// Returns to the initial button state and also zeroes DownloadProgress and blanks
            /// Status.
            /// </summary>
            public void Stop()
            {
                playContentDto.IsDownloadBtnVisible = true;
                playContentDto.IsPauseBtnVisible = false;
                playContentDto.IsResumeBtnVisible = false;
                playContentDto.IsStopBtnVisible = false;
                playContentDto.IsDeleteBtnVisible = false;
                playContentDto.DownloadProgress = 0;
                playContentDto.Status = "";
            }
            /// <summary>
            /// Sets the same buttons as Stop but leaves DownloadProgress and Status unchanged, so a
            /// progress of 100 still makes DownloadProgressVisibility true.
            /// </summary>
            public void Delete()
            {
                playContentDto.IsDownloadBtnVisible = true;
                playContentDto.IsPauseBtnVisible = false;
                playContentDto.IsResumeBtnVisible = false;
                playContentDto.IsStopBtnVisible = false;
                playContentDto.IsDeleteBtnVisible = false;
            }
            /// <summary>
            /// Leaves only Delete visible.
            /// </summary>
            public void Completed()
            {
                playContentDto.IsDownloadBtnVisible = false;
                playContentDto.IsPauseBtnVisible = false;
                playContentDto.IsResumeBtnVisible = false;
                playContentDto.IsStopBtnVisible = false;
                playContentDto.IsDeleteBtnVisible = true;
            }
        }
        public Guid? DependentContent { get; set; }
        public int? DependentRule { get; set; }
        public EVisibility? EVisibility { get; set; }
        public bool? IsProctored { get; set; }
        public int? ContentEEVisibility { get; set; }
        public DateTimeOffset? ReleaseDate { get; set; }
        public DateTimeOffset? ExpiryDate { get; set; }
        public string? ContentM3u8FilePrimaryUrl { get; set; }
        public int? ViewsConsumed { get; set; }
        public int? WatchTimeConsumed { get; set; }
        public DateTimeOffset? LastPlayed { get; set; }
        public int? AllowedDuration { get; set; }
        public bool isUpdated { get; set; }
        public string? ContentDownloadFileFallback1Url { get; set; }
        /// <summary>
        /// Always true here and false on PlayExamDto, which tells media and exams apart.
        /// </summary>
        [NotMapped]
        public bool IsContent => true;
        [NotMapped]
        public string? Thumbnail => ContentThumbnail;
        [NotMapped]
        public string? Description => ContentDescription;
        /// <summary>
        /// Stored as given; nothing in this class derives it from ReleaseDate, ExpiryDate or
        /// DependentContent.
        /// </summary>
        public bool IsLocked { get; set; }
        /// <summary>
        /// YOUTUBELINK counts as both open and video; a null media type gives false.
        /// </summary>
        [NotMapped]
        public bool IsOpenContent => ContentEMediaType == EMediaType.YOUTUBELINK || ContentEMediaType == EMediaType.OPENPDF || ContentEMediaType == EMediaType.OPENLINK || ContentEMediaType == EMediaType.ExamTemplate;
        /// <summary>
        /// Derived here from the media type, whereas PlayExamDto stores IsTemplateExam as a
        /// settable bool?.
        /// </summary>
        [NotMapped]
        public bool IsTemplateExam => ContentEMediaType == EMediaType.ExamTemplate;
        public short? EExamType { get; set; }
    }
}
