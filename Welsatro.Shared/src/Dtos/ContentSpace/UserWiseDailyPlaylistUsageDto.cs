/*
 * Holds one row of per-user daily playlist usage: the day, and the playlist, category, tenant and
 * activation it belongs to. It also holds the open count and watch time, copied user contact
 * details, the activation window and display names. Only Id is marked Required, which cannot fail
 * for an int.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;

namespace Welsatro.Shared.Dtos.ContentSpace;

[DtoResourceType(typeof(AppStrings))]
public class UserWiseDailyPlaylistUsageDto
{
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.Id))]
    public int Id { get; set; }

    [Display(Name = nameof(AppStrings.UserId))]
    public int UserId { get; set; }

    /// <summary>
    /// UsageDate and UsageDay are separate nullable fields, and nothing here keeps them consistent.
    /// </summary>
    public DateTime? UsageDate { get; set; }

    public short? UsageDay { get; set; }

    [Display(Name = nameof(AppStrings.CategoryId))]
    public int? CategoryId { get; set; }

    [Display(Name = nameof(AppStrings.PlaylistId))]
    public Guid? PlaylistId { get; set; }

    [Display(Name = nameof(AppStrings.TenantId))]
    public Guid? TenantId { get; set; }

    public int? ActivationId { get; set; }

    /// <summary>
    /// Opens and WatchTime are nullable, so a missing count stays null rather than 0.
    /// </summary>
    public int? Opens { get; set; }

    public float? WatchTime { get; set; }

    public string? UserDisplayName { get; set; }

    public string? UserMobileNumber { get; set; }

    public string? UserEmail { get; set; }

    public DateTime? ActivationDate { get; set; }

    public DateTime? ExpiryDate { get; set; }

    [Display(Name = nameof(AppStrings.PlaylistName))]
    public string? PlaylistName { get; set; }

    public int LocalUserId { get; set; }

    public string? CategoryName { get; set; }

    public string? TenantName { get; set; }
}
