using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Identity;

namespace Welsatro.Client.Core.Services;

/// <summary>
/// The user is whoever the stored access token names, while the token has not expired.
/// </summary>
public partial class AuthenticationManager : AuthenticationStateProvider
{
    [AutoInject] private readonly IAuthTokenProvider tokenProvider = default!;
    [AutoInject] private readonly IStorageService storageService = default!;

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        var token = await tokenProvider.GetAccessToken();
        return new AuthenticationState(ParseAccessToken(token));
    }

    public async Task StoreTokens(TokenResponseDto response, bool rememberMe = true)
    {
        await storageService.SetItem("access_token", response.AccessToken, rememberMe);
        await storageService.SetItem("refresh_token", response.RefreshToken, rememberMe);
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
    }

    public async Task SignOut()
    {
        await storageService.RemoveItem("access_token");
        await storageService.RemoveItem("refresh_token");
        NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
    }

    public static ClaimsPrincipal ParseAccessToken(string? accessToken)
    {
        if (string.IsNullOrEmpty(accessToken))
            return new ClaimsPrincipal(new ClaimsIdentity());

        var token = new JwtSecurityTokenHandler().ReadJwtToken(accessToken);
        if (token.ValidTo < DateTime.UtcNow)
            return new ClaimsPrincipal(new ClaimsIdentity());

        return new ClaimsPrincipal(new ClaimsIdentity(token.Claims, "Bearer", "unique_name", "role"));
    }
}
