/*
 * Describes one playlist for both catalog and learner views: identity, tenant, taxonomy, publish
 * state and JSON paths for contents, exams, live sessions and collections. It also holds
 * subscription totals and per-user activation and progress data such as serial key, expiry and
 * watch time. Validation applies only to the annotated members, using AppStrings keys. Members
 * under NotMapped are left out of an Entity Framework mapping but still serialize as JSON.
 */
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Resources;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Welsatro.Shared.Dtos.ContentSpace;

[DtoResourceType(typeof(AppStrings))]
public class PlaylistDto
{
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.PlaylistId))]
    public Guid PlaylistId { get; set; }

    /// <summary>
    /// Name has no validation, while PlaylistName below carries the 100-character limit and the
    /// display label; the two are set independently.
    /// </summary>
    public string? Name { get; set; }

    [MaxLength(100, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.Name))]
    public string PlaylistName { get; set; } = "";

    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.Description))]
    public string? Description { get; set; }

    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.FriendlyToken))]
    public string? FriendlyToken { get; set; }

    [Display(Name = nameof(AppStrings.CollectionId))]
    public int? CollectionId { get; set; }

    /// <summary>
    /// Required never fails on this int or on TenantId below, since neither can be null; unset
    /// values arrive as 0 and Guid.Empty.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.UserId))]
    public int UserId { get; set; }
    public string? UserName { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.TenantId))]
    public Guid TenantId { get; set; }

    [Display(Name = nameof(AppStrings.Tenant))]
    public string? TenantName { get; set; }

    /// <summary>
    /// Starts as the zero DateTime value rather than null, so an unassigned insert date is present
    /// but empty; ExpiryDate starts the same way.
    /// </summary>
    public DateTime? InsertDate { get; set; } = new DateTime();

    [Display(Name = nameof(AppStrings.TagId))]
    public int? TagId { get; set; }

    [Display(Name = nameof(AppStrings.ContentTag))]
    public string? ContentTagName { get; set; }

    [Display(Name = nameof(AppStrings.CategoryId))]
    public int? CategoryId { get; set; }

    [Display(Name = nameof(AppStrings.ContentCategory))]
    public string? ContentCategoryName { get; set; }

    /// <summary>
    /// Keywords, Description and FriendlyToken share a 1000-character limit that lets null pass.
    /// </summary>
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.Keywords))]
    public string? Keywords { get; set; }

    [Display(Name = nameof(AppStrings.JsonVersion))]
    public int? JsonVersion { get; set; }

    [Display(Name = nameof(AppStrings.PublishVersion))]
    public int? PublishVersion { get; set; }

    [Display(Name = nameof(AppStrings.PublishedDate))]
    public DateTime? PublishedDate { get; set; }

    /// <summary>
    /// PublishStatus is a short? with no validation, and its values are not interpreted here.
    /// </summary>
    [Display(Name = nameof(AppStrings.PublishStatus))]
    public short? PublishStatus { get; set; }

    [Display(Name = nameof(AppStrings.ParentId))]
    public int? ParentId { get; set; }

    [Display(Name = nameof(AppStrings.ChildId))]
    public int? ChildId { get; set; }

    [Display(Name = nameof(AppStrings.ContentJsonPath))]
    public string? ContentJsonPath { get; set; }

    [Display(Name = nameof(AppStrings.ExamJsonPath))]
    public string? ExamJsonPath { get; set; }

    [Display(Name = nameof(AppStrings.LiveSessionJsonPath))]
    public string? LiveSessionJsonPath { get; set; }

    [Display(Name = nameof(AppStrings.CollectionJsonPath))]
    public string? CollectionJsonPath { get; set; }

    /// <summary>
    /// EVisibility is nullable, so a missing value stays null instead of falling back to the enum's
    /// zero value.
    /// </summary>
    [Display(Name = nameof(AppStrings.EVisibility))]
    public EVisibility? EVisibility { get; set; }

    [Display(Name = nameof(AppStrings.Thumbnail))]
    public string? Thumbnail { get; set; }

    [Display(Name = nameof(AppStrings.TotalContentCount))]
    public int? TotalContentCount { get; set; }

    [Display(Name = nameof(AppStrings.TotalSubscription))]
    public int? TotalSubscription { get; set; }

    [Display(Name = nameof(AppStrings.ActiveSubscription))]
    public int? ActiveSubscription { get; set; }

    [Display(Name = nameof(AppStrings.TotalPlaylistDuration))]
    public float? TotalPlaylistDuration { get; set; }

    public string? TenantThumbnail { get; set; }
    public int? CompletionPercent { get; set; }
    public int LocalId { get; set; }
    public int LocalUserId { get; set; }

    [NotMapped]
    public bool IsOpened { get; set; }

    public bool ToggleSidebar { get; set; }

    /// <summary>
    /// Under C# lifted comparison, null is not equal to 0, so this is false only for exactly 0: 0
    /// gives false, 45 gives true and null gives true.
    /// </summary>
    [NotMapped]
    public bool ProgressVisibility => CompletionPercent != 0;

    public string? PurchaseUrl { get; set; }
    public int? ActivationId { get; set; }
    public int? SubscriberId { get; set; }
    public double? ConsumePercentage { get; set; }
    public double? LiveSessionInMinutes { get; set; }
    public int? ExamAttemptCount { get; set; }
    public int? SerialkeyId { get; set; }
    public string? SerialKeyName { get; set; }
    public int? InsertUserId { get; set; }
    public DateTime? UpdateDate { get; set; }
    public int? UpdateUserId { get; set; }
    public DateTime? ExpiryDate { get; set; } = new DateTime();
    /// <summary>
    /// IsActive here is an int?, unlike the bool in LiveSessionDto, so the two are not directly
    /// assignable.
    /// </summary>
    public int? IsActive { get; set; }

    [NotMapped]
    public bool IsActivated { get; set; }
    public DateTimeOffset? LastPlayed { get; set; }
    /// <summary>
    /// ConsumeWatchTime and ViewsConsumed start at 0 rather than null, so a fresh instance reports
    /// zero usage until filled in.
    /// </summary>
    public double? ConsumeWatchTime { get; set; } = 0;
    public int? ViewsConsumed { get; set; } = 0;
    public int? AllowedDuration { get; set; }
    public bool isUpdated { get; set; }
    public int? SerialKeyWithinDeviceCount { get; set; }
    public int? SerialKeyEDeviceLockingType { get; set; }

    /// <summary>
    /// ActivationAddons stays null unless assigned; no empty list is created.
    /// </summary>
    [NotMapped]
    public List<ActivationAddonDto>? ActivationAddons { get; set; }

    public long? LastUpdateUnixDate { get; set; }
}
