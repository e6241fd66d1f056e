/*
 * Mirrors one content media record: text fields, download and comment switches, like, dislike and
 * view counters, encoding and publish details, and insert and update audit stamps. Only the string
 * properties are nullable. Every number and flag defaults to zero or false when not supplied, and
 * every date defaults to DateTime.MinValue.
 */
namespace Welsatro.Shared.Dtos.Content;
public class ContentMediaDto
{
    public Guid ContentId { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public bool AllowDownload { get; set; }
    public bool EnableComments { get; set; }
    public int Likes { get; set; }
    public int Dislikes { get; set; }
    public string? EncodingStatus { get; set; }
    public int EMediaState { get; set; }
    public int EMediaType { get; set; }
    public string? MediaFile { get; set; }
    public int VideoHeight { get; set; }
    public int Views { get; set; }
    public bool IsFeatured { get; set; }
    public bool IsReviewed { get; set; }
    public bool IsListed { get; set; }
    public int ThumbnailTime { get; set; }
    public string? Md5sum { get; set; }
    public string? DownloadFilePrimaryUrl { get; set; }
    public bool IsUserFeatured { get; set; }
    public int MediaVersion { get; set; }
    public int UserId { get; set; }
    public string? TenantId { get; set; }
    /// <summary>
    /// IsActive is an int here, unlike the bool flags such as IsFeatured and IsListed, so callers
    /// compare it with a number.
    /// </summary>
    public int IsActive { get; set; }
    public int PublishVersion { get; set; }
    public DateTime PublishedDate { get; set; }
    public int PublishStatus { get; set; }
    public string? PublishJsonPath { get; set; }
    public int ParentId { get; set; }
    public int ChildId { get; set; }
    public string? DurationInHours { get; set; }
    public int InsertUserId { get; set; }
    public DateTime InsertDate { get; set; }
    public int UpdateUserId { get; set; }
    public DateTime UpdateDate { get; set; }

}
