/*
 * Client-side implementation of the user controller interface, which maps each call to an api/User
 * HTTP request. It takes its HttpClient, JsonSerializerOptions and IPrerenderStateService through
 * the constructor and keeps them in private fields that the methods read. Each method builds the
 * route, appends GetDynamicQueryString's value after '?', attaches controller, action and type
 * metadata to the request Options and sends through _HttpClient. GetCurrentUser, GetUserSessions
 * and Update run their request inside _PrerenderStateService.GetValue keyed by the URL, then
 * deserialize the JSON body. SignOut, RevokeSession and ChangePassword send directly and never
 * read the response body.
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
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class UserController : AppControllerBase, IUserController, IAppController
    {
        /// <summary>
        /// Assigned only in the constructor; every request in this class is sent through it.
        /// </summary>
        private HttpClient _HttpClient;
        /// <summary>
        /// Supplies the JsonTypeInfo for each DTO that is serialized or deserialized here.
        /// </summary>
        private JsonSerializerOptions _JsonSerializerOptions;
        private IPrerenderStateService _PrerenderStateService;

        /// <summary>
        /// No argument is checked, so a null dependency only fails when a method first dereferences
        /// that field.
        /// </summary>
        public UserController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _HttpClient = httpClient;
            _JsonSerializerOptions = options;
            _PrerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// A GET with no parameters, so the URL, and with it the GetValue key, changes only through
        /// the dynamic query string.
        /// </summary>
        public async Task<UserDto> GetCurrentUser(CancellationToken cancellationToken)
        {
            string __url = "api/User/GetCurrentUser";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            // The null-forgiving operator only silences the compiler's nullable warning and adds
            // no runtime check.
            return await _PrerenderStateService!.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(method: HttpMethod.Get, requestUri: __url);
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(GetCurrentUser));
                // Only the cancellation token is listed, and there is no RequestType because this
                // GET carries no body.
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "ResponseType", value: typeof(UserDto));
                using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                return await __response.Content.ReadFromJsonAsync<UserDto>(jsonTypeInfo: _JsonSerializerOptions!.GetTypeInfo<UserDto>()!, cancellationToken: cancellationToken);
            });
        }

        /// <summary>
        /// Same flow as GetCurrentUser, but it deserializes a JSON array into
        /// List&lt;UserSessionDto&gt;.
        /// </summary>
        public async Task<List<UserSessionDto>> GetUserSessions(CancellationToken cancellationToken)
        {
            string __url = "api/User/GetUserSessions";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            return await _PrerenderStateService!.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(method: HttpMethod.Get, requestUri: __url);
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(GetUserSessions));
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "ResponseType", value: typeof(List<UserSessionDto>));
                using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                // An empty JSON array yields an empty list, while a literal JSON null body
                // deserializes to null.
                return await __response.Content.ReadFromJsonAsync<List<UserSessionDto>>(jsonTypeInfo: _JsonSerializerOptions!.GetTypeInfo<List<UserSessionDto>>()!, cancellationToken: cancellationToken);
            });
        }

        /// <summary>
        /// A POST with no body and no RequestType; it bypasses _PrerenderStateService, so every
        /// call sends a request.
        /// </summary>
        public async Task SignOut(CancellationToken cancellationToken)
        {
            string __url = "api/User/SignOut";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(SignOut));
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "cancellationToken", typeof(CancellationToken) } });
            // Completes once the response headers arrive; the response is disposed at method exit
            // without its body being read.
            using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }

        public async Task RevokeSession(Guid id, CancellationToken cancellationToken)
        {
            // The Guid goes into the path in its default form of 32 hex digits in 8-4-4-4-12
            // hyphenated groups, which needs no escaping.
            string __url = $"api/User/RevokeSession/{id}";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                // The id sits in the path rather than in a query, so the dynamic query string
                // still starts with '?'.
                __url += "?" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(RevokeSession));
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "id", typeof(Guid) }, { "cancellationToken", typeof(CancellationToken) } });
            using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// Sends a PUT with the edited fields and returns the UserDto that the server responds
        /// with.
        /// </summary>
        public async Task<UserDto> Update(EditUserDto userDto, CancellationToken cancellationToken)
        {
            string __url = "api/User/Update";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            // The key is the URL alone, so it does not vary with the userDto body.
            return await _PrerenderStateService!.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(method: HttpMethod.Put, requestUri: __url);
                __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
                __request.Options.TryAdd(key: "ActionName", value: nameof(Update));
                __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "userDto", typeof(EditUserDto) }, { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd(key: "RequestType", value: typeof(EditUserDto));
                __request.Options.TryAdd(key: "ResponseType", value: typeof(UserDto));
                // The content is created inside the delegate, so serialization happens only when
                // GetValue runs it.
                __request.Content = JsonContent.Create<EditUserDto>(inputValue: userDto, jsonTypeInfo: _JsonSerializerOptions!.GetTypeInfo<EditUserDto>()!);
                using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
                return await __response.Content.ReadFromJsonAsync<UserDto>(jsonTypeInfo: _JsonSerializerOptions!.GetTypeInfo<UserDto>()!, cancellationToken: cancellationToken);
            });
        }

        public async Task ChangePassword(ChangePasswordRequestDto request, CancellationToken cancellationToken)
        {
            string __url = "api/User/ChangePassword";
            string? _dynamicQueryString = GetDynamicQueryString();
            if (_dynamicQueryString is not null)
            {
                __url += "?" + _dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(method: HttpMethod.Post, requestUri: __url);
            __request.Options.TryAdd(key: "IControllerType", value: typeof(IUserController));
            __request.Options.TryAdd(key: "ActionName", value: nameof(ChangePassword));
            __request.Options.TryAdd(key: "ActionParametersInfo", value: new Dictionary<string, Type?> { { "request", typeof(ChangePasswordRequestDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd(key: "RequestType", value: typeof(ChangePasswordRequestDto));
            // The password request goes as JSON in the body rather than the URL, and this call
            // bypasses _PrerenderStateService.
            __request.Content = JsonContent.Create<ChangePasswordRequestDto>(inputValue: request, jsonTypeInfo: _JsonSerializerOptions!.GetTypeInfo<ChangePasswordRequestDto>()!);
            using var __response = await _HttpClient.SendAsync(request: __request, completionOption: HttpCompletionOption.ResponseHeadersRead, cancellationToken: cancellationToken);
        }
    }
}
