/*
 * Holds the token response fields: token type, access token, refresh token and a long ExpiresIn.
 */
namespace Welsatro.Shared.Dtos.Identity;

public class TokenResponseDto
{
    public string? TokenType { get; set; }
    public string? AccessToken { get; set; }
    public long ExpiresIn { get; set; }
    public string? RefreshToken { get; set; }
}
