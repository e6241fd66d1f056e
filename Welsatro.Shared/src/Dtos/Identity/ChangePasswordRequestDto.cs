/*
 * Validates a password change. The old and new passwords are required and must be at least six
 * characters long, and the confirmation must equal the new password.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class ChangePasswordRequestDto
{
    /// <summary>
    /// Required rejects null, empty and whitespace-only text. MinLength then counts characters, so
    /// "abcde" fails and "abcdef" passes.
    /// </summary>
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [MinLength(6, ErrorMessage = nameof(MinLengthAttribute_ValidationError))]
    [Display(Name = nameof(OldPassword))]
    public string OldPassword { get; set; }

    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [MinLength(6, ErrorMessage = nameof(MinLengthAttribute_ValidationError))]
    [Display(Name = nameof(NewPassword))]
    public string NewPassword { get; set; }

    /// <summary>
    /// Compare checks for an exact match with NewPassword, so "secret1" against "Secret1" fails.
    /// The display key is ConfirmNewPassword even though the property is ConfirmPassword.
    /// </summary>
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [Compare(nameof(NewPassword), ErrorMessage = nameof(CompareAttribute_ValidationError))]
    [Display(Name = nameof(ConfirmNewPassword))]
    public string ConfirmPassword { get; set; }
}
