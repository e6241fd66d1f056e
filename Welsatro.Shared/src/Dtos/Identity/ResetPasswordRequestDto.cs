/*
 * Keeps the inherited rule that one of UserName, Email or PhoneNumber be given. It adds a required
 * token, a password of at least six characters and a confirmation that must match it.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class ResetPasswordRequestDto : IdentityRequestDto
{
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    public string Token { get; set; }

    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [MinLength(6, ErrorMessage = nameof(MinLengthAttribute_ValidationError))]
    [Display(Name = nameof(Password))]
    public string Password { get; set; }

    /// <summary>
    /// Validator checks these attributes before the inherited Validate, so a mismatched
    /// confirmation is reported while the identifier rule has not yet run.
    /// </summary>
    [Required(ErrorMessage = nameof(RequiredAttribute_ValidationError))]
    [Compare(nameof(Password), ErrorMessage = nameof(CompareAttribute_ValidationError))]
    [Display(Name = nameof(ConfirmNewPassword))]
    public string ConfirmPassword { get; set; }
}
