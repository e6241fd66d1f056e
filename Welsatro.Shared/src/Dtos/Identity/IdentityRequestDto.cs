/*
 * Identifies an account by user name, email or phone number. Any one of them is accepted, but a
 * request with none fails Validate, which subclasses extend.
 */
using System.ComponentModel.DataAnnotations;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class IdentityRequestDto : IValidatableObject
{
    [Display(Name = nameof(UserName))]
    public virtual string? UserName { get; set; }

    [EmailAddress(ErrorMessage = nameof(EmailAddressAttribute_ValidationError))]
    [Display(Name = nameof(Email))]
    public virtual string? Email { get; set; }

    [Phone(ErrorMessage = nameof(PhoneAttribute_ValidationError))]
    [Display(Name = nameof(PhoneNumber))]
    public virtual string? PhoneNumber { get; set; }

    public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // IsNullOrEmpty counts whitespace as provided, so UserName " " satisfies this rule.
        // Validator runs this only after the attribute checks pass.
        if (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Email) && string.IsNullOrEmpty(PhoneNumber))
        {
            yield return new ValidationResult(
                nameof(EitherProvideUserNameOrEmailOrPhoneNumber),
                new[] { nameof(UserName), nameof(Email), nameof(PhoneNumber) });
        }
    }

    /// <summary>
    /// Returns the first non-null of Email, PhoneNumber and UserName. An empty Email returns ""
    /// even when PhoneNumber is set.
    /// </summary>
    public override string? ToString()
    {
        return Email ?? PhoneNumber ?? UserName;
    }
}
