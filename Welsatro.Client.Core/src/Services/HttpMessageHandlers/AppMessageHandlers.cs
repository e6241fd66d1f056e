using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Services.HttpMessageHandlers;

/// <summary>
/// Sends the stored access token with each request.
/// </summary>
public class AuthDelegatingHandler(IAuthTokenProvider tokenProvider) : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var accessToken = await tokenProvider.GetAccessToken();
        if (string.IsNullOrEmpty(accessToken) is false)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
        }
        return await base.SendAsync(request, cancellationToken);
    }
}

/// <summary>
/// Turns a failed request into the app's exceptions: an unreachable server, a 404, or the server's problem details.
/// </summary>
public class ExceptionDelegatingHandler : DelegatingHandler
{
    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        HttpResponseMessage response;
        try
        {
            response = await base.SendAsync(request, cancellationToken);
        }
        catch (HttpRequestException exp)
        {
            throw new ServerConnectionException(exp.Message, exp);
        }

        if (response.IsSuccessStatusCode)
            return response;

        if (response.StatusCode is HttpStatusCode.NotFound)
            throw new NotFoundException(request.RequestUri?.ToString() ?? "");

        AppProblemDetails? problem = null;
        try
        {
            problem = await response.Content.ReadFromJsonAsync(AppJsonContext.Default.AppProblemDetails, cancellationToken);
        }
        catch (System.Text.Json.JsonException) { }

        throw new HttpRequestException(problem?.Title ?? response.ReasonPhrase, null, response.StatusCode);
    }
}
