namespace Welsatro.Shared.Dtos.Identity;

/// <summary>
/// The request for two-factor authentication.
/// </summary>
public class TwoFactorAuthRequestDto
{
    /// <summary>
    /// True if two-factor authentication should be enabled.
    /// </summary>
    public bool? Enable { get; init; }

    /// <summary>
    /// A two-factor code from an authenticator app or email
    /// </summary>
    public string? TwoFactorCode { get; init; }

    /// <summary>
    /// The option to reset the shared key, defaults to false.
    /// </summary>
    public bool ResetSharedKey { get; init; }

    /// <summary>
    /// The option to reset the recovery codes, defaults to false.
    /// </summary>
    public bool ResetRecoveryCodes { get; init; }
}
