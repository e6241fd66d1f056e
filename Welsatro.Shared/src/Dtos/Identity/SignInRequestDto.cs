/*
 * Adds a password or one-time code to the inherited identifier, with an optional two-factor code
 * and device info. SignInResponseDto extends the token response with a RequiresTwoFactor flag.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Welsatro.Shared.Attributes;
using Welsatro.Shared.Resources;
using static Welsatro.Shared.Resources.AppStrings;

namespace Welsatro.Shared.Dtos.Identity;

[DtoResourceType(typeof(AppStrings))]
public class SignInRequestDto : IdentityRequestDto
{
    [Display(Name = nameof(Password))]
    public string? Password { get; set; }

    /// <summary>
    /// StringLength(6) sets only a maximum: "123456", "" and null pass, while "1234567" fails.
    /// </summary>
    [StringLength(6)]
    [Display(Name = nameof(Otp))]
    public string? Otp { get; set; }

    /// <summary>
    /// JsonIgnore keeps this out of System.Text.Json reading and writing, so a deserialized request
    /// always keeps the default of true.
    /// </summary>
    [JsonIgnore]
    [Display(Name = nameof(RememberMe))]
    public bool RememberMe { get; set; } = true;

    [Display(Name = nameof(TwoFactorCode))]
    public string? TwoFactorCode { get; set; }

    public string? DeviceInfo { get; set; }

    public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        // Lists the base identifier error first and then adds this one, so a request with no
        // identifier and no secret reports both. Whitespace counts as provided here too.
        var results = base.Validate(validationContext).ToList();

        if (string.IsNullOrEmpty(Password) && string.IsNullOrEmpty(Otp))
        {
            results.Add(new ValidationResult(
                nameof(EitherProvidePasswordOrOtp),
                new[] { nameof(Password), nameof(Otp) }));
        }

        return results;
    }
}

public class SignInResponseDto : TokenResponseDto
{
    public bool RequiresTwoFactor { get; set; }
}
