/*
 * Client-side implementation of the identity controller interface, which turns each call into an
 * HTTP request against an api/Identity route. Each method builds a relative URL and appends
 * whatever GetDynamicQueryString returns. It then tags the HttpRequestMessage with controller,
 * action and type metadata in its Options, serializes any request DTO as JSON and sends it through
 * httpClient. The methods that return data (Refresh, SignIn, GetSocialSignInUri) wrap the send in
 * prerenderStateService.GetValue, keyed by the final URL. The methods that return a plain Task
 * send directly and finish once the response headers arrive.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Welsatro.Shared.Controllers.Identity;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Identity;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class IdentityController : AppControllerBase, IIdentityController, IAppController
    {
        /// <summary>
        /// Posts the refresh DTO and deserializes a TokenResponseDto from the reply; the GetValue
        /// key is the URL alone, so the request body plays no part in it.
        /// </summary>
        public async Task<TokenResponseDto> Refresh(RefreshRequestDto request, CancellationToken cancellationToken)
        {
            string __url = "api/Identity/Refresh";
            // A non-null dynamic query string opens the query with '?' because this route has none
            // of its own; a value of "x=1" gives "api/Identity/Refresh?x=1".
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            // The delegate builds and sends the request only when GetValue invokes it, and
            // whatever GetValue returns is what Refresh returns.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
                // Options entries are per-request metadata that message handlers in the HttpClient
                // pipeline can read; the request is new and each key is distinct, so every TryAdd
                // here succeeds.
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(Refresh));
                // Maps each interface parameter name to its type in signature order, including the
                // cancellation token.
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(RefreshRequestDto) }, { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "RequestType", value: typeof(RefreshRequestDto));
                __request.Options.TryAdd(key: "ResponseType", value: typeof(TokenResponseDto));
                // Serializes using the JsonTypeInfo for RefreshRequestDto that
                // jsonSerializerOptions supplies.
                __request.Content = JsonContent.Create<RefreshRequestDto>(inputValue: request, jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<RefreshRequestDto>()!);
                // ResponseHeadersRead lets SendAsync complete as soon as the headers arrive; the
                // body is streamed by the read below, and only then does the using dispose the
                // response.
                using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                return await __response.Content.ReadFromJsonAsync<TokenResponseDto>(jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<TokenResponseDto>()!, cancellationToken: cancellationToken);
            });
        }

        /// <summary>
        /// Sends directly without prerenderStateService, and disposes the response without reading
        /// its body.
        /// </summary>
        public async Task SignUp(SignUpRequestDto request, CancellationToken cancellationToken)
        {
            string __url = "api/Identity/SignUp";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(SignUp));
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(SignUpRequestDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd(key: "RequestType", value: typeof(SignUpRequestDto));
            __request.Content = JsonContent.Create<SignUpRequestDto>(inputValue: request, jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<SignUpRequestDto>()!);
            // The awaited send is the whole result: the task completes when the headers arrive,
            // and the response is disposed at method exit.
            using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Same flow as Refresh, with SignInRequestDto going in and SignInResponseDto coming out.
        /// </summary>
        public async Task<SignInResponseDto> SignIn(SignInRequestDto request, CancellationToken cancellationToken)
        {
            string __url = "api/Identity/SignIn";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(SignIn));
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(SignInRequestDto) }, { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "RequestType", value: typeof(SignInRequestDto));
                __request.Options.TryAdd(key: "ResponseType", value: typeof(SignInResponseDto));
                __request.Content = JsonContent.Create<SignInRequestDto>(inputValue: request, jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<SignInRequestDto>()!);
                using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                return await __response.Content.ReadFromJsonAsync<SignInResponseDto>(jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<SignInResponseDto>()!, cancellationToken: cancellationToken);
            });
        }

        /// <summary>
        /// Reuses SignInRequestDto as its body and sends directly, as SignUp does.
        /// </summary>
        public async Task SendTwoFactorToken(SignInRequestDto request, CancellationToken cancellationToken)
        {
            string __url = "api/Identity/SendTwoFactorToken";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(SendTwoFactorToken));
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(SignInRequestDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd(key: "RequestType", value: typeof(SignInRequestDto));
            __request.Content = JsonContent.Create<SignInRequestDto>(inputValue: request, jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<SignInRequestDto>()!);
            using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }

        public async Task SendOtp(IdentityRequestDto request, string? returnUrl, CancellationToken cancellationToken)
        {
            // Null becomes empty, and unescaping before escaping keeps an already-encoded value
            // from being encoded twice: "/home" and "%2Fhome" both become "%2Fhome".
            returnUrl = Uri.EscapeDataString(Uri.UnescapeDataString(returnUrl ?? string.Empty));
            // The route already carries a query string, so the dynamic part below is joined with
            // '&' rather than '?'; a null returnUrl leaves the URL ending in "returnUrl=".
            string __url = $"api/Identity/SendOtp/?returnUrl={returnUrl}";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "&" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(SendOtp));
            // returnUrl is listed even though only request goes into the body, because it travels
            // in the query string.
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(IdentityRequestDto) }, { "returnUrl", typeof(string) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd(key: "RequestType", value: typeof(IdentityRequestDto));
            __request.Content = JsonContent.Create<IdentityRequestDto>(inputValue: request, jsonTypeInfo: jsonSerializerOptions.GetTypeInfo<IdentityRequestDto>()!);
            using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }

        public async Task<string> GetSocialSignInUri(string provider, string? returnUrl, int? localHttpPort, CancellationToken cancellationToken)
        {
            // provider gets the same treatment as returnUrl: null becomes empty, then it is
            // unescaped and escaped again.
            provider = Uri.EscapeDataString(Uri.UnescapeDataString(provider ?? string.Empty));
            returnUrl = Uri.EscapeDataString(Uri.UnescapeDataString(returnUrl ?? string.Empty));
            // A null localHttpPort interpolates as nothing and gives "localHttpPort="; a value of
            // 5000 gives "localHttpPort=5000".
            string __url = $"api/Identity/GetSocialSignInUri/?provider={provider}&returnUrl={returnUrl}&localHttpPort={localHttpPort}";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "&" + _dynamicQueryString;
            }
            // The key includes provider, returnUrl and port, so each combination of them gives a
            // distinct key.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                // A GET with no content and no RequestType option, since every input is in the
                // query string.
                using var __request = new HttpRequestMessage(method: HttpMethod.Get, requestUri: __url);
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IIdentityController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(GetSocialSignInUri));
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "provider", typeof(string) }, { "returnUrl", typeof(string) }, { "localHttpPort", typeof(int?) }, { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "ResponseType", value: typeof(string));
                using var __response = await httpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                // The body is returned as raw text rather than parsed as JSON, so any quotes the
                // server sends stay part of the string.
                return await __response.Content.ReadAsStringAsync(cancellationToken: cancellationToken);
            });
        }
    }
}
