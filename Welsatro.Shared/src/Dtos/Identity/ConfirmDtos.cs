/*
 * Defines email and phone confirmation requests. Each pairs a required, format-checked address or
 * number with a required token and an optional DeviceInfo. The Change variants inherit every field
 * and rule unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class ConfirmEmailRequestDto
{
    /// <summary>
    /// EmailAddress lets null through, so a missing address is rejected only by Required.
    /// </summary>
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [EmailAddress(ErrorMessage = nameof(EmailAddressAttribute_ValidationError))]
    [Display(Name = nameof(Email))]
    public string Email { get; set; }

    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    public string Token { get; set; }

    public string? DeviceInfo { get; set; }
}

public class ChangeEmailRequestDto : ConfirmEmailRequestDto
{
}

[DtoResourceType(typeof(AppStrings))]
public class ConfirmPhoneRequestDto
{
    /// <summary>
    /// Phone also accepts null, so a missing number is rejected only by Required.
    /// </summary>
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [Phone(ErrorMessage = nameof(PhoneAttribute_ValidationError))]
    [Display(Name = nameof(PhoneNumber))]
    public string PhoneNumber { get; set; }

    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    public string Token { get; set; }

    public string? DeviceInfo { get; set; }
}

public class ChangePhoneNumberRequestDto : ConfirmPhoneRequestDto
{
}
