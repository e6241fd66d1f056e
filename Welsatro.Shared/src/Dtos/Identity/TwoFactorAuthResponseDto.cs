namespace Welsatro.Shared.Dtos.Identity;

/// <summary>
/// The response for two-factor authentication.
/// </summary>
public class TwoFactorAuthResponseDto
{
    /// <summary>
    /// The shared key for the current user.
    /// </summary>
    public required string? SharedKey { get; init; }

    /// <summary>
    /// The URI for authenticator to setup two-factor authentication.
    /// </summary>
    public required string AuthenticatorUri { get; init; }

    /// <summary>
    /// The recovery codes left for two-factor authentication.
    /// </summary>
    public required int RecoveryCodesLeft { get; init; }

    /// <summary>
    /// Generated recovery codes for two-factor authentication.
    /// </summary>
    public string[]? RecoveryCodes { get; init; }

    /// <summary>
    /// True if the two-factor authentication is enabled for the current user.
    /// </summary>
    public required bool IsTwoFactorEnabled { get; init; }

    /// <summary>
    /// Returns shared key as a QrCode
    /// </summary>
    public string? QrCode { get; set; }
}
