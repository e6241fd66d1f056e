/*
 * Records one run of a live session: its start and end, attendance counts, average presence and a
 * status. Each run is tied to the session and optionally to content, a playlist and a tenant, with
 * their names copied alongside for display. Validation keys come from AppStrings.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;

namespace Welsatro.Shared.Dtos.ContentSpace;

[DtoResourceType(typeof(AppStrings))]
public class LiveSessionLogDto
{
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.Id))]
    public Guid Id { get; set; }

    /// <summary>
    /// ContentId carries no Required attribute, so a log can exist without content.
    /// </summary>
    public Guid? ContentId { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public Guid LiveSessionId { get; set; }

    [Display(Name = nameof(AppStrings.PlaylistId))]
    public Guid? PlaylistId { get; set; }

    [Display(Name = nameof(AppStrings.TenantId))]
    public Guid? TenantId { get; set; }

    /// <summary>
    /// EStatus is nullable, so here, unlike on the value-type fields, Required does reject a
    /// missing status.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public short? EStatus { get; set; }

    public DateTime? StartTime { get; set; }

    public float? AveragePresentTime { get; set; }
    
    public DateTime? EndTime { get; set; }

    public int? TotalUsers { get; set; }

    public int? TotalAttendedUsers { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public DateTime InsertDate { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public int InsertUserId { get; set; }

    public DateTime? UpdateDate { get; set; }
    public int? UpdateUserId { get; set; }

    /// <summary>
    /// IsActive is a short here, while LiveSessionDto uses bool, so values need converting between
    /// the two types.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public short IsActive { get; set; }
    
    /// <summary>
    /// The copied names allow up to 500 characters each, and MaxLength lets null pass.
    /// </summary>
    [MaxLength(500, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.LiveSessionName))]
    public string? LiveSessionName { get; set; }

    [MaxLength(500, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? ContentName { get; set; }

    [MaxLength(500, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.PlaylistName))]
    public string? PlaylistName { get; set; }

    [MaxLength(500, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? TenantName { get; set; }
}
