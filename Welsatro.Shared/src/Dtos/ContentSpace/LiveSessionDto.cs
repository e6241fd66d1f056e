/*
 * Carries one live session between client and server, with its tenant, audit stamps, provider
 * choice and ten free-form provider parameters. Validation comes only from the data-annotation
 * attributes. Required, MaxLength and Display each give an AppStrings member name through nameof,
 * so every message or label is a resource key rather than displayed text.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;

namespace Welsatro.Shared.Dtos.ContentSpace;

/// <summary>
/// DtoResourceType names AppStrings as the resource type that those nameof keys belong to.
/// </summary>
[DtoResourceType(typeof(AppStrings))]
public class LiveSessionDto
{
    [Display(Name = nameof(AppStrings.Id))]
    public Guid Id { get; set; }
    
    /// <summary>
    /// Required only rejects null, and a Guid can never be null, so this check always passes; an
    /// unset tenant arrives as Guid.Empty.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     Display(Name = nameof(AppStrings.TenantId))]
    public Guid TenantId { get; set; }

    [Display(Name = nameof(AppStrings.Tenant))]
    public string? TenantName { get; set; }

    /// <summary>
    /// Required also rejects empty or whitespace-only text. MaxLength counts characters, so a
    /// 100-character name passes and a 101-character name fails. The null! initializer leaves the
    /// value null until it is set, and a null value fails Required.
    /// </summary>
    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError)),
     MaxLength(100, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength)),
     Display(Name = nameof(AppStrings.Name))]
    public string Name { get; set; } = null!;

    [Display(Name = nameof(AppStrings.Description))]
    public string? Description { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public DateTime InsertDate { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public int InsertUserId { get; set; }

    /// <summary>
    /// Unlike the insert pair, these carry no Required attribute and may be null.
    /// </summary>
    public DateTime? UpdateDate { get; set; }
    public int? UpdateUserId { get; set; }

    [Required(ErrorMessage = nameof(AppStrings.RequiredAttribute_ValidationError))]
    public bool IsActive { get; set; }
    
    [MaxLength(500, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? LiveProvider { get; set; }
    
    public string? LiveSessionMeetingProviderName { get; set; }
    
    /// <summary>
    /// Each ParameterN allows up to 1000 characters, and MaxLength lets null pass, so unused slots
    /// can stay empty.
    /// </summary>
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter1 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter2 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter3 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter4 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter5 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter6 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter7 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter8 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter9 { get; set; }
    
    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? Parameter10 { get; set; }

    [MaxLength(1000, ErrorMessage = nameof(AppStrings.MaxLengthAttribute_InvalidMaxLength))]
    public string? ParameterProvider { get; set; }
    
    public short? EStatus { get; set; }
}
