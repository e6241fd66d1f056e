/*
 * Authorization policy names, where each constant's value equals its own identifier through
 * nameof.
 */
namespace Welsatro.Shared.Services;

public class AuthPolicies
{
    public const string TFA_ENABLED = nameof(TFA_ENABLED);
    public const string PRIVILEGED_ACCESS = nameof(PRIVILEGED_ACCESS);
    public const string ELEVATED_ACCESS = nameof(ELEVATED_ACCESS);
}
