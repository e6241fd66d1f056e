/*
 * Client-side proxies implement shared controller interfaces by turning each interface call into
 * an HTTP request against a relative api route. Each method builds the URL and appends the result
 * of GetDynamicQueryString when it is non-null. It then creates an HttpRequestMessage, tags it
 * through Options with the controller interface, action name, parameter types and body/result
 * types, serializes any argument body as JSON through type metadata from the serializer options,
 * and sends with ResponseHeadersRead. Methods returning a value run the send inside the prerender
 * state service's GetValue, keyed by the final URL, and deserialize the JSON result. Methods
 * returning plain Task send directly and dispose the response without reading it. UserController
 * uses the _HttpClient, _JsonSerializerOptions and _PrerenderStateService members, while
 * MinimalApiController and S3Controller keep their own copies received through their constructors.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class UserController : AppControllerBase, Welsatro.Shared.Controllers.Identity.IUserController, Welsatro.Shared.Controllers.TemplateExam.IAppController
    {
        /// <summary>
        /// Posts the request DTO as JSON to api/User/ChangeUserName. The returned task completes
        /// once the response headers have arrived. The body is never read, and the response is
        /// disposed on return.
        /// </summary>
        public async global::System.Threading.Tasks.Task ChangeUserName(global::Welsatro.Shared.Dtos.Identity.ChangeUserNameRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/ChangeUserName";
            // The dynamic query string is appended only when it is non-null. Because this route
            // has no query part of its own, "?" is the separator, so "a=1" gives
            // "api/User/ChangeUserName?a=1".
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            // Options entries travel with the request message, where handlers in the HttpClient
            // pipeline can read them. On a freshly created message each key is new, and the bool
            // result of TryAdd is discarded with "_".
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "ChangeUserName");
            // Maps every parameter name of the interface method to its declared type, including
            // the cancellation token, even though only "request" becomes the body. The names must
            // match the method signature for the mapping to describe it.
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.ChangeUserNameRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            // RequestType is added only by methods that send a body. Delete,
            // SendElevatedAccessToken, MinimalApiSample and ProcessExamJsonFromS3 omit it.
            _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ChangeUserNameRequestDto));
            // GetTypeInfo resolves the JsonTypeInfo for the DTO from the configured options, so
            // the body is serialized with that metadata rather than with default settings.
            __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ChangeUserNameRequestDto>());
            // ResponseHeadersRead lets SendAsync finish as soon as headers arrive instead of
            // buffering the whole body. The using declaration disposes the response, and its
            // unread content, when the method returns.
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// Same flow as ChangeUserName: POSTs a SendEmailTokenRequestDto to
        /// api/User/SendChangeEmailToken and ignores the response body.
        /// </summary>
        public async global::System.Threading.Tasks.Task SendChangeEmailToken(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/SendChangeEmailToken";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            // The interface type recorded here is IUserController for every action in this class,
            // and only ActionName changes between methods.
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "SendChangeEmailToken");
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto));
            __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto>());
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// POSTs a ChangeEmailRequestDto to api/User/ChangeEmail and returns once headers are
        /// received.
        /// </summary>
        public async global::System.Threading.Tasks.Task ChangeEmail(global::Welsatro.Shared.Dtos.Identity.ChangeEmailRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/ChangeEmail";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "ChangeEmail");
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.ChangeEmailRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ChangeEmailRequestDto));
            __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ChangeEmailRequestDto>());
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// POSTs a SendPhoneTokenRequestDto to api/User/SendChangePhoneNumberToken. The flow
        /// matches the email token call, with the phone DTO type in the parameter map, RequestType
        /// and serializer metadata.
        /// </summary>
        public async global::System.Threading.Tasks.Task SendChangePhoneNumberToken(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/SendChangePhoneNumberToken";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "SendChangePhoneNumberToken");
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto));
            __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto>());
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// POSTs a ChangePhoneNumberRequestDto to api/User/ChangePhoneNumber. The response is
        /// disposed without its content being read.
        /// </summary>
        public async global::System.Threading.Tasks.Task ChangePhoneNumber(global::Welsatro.Shared.Dtos.Identity.ChangePhoneNumberRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/ChangePhoneNumber";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "ChangePhoneNumber");
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.ChangePhoneNumberRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ChangePhoneNumberRequestDto));
            __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ChangePhoneNumberRequestDto>());
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// Sends an HTTP DELETE with no content to api/User/Delete. Since there is no body, no
        /// RequestType option is set and no Content is assigned.
        /// </summary>
        public async global::System.Threading.Tasks.Task Delete(global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/Delete";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Delete, uri);
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "Delete");
            // The only parameter is the cancellation token, so the map holds that single entry.
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// Runs the POST to api/User/2fa through the prerender state service and returns the
        /// deserialized TwoFactorAuthResponseDto. The request body is not part of the key passed to
        /// GetValue, so two calls with the same URL and different request DTOs share one key.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthResponseDto> TwoFactorAuth(global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthRequestDto request, global::System.Threading.CancellationToken cancellationToken)
        {
            var __url = "api/User/2fa";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += "?" + dynamicQueryString;
            }
            // GetValue receives the URL as key and a factory delegate. The request message is
            // built, sent and disposed entirely inside the delegate, so no HTTP traffic happens
            // unless GetValue invokes it.
            return await _PrerenderStateService.GetValue(__url, async () =>
            {
                using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, __url);
                _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
                _ = __request.Options.TryAdd("ActionName", "TwoFactorAuth");
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
["request"] = typeof(global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthRequestDto),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
                _ = __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthRequestDto));
                // ResponseType is set only by methods that deserialize a result, alongside
                // RequestType when a body is also sent.
                _ = __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthResponseDto));
                __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, _JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthRequestDto>());
                using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // ReadFromJsonAsync is declared to return a nullable reference. The "!" only
                // suppresses the compiler's nullability warning, so a JSON null body still yields
                // null to the caller.
                return (await __response.Content.ReadFromJsonAsync<global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthResponseDto>(_JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.TwoFactorAuthResponseDto>(), cancellationToken))!;
            });
        }

        /// <summary>
        /// POSTs to api/User/SendElevatedAccessToken with no content. Only the cancellation token
        /// is described in the options, and the response body is not read.
        /// </summary>
        public async global::System.Threading.Tasks.Task SendElevatedAccessToken(global::System.Threading.CancellationToken cancellationToken)
        {
            var uri = "api/User/SendElevatedAccessToken";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                uri += "?" + dynamicQueryString;
            }
            using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, uri);
            _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
            _ = __request.Options.TryAdd("ActionName", "SendElevatedAccessToken");
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
            using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return;
        }

        /// <summary>
        /// Sends the dictionary as a JSON body with HTTP PUT to api/User/UpdateSessionForStart and
        /// returns the SessionLocker parsed from the response. The call goes through GetValue keyed
        /// by the URL alone.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker> UpdateSessionForStart(global::System.Collections.Generic.Dictionary<string, object> pairs, global::System.Threading.CancellationToken cancellationToken)
        {
            var __url = "api/User/UpdateSessionForStart";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += "?" + dynamicQueryString;
            }
            // The dictionary contents are not part of the key, only the URL and any dynamic query
            // string.
            return await _PrerenderStateService.GetValue(__url, async () =>
            {
                using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Put, __url);
                _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
                _ = __request.Options.TryAdd("ActionName", "UpdateSessionForStart");
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
["pairs"] = typeof(global::System.Collections.Generic.Dictionary<string,global::System.Object>),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
                _ = __request.Options.TryAdd("RequestType", typeof(global::System.Collections.Generic.Dictionary<string,object>));
                _ = __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker));
                // The body is serialized using the type metadata registered for Dictionary<string,
                // object>, which must be obtainable from these serializer options for GetTypeInfo
                // to succeed.
                __request.Content = global::System.Net.Http.Json.JsonContent.Create(pairs, _JsonSerializerOptions.GetTypeInfo<global::System.Collections.Generic.Dictionary<string,global::System.Object>>());
                using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return (await __response.Content.ReadFromJsonAsync<global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker>(_JsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker>(), cancellationToken))!;
            });
        }

        /// <summary>
        /// PUTs the dictionary to api/User/UpdateSessionForStop and returns the boolean parsed from
        /// the JSON response, again through GetValue keyed by the URL.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> UpdateSessionForStop(global::System.Collections.Generic.Dictionary<string, object> pairs, global::System.Threading.CancellationToken cancellationToken)
        {
            var __url = "api/User/UpdateSessionForStop";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += "?" + dynamicQueryString;
            }
            return await _PrerenderStateService.GetValue(__url, async () =>
            {
                using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Put, __url);
                _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IUserController));
                _ = __request.Options.TryAdd("ActionName", "UpdateSessionForStop");
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
["pairs"] = typeof(global::System.Collections.Generic.Dictionary<string,global::System.Object>),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
                _ = __request.Options.TryAdd("RequestType", typeof(global::System.Collections.Generic.Dictionary<string,object>));
                _ = __request.Options.TryAdd("ResponseType", typeof(bool));
                __request.Content = global::System.Net.Http.Json.JsonContent.Create(pairs, _JsonSerializerOptions.GetTypeInfo<global::System.Collections.Generic.Dictionary<string,global::System.Object>>());
                using var __response = await _HttpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // bool is a value type, so ReadFromJsonAsync<bool> returns a plain bool and no
                // null-forgiving operator is applied here.
                return (await __response.Content.ReadFromJsonAsync<bool>(_JsonSerializerOptions.GetTypeInfo<bool>(), cancellationToken));
            });
        }
    }

    /// <summary>
    /// Proxy for IMinimalApiController that holds its HTTP client, serializer options and prerender
    /// state service in fields set by its constructor, instead of using the underscore-prefixed
    /// members UserController uses.
    /// </summary>
    internal class MinimalApiController : AppControllerBase, Welsatro.Shared.Controllers.IMinimalApiController, Welsatro.Shared.Controllers.TemplateExam.IAppController
    {
        private global::System.Net.Http.HttpClient httpClient;
        private global::System.Text.Json.JsonSerializerOptions options;
        private global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;
        /// <summary>
        /// Stores the three references as given, with no null checks. A null argument surfaces only
        /// when a method later dereferences it.
        /// </summary>
        public MinimalApiController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }
        /// <summary>
        /// Issues a GET to api/minimal-api-sample/{routeParameter} carrying queryStringParameter in
        /// the query, and returns the raw JsonElement from the response via GetValue keyed by the
        /// full URL.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.Text.Json.JsonElement> MinimalApiSample(string routeParameter, string queryStringParameter, global::System.Threading.CancellationToken cancellationToken)
        {
            // Unescaping before escaping keeps already-encoded input from being encoded twice. "a
            // b" becomes "a%20b", "a%20b" unescapes to "a b" and is re-escaped to "a%20b", and
            // null becomes an empty string, giving an empty path segment.
            routeParameter = Uri.EscapeDataString((Uri.UnescapeDataString(routeParameter ?? string.Empty) ?? string.Empty));
            queryStringParameter = Uri.EscapeDataString((Uri.UnescapeDataString(queryStringParameter ?? string.Empty) ?? string.Empty));
            // With routeParameter "x y" and queryStringParameter "1", this yields
            // "api/minimal-api-sample/x%20y?queryStringParameter=1".
            var __url = $"api/minimal-api-sample/{routeParameter}?queryStringParameter={queryStringParameter}";
            var dynamicQueryString = GetDynamicQueryString();
            // The URL already contains "?", so any dynamic query string is joined with "&". Using
            // "?" here would produce a second question mark.
            if (dynamicQueryString is not null)
            {
                __url += "&" + dynamicQueryString;
            }
            // Because the escaped arguments are embedded in the URL, different argument values
            // produce different GetValue keys.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Get, __url);
                _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.IMinimalApiController));
                _ = __request.Options.TryAdd("ActionName", "MinimalApiSample");
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
["routeParameter"] = typeof(string),
["queryStringParameter"] = typeof(string),
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
                _ = __request.Options.TryAdd("ResponseType", typeof(global::System.Text.Json.JsonElement));
                using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // JsonElement is a struct, so the returned value is a plain JsonElement and the
                // "!" has no effect on it.
                return (await __response.Content.ReadFromJsonAsync<global::System.Text.Json.JsonElement>(options.GetTypeInfo<global::System.Text.Json.JsonElement>(), cancellationToken))!;
            });
        }
    }

    /// <summary>
    /// Proxy for IS3Controller, built the same way as MinimalApiController: the constructor stores
    /// the client, options and prerender state service in private fields.
    /// </summary>
    internal class S3Controller : AppControllerBase, Welsatro.Shared.Controllers.IS3Controller, Welsatro.Shared.Controllers.TemplateExam.IAppController
    {
        private global::System.Net.Http.HttpClient httpClient;
        private global::System.Text.Json.JsonSerializerOptions options;
        private global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;
        /// <summary>
        /// Keeps the passed references without validation, for ProcessExamJsonFromS3 to use on each
        /// call.
        /// </summary>
        public S3Controller(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }
        /// <summary>
        /// POSTs with no body to api/S3/ProcessExamJsonFromS3 and returns the TemplateExamResponse
        /// parsed from JSON. Despite using POST, the call goes through GetValue keyed by the URL
        /// like the other value-returning methods.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse> ProcessExamJsonFromS3(global::System.Threading.CancellationToken cancellationToken)
        {
            var __url = "api/S3/ProcessExamJsonFromS3";
            var dynamicQueryString = GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += "?" + dynamicQueryString;
            }
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, __url);
                // Records IS3Controller as the controller type, so the options identify this
                // proxy's interface rather than IUserController.
                _ = __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.IS3Controller));
                _ = __request.Options.TryAdd("ActionName", "ProcessExamJsonFromS3");
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
["cancellationToken"] = typeof(global::System.Threading.CancellationToken),
});
                // Only ResponseType is set because this action sends no content.
                _ = __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse));
                using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // As with the other reference-type results, "!" only silences the nullability
                // warning and does not guard against a null JSON body.
                return (await __response.Content.ReadFromJsonAsync<global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse>(options.GetTypeInfo<global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse>(), cancellationToken))!;
            });
        }
    }

    internal partial class ContentUserController : AppControllerBase, Welsatro.Shared.Controllers.LiveSession.IContentUserController, Welsatro.Shared.Controllers.TemplateExam.IAppController
    {
        /// <summary>
        /// The same three dependencies that MinimalApiController and S3Controller hold. This class
        /// declares no constructor or method that assigns or reads them.
        /// </summary>
        private global::System.Net.Http.HttpClient httpClient;
        private global::System.Text.Json.JsonSerializerOptions options;
        private global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;
    }
}
