/*
 * Client-side proxies that turn calls on the category, activation-log and live-session-log
 * controller interfaces into HTTP requests against relative api/{Controller}/{Action} routes.
 * Every method builds the URL, appends whatever GetDynamicQueryString returns, and creates an
 * HttpRequestMessage whose Options carry the controller interface, the action name and the
 * parameter types, plus request and response types where they apply. Methods that return data pass
 * the full URL and a delegate that sends the request to the prerender state service's GetValue,
 * and return what it yields. That delegate serializes any body and deserializes the JSON reply
 * with type info from the shared serializer options. Delete methods bypass that service and finish
 * once the response headers arrive. CategoryController reads its client, options and state service
 * from members named httpClient, options and prerenderStateService, while the other two classes
 * keep constructor-supplied copies in underscore fields.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Net.Http;
using System.Threading.Tasks;
using Welsatro.Shared.Services.Contracts;
using System.Text.Json;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class CategoryController : AppControllerBase, Welsatro.Shared.Controllers.Categories.ICategoryController, IAppController
    {

        /// <summary>
        /// Sends dto as a JSON PUT body to api/Category/Update and returns the CategoryDto
        /// deserialized from the reply. The whole exchange sits inside the delegate given to
        /// prerenderStateService.GetValue, so the request is built and sent only if that service
        /// invokes the delegate.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.Categories.CategoryDto> Update(Welsatro.Shared.Dtos.Categories.CategoryDto dto, CancellationToken cancellationToken)
        {
            string requestUrl = "api/Category/Update";

            // GetDynamicQueryString is called on every invocation. A null result appends nothing.
            // Any other result is joined after a '?' with no further encoding, so "a=1" yields
            // api/Category/Update?a=1.
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            // The finished URL, query string included, is the first argument to GetValue, so the
            // query must be appended before this call. Two calls that differ only in query string
            // pass different URLs.
            return await prerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Put, requestUrl);

                // These Options entries travel with the request through the HttpClient's handler
                // pipeline, where handlers can read them. TryAdd's boolean is discarded because
                // the request is freshly created and each key is added once.
                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
                _ = __request.Options.TryAdd("ActionName", "Update");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                // Keys mirror the method's parameter names, cancellationToken included, and the
                // values are their declared types. Renaming a parameter without updating this map
                // leaves the two out of step.
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "dto", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                // RequestType is added only when the action sends a body, and ResponseType only
                // when it returns a value. Both are CategoryDto here.
                _ = __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto));
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto));

#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                // The body is serialized with the CategoryDto type info taken from options, so the
                // serializer settings and any metadata registered there apply to what goes on the
                // wire.
                __request.Content = JsonContent.Create(dto, jsonTypeInfo: options.GetTypeInfo<Welsatro.Shared.Dtos.Categories.CategoryDto>());
#pragma warning restore IL3050

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                // With ResponseHeadersRead, SendAsync returns as soon as the headers arrive. The
                // body is streamed and deserialized here, before the using statement disposes the
                // response at the end of the delegate.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<Welsatro.Shared.Dtos.Categories.CategoryDto>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Deletes through api/Category/Delete/{id}/{concurrencyStamp} without going through
        /// prerenderStateService. Nothing is returned, and the response is disposed when the method
        /// ends without its body being read.
        /// </summary>
        public async Task Delete(Guid id, string concurrencyStamp, CancellationToken cancellationToken)
        {
            // Unescaping before escaping keeps an already-encoded stamp from being encoded twice.
            // For example, "a/b" becomes "a%2Fb", and "a%2Fb" unescapes to "a/b" and comes back as
            // "a%2Fb". A null stamp becomes empty, leaving the URL ending in a slash after the id.
            concurrencyStamp = Uri.EscapeDataString(Uri.UnescapeDataString(concurrencyStamp ?? string.Empty));

            // The Guid is interpolated in its default hyphenated 36-character form.
            string requestUrl = $"api/Category/Delete/{id}/{concurrencyStamp}";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            using HttpRequestMessage __request = new(HttpMethod.Delete, requestUrl);

            _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
            _ = __request.Options.TryAdd("ActionName", "Delete");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
            // All three parameters are listed. No RequestType or ResponseType entry follows, since
            // this action sends no body and returns no value.
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
                { "id", typeof(Guid) }, 
                { "concurrencyStamp", typeof(string) }, 
                { "cancellationToken", typeof(CancellationToken) }
            });
#pragma warning restore IL3050

            using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }
    /// <summary>
    /// Proxy for the activation-log actions. Both of its methods POST a JSON body and return an
    /// ActivationLogDto obtained through _BITPrerenderStateService.GetValue.
    /// </summary>
    internal class ActivationLogController : AppControllerBase, Welsatro.Shared.Controllers.ContentSpace.IActivationLogController, IAppController
    {

        /// <summary>
        /// Set only in the constructor. _client sends the requests, _options supplies JSON type
        /// info for bodies and replies, and _BITPrerenderStateService wraps each value-returning
        /// call.
        /// </summary>
        private HttpClient _client;
        private System.Text.Json.JsonSerializerOptions _options;
        private IPrerenderStateService _BITPrerenderStateService;
        /// <summary>
        /// Stores the three dependencies as given; every method of the instance reads them from
        /// these fields.
        /// </summary>
        public ActivationLogController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _client = httpClient;
            _options = options;
            _BITPrerenderStateService = prerenderStateService;
        }


        /// <summary>
        /// Posts request to api/ActivationLog/ActivateSerialKey and returns the ActivationLogDto
        /// read from the reply. It follows the same URL-building, metadata and GetValue steps as
        /// the other value-returning methods.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto> ActivateSerialKey(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto request, CancellationToken cancellationToken)
        {
            string requestUrl = "api/ActivationLog/ActivateSerialKey";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            // Only the URL is passed to GetValue; the request body is not part of that argument.
            // Two calls with the same URL but different request objects therefore give the service
            // identical first arguments.
            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.IActivationLogController));
                _ = __request.Options.TryAdd("ActionName", "ActivateSerialKey");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "request", typeof(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                _ = __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto));
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto));

#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                // The body uses SerialKeyActivationDto type info while the reply is read as
                // ActivationLogDto, matching the RequestType and ResponseType entries above.
                __request.Content = JsonContent.Create(request, jsonTypeInfo: _options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto>());
#pragma warning restore IL3050

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Same flow as ActivateSerialKey, but with the tenant-carrying request type and its own
        /// route and action name.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto> ActivateSerialKeyByTenant(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId request, CancellationToken cancellationToken)
        {
            string requestUrl = "api/ActivationLog/ActivateSerialKeyByTenant";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.IActivationLogController));
                _ = __request.Options.TryAdd("ActionName", "ActivateSerialKeyByTenant");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "request", typeof(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                // RequestType here names SerialKeyActivationDtoWithTenantId, the same type whose
                // info serializes the JsonContent below.
                _ = __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId));
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto));

#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                __request.Content = JsonContent.Create(request, jsonTypeInfo: _options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId>());
#pragma warning restore IL3050

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto>(), cancellationToken);
            
            });
        }
    }
    internal partial class LiveSessionLogController : AppControllerBase, Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController, IAppController
    {

        private HttpClient _client;
        private System.Text.Json.JsonSerializerOptions _options;
        private IPrerenderStateService _BITPrerenderStateService;
        /// <summary>
        /// Same constructor shape as ActivationLogController. The three dependencies are stored
        /// unchanged and shared by every method of this instance.
        /// </summary>
        public LiveSessionLogController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _client = httpClient;
            _options = options;
            _BITPrerenderStateService = prerenderStateService;
        }


        /// <summary>
        /// Fetches one LiveSessionLogDto with a GET to api/LiveSessionLog/Get/{id}. No body is
        /// sent, so only ResponseType is recorded in the metadata.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto> Get(Guid id, CancellationToken cancellationToken)
        {
            string requestUrl = $"api/LiveSessionLog/Get/{id}";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            // The id is part of the URL, so different ids give GetValue different first arguments.
            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
                _ = __request.Options.TryAdd("ActionName", "Get");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "id", typeof(Guid) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto));

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Creates a record with a POST to api/LiveSessionLog/Create, sending dto as JSON and
        /// returning the LiveSessionLogDto from the reply. dto's type serves as both the request
        /// and the response type.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto> Create(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto dto, CancellationToken cancellationToken)
        {
            string requestUrl = "api/LiveSessionLog/Create";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
                _ = __request.Options.TryAdd("ActionName", "Create");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "dto", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                _ = __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto));
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto));

#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                // The same LiveSessionLogDto type info serializes the body here and deserializes
                // the reply below.
                __request.Content = JsonContent.Create(dto, jsonTypeInfo: _options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>());
#pragma warning restore IL3050

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Identical to Create except for the PUT method and the Update route and action name.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto> Update(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto dto, CancellationToken cancellationToken)
        {
            string requestUrl = "api/LiveSessionLog/Update";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Put, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
                _ = __request.Options.TryAdd("ActionName", "Update");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "dto", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto) }, 
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                _ = __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto));
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto));

#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                __request.Content = JsonContent.Create(dto, jsonTypeInfo: _options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>());
#pragma warning restore IL3050

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Deletes by id with a DELETE and no body. Like the category Delete, it bypasses
        /// _BITPrerenderStateService, completes once the response headers arrive, and disposes the
        /// response unread.
        /// </summary>
        public async Task Delete(Guid id, CancellationToken cancellationToken)
        {
            string requestUrl = $"api/LiveSessionLog/Delete/{id}";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            using HttpRequestMessage __request = new(HttpMethod.Delete, requestUrl);

            _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
            _ = __request.Options.TryAdd("ActionName", "Delete");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
            _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
                { "id", typeof(Guid) }, 
                { "cancellationToken", typeof(CancellationToken) }
            });
#pragma warning restore IL3050

            using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }

        /// <summary>
        /// GETs api/LiveSessionLog/GetLiveSessionLogs and returns a PagedResult. The method takes
        /// no input besides the token, so anything further can reach the server only through the
        /// dynamic query string.
        /// </summary>
        public async Task<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>> GetLiveSessionLogs(CancellationToken cancellationToken)
        {
            string requestUrl = "api/LiveSessionLog/GetLiveSessionLogs";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
                _ = __request.Options.TryAdd("ActionName", "GetLiveSessionLogs");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                // ResponseType records the closed generic PagedResult<LiveSessionLogDto>, matching
                // the type info used to read the reply.
                _ = __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>));

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>>(), cancellationToken);
            
            });
        }

        /// <summary>
        /// Parameterless Get overload. It shares the action name "Get" with Get(Guid) but uses a
        /// route with no id segment, and its ActionParametersInfo holds only cancellationToken;
        /// that map is what tells the two overloads apart in the request metadata.
        /// </summary>
        public async Task<List<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>> Get(CancellationToken cancellationToken)
        {
            string requestUrl = "api/LiveSessionLog/Get";

            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                requestUrl += '?' + __dynamicQueryString;
            }

            return await _BITPrerenderStateService.GetValue(requestUrl, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, requestUrl);

                _ = __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController));
                _ = __request.Options.TryAdd("ActionName", "Get");
#pragma warning disable IL3050 we save the type here so it can be used in prerendering
                _ = __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    { "cancellationToken", typeof(CancellationToken) }
                });
#pragma warning restore IL3050
                _ = __request.Options.TryAdd("ResponseType", typeof(List<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>));

                using HttpResponseMessage __response = await _client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                // The reply is read as a List<LiveSessionLogDto> using the type info from
                // _options.
                return await __response.Content.ReadFromJsonAsync(_options.GetTypeInfo<List<Welsatro.Shared.Dtos.ContentSpace.LiveSessionLogDto>>(), cancellationToken);
            
            });
        }
    }
}
