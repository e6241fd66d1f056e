/*
 * Lowercase, hyphenated claim type names for the session id and for privileged and elevated
 * sessions.
 */
namespace Welsatro.Shared.Services;

public class AppClaimTypes
{
    public const string SESSION_ID = "session-id";
    public const string PRIVILEGED_SESSION = "privileged-session";
    public const string ELEVATED_SESSION = "elevated-session";
}
