/*
 * Describes one playlist row with owner, tenant and audit fields. It holds nullable ids for
 * content, exam, collection, live session, category and exam template side by side, so each link
 * may be present or absent.
 */
using System.ComponentModel.DataAnnotations;

namespace Welsatro.Shared.Dtos.Playlists;

public class PlaylistMediaDto
{
    /// <summary>
    /// These error messages are literal strings, whereas the identity requests use nameof on
    /// AppStrings members. A literal is not checked against those members at compile time.
    /// </summary>
    [Required(ErrorMessage = "RequiredAttribute_ValidationError")]
    [Display(Name = "Id")]
    public int Id { get; set; }

    [Required(ErrorMessage = "RequiredAttribute_ValidationError")]
    [Display(Name = "PlaylistId")]
    public Guid PlaylistId { get; set; }

    public string? PlaylistName { get; set; }

    public short? EVisibility { get; set; }

    public Guid? ContentId { get; set; }

    public string ContentMediaName { get; set; }

    public short Ordering { get; set; }

    public int UserId { get; set; }

    public string UserName { get; set; }

    public Guid TenantId { get; set; }

    public string TenantName { get; set; }

    public DateTime InsertDate { get; set; }

    public int InsertUserId { get; set; }

    public DateTime? UpdateDate { get; set; }

    public int? UpdateUserId { get; set; }

    public short IsActive { get; set; }

    public short? ContentType { get; set; }

    public Guid? ExamId { get; set; }

    public string ExamName { get; set; }

    [Display(Name = "CollectionId")]
    public int? CollectionId { get; set; }

    public string? CollectionName { get; set; }

    public Guid? LiveSessionId { get; set; }

    public string? LiveSessionName { get; set; }

    public int? CategoryId { get; set; }

    public string ContentCategoryName { get; set; }

    public int? ExamTemplateId { get; set; }

    /// <summary>
    /// Dates here are DateTime with no offset, unlike the DateTimeOffset dates on
    /// PlayLiveSessionDto, so copying between the two needs an explicit conversion.
    /// </summary>
    public DateTime? ReleaseDate { get; set; }

    public DateTime? ExpiryDate { get; set; }

    public bool IsProctored { get; set; }

    public short? ProctoringType { get; set; }

    public int? ExamAttemptCount { get; set; }
}
