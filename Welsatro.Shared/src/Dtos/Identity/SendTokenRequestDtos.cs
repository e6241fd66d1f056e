/*
 * Defines three token requests: an email with an optional ReturnUrl, a phone number, and a reset
 * request relying entirely on IdentityRequestDto's rules.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class SendEmailTokenRequestDto
{
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [EmailAddress(ErrorMessage = nameof(EmailAddressAttribute_ValidationError))]
    [Display(Name = nameof(Email))]
    public string Email { get; set; }

    /// <summary>
    /// ReturnUrl has no validation attribute, so any string or null is accepted.
    /// </summary>
    public string? ReturnUrl { get; set; }
}

[DtoResourceType(typeof(AppStrings))]
public class SendPhoneTokenRequestDto
{
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [Phone(ErrorMessage = nameof(PhoneAttribute_ValidationError))]
    [Display(Name = nameof(PhoneNumber))]
    public string PhoneNumber { get; set; }
}

/// <summary>
/// Declares nothing of its own, so only the inherited attributes and the one-identifier check
/// apply.
/// </summary>
[DtoResourceType(typeof(AppStrings))]
public class SendResetPasswordTokenRequestDto : IdentityRequestDto
{
}
