/*
 * These classes stand in for server controllers on the client: each method of
 * IContentMediaController, IPlaylistUserController, IPlaylistUsersController,
 * IActivationController and IProductController becomes an HTTP call to the matching
 * api/{controller}/{action} route. Each method builds its URL and appends any query string that
 * GetDynamicQueryString supplies. Every method except Notification then passes that URL, with a
 * factory delegate, to the prerender state service's GetValue. The factory or method body creates
 * the request, tags its Options with the interface, action, parameter and body types, and
 * serializes any argument as JSON using the injected serializer options. After sending, it reads
 * the response body back, either as a raw string or as JSON into the declared return type.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using System.Text.Encodings.Web;
using Welsatro.Shared.Services.Contracts;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Controllers.Products;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.SerialKeyActivation;

#pragma warning disable

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// Extension methods to help with binding Blazor WebAssembly HttpClient to your server app.
/// </summary>
public static partial class IHttpClientServiceCollectionExtensions
{
    /// <summary>
    /// A controller to handle pre-record video for a playlist
    /// </summary>
    internal partial class ContentMediaController : AppControllerBase, IContentMediaController
    {
        /// <summary>
        /// Gets Quiz
        /// </summary>
        public async Task<string> RetrieveQuiz(QuizRetrieveDto quizRetrieveDto, CancellationToken cancellationToken)
        {
            // The route text is written out by hand here and is not derived from the interface, so
            // it must match the server route for this action exactly.
            string url = "api/ContentMedia/RetrieveQuiz";
            // A null result leaves the URL bare; anything else is joined with '?', so "a=1" gives
            // "api/ContentMedia/RetrieveQuiz?a=1". A non-null empty string still appends a lone
            // '?'.
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            // The finished URL, query string included, is the key handed to GetValue together with
            // the factory that performs the request; whether and when the factory runs is up to
            // the prerender state service.
            return await prerenderStateService.GetValue(url, async () =>
            {
                // The message is built inside the factory, so each run creates and disposes its
                // own request.
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                // These entries live on the request object for handlers in the HttpClient pipeline
                // to read; HttpRequestOptions are not written to the wire, so the server sees only
                // the method, URL and body. The message is new, so each TryAdd adds its key.
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IContentMediaController));
                httpRequestMessage.Options.TryAdd("ActionName", "RetrieveQuiz");
                // Maps each parameter name of the interface method to its declared type, in
                // declaration order, including cancellationToken even though it is never
                // serialized.
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["quizRetrieveDto"] = typeof(QuizRetrieveDto),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                httpRequestMessage.Options.TryAdd("RequestType", typeof(QuizRetrieveDto));
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(string));
                // Serializes the DTO with the JsonTypeInfo resolved from the injected options for
                // QuizRetrieveDto, not by reflecting over the runtime object.
                httpRequestMessage.Content = JsonContent.Create(quizRetrieveDto, options.GetTypeInfo<QuizRetrieveDto>()!);
                // ResponseHeadersRead lets SendAsync return once headers arrive while the body may
                // still be streaming, which is why the response must stay undisposed until the
                // read below finishes inside this using scope.
                using var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // The status code is not inspected, so whatever body comes back is returned as raw
                // text for the caller to interpret.
                return await httpResponseMessage.Content.ReadAsStringAsync(cancellationToken);
            })!;
        }

        /// <summary>
        /// Lists pre-record video content
        /// </summary>
        public async Task<string> List(ContentMediaListRequestDto contentMediaListRequestDto)
        {
            // Same flow as RetrieveQuiz, but this action takes no cancellation token, so neither
            // the send nor the read can be cancelled by the caller.
            string url = "api/ContentMedia/List";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await prerenderStateService.GetValue(url, async () =>
            {
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IContentMediaController));
                httpRequestMessage.Options.TryAdd("ActionName", "List");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["contentMediaListRequestDto"] = typeof(ContentMediaListRequestDto)
                });
                httpRequestMessage.Options.TryAdd("RequestType", typeof(ContentMediaListRequestDto));
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(string));
                httpRequestMessage.Content = JsonContent.Create(contentMediaListRequestDto, options.GetTypeInfo<ContentMediaListRequestDto>()!);
                // Without a token, the send and the read run until they complete or the
                // HttpClient's own Timeout elapses.
                using var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead);
                return await httpResponseMessage.Content.ReadAsStringAsync();
            })!;
        }
    }

    /// <summary>
    /// An API controller to manage available playlists on clients
    /// </summary>
    internal class PlaylistUserController : AppControllerBase, IPlaylistUserController
    {
        /// <summary>
        /// Set once by the constructor and read by every action of this class; none is
        /// null-checked, so a null argument only fails when an action first runs.
        /// </summary>
        private HttpClient _httpClient;
        private JsonSerializerOptions _dtoSerializerOptions;
        private IPrerenderStateService _prerenderStateService;

        public PlaylistUserController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _dtoSerializerOptions = options;
            _prerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// Gets all playlist user by user
        /// </summary>
        public async Task<PagedResult<PlaylistDto>> GetPlaylistsByUser(CancellationToken cancellationToken)
        {
            // Route for the user's own playlists. The only parameter is the token, so the URL and
            // any dynamic query string are all the server receives.
            string url = "api/PlaylistUser/GetPlaylistsByUser";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                // A GET with no content: there is no argument to serialize, which is also why no
                // RequestType entry is added below.
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IPlaylistUserController));
                httpRequestMessage.Options.TryAdd("ActionName", "GetPlaylistsByUser");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(PagedResult<PlaylistDto>));
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Deserializes the body as PagedResult<PlaylistDto> with the options' type
                // metadata; a body of JSON null yields null despite the non-nullable return type.
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<PagedResult<PlaylistDto>>()!, cancellationToken);
            })!;
        }

        /// <summary>
        /// Gets playlists by tenant id
        /// </summary>
        public async Task<PagedResult<PlaylistDto>> GetPlaylistUserByTenantId(Guid tenantId, CancellationToken cancellationToken)
        {
            // The tenant is sent in the body rather than the route or query, so the URL, and with
            // it the GetValue key, is the same for every tenant.
            string url = "api/PlaylistUser/GetPlaylistUserByTenantId";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                // POST because the tenant id travels as the request body.
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IPlaylistUserController));
                httpRequestMessage.Options.TryAdd("ActionName", "GetPlaylistUserByTenantId");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["tenantId"] = typeof(Guid),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                // RequestType is Guid itself, matching the bare value that is serialized as the
                // body.
                httpRequestMessage.Options.TryAdd("RequestType", typeof(Guid));
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(PagedResult<PlaylistDto>));
                // The Guid alone is the JSON body, so the server receives a single JSON string
                // rather than an object with a tenantId property.
                httpRequestMessage.Content = JsonContent.Create(tenantId, _dtoSerializerOptions.GetTypeInfo<Guid>()!);
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<PagedResult<PlaylistDto>>()!, cancellationToken);
            })!;
        }

        /// <summary>
        /// Sends a notification
        /// </summary>
        public async Task Notification(SendNotifactionInfo request, CancellationToken cancellationToken)
        {
            // Notification is the one action here that does not go through the prerender state
            // service; it sends directly on every call.
            string url = "api/PlaylistUser/Notification";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            // No ResponseType entry is added because nothing is read back from the response.
            using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
            httpRequestMessage.Options.TryAdd("IControllerType", typeof(IPlaylistUserController));
            httpRequestMessage.Options.TryAdd("ActionName", "Notification");
            httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
                ["request"] = typeof(SendNotifactionInfo),
                ["cancellationToken"] = typeof(CancellationToken)
            });
            httpRequestMessage.Options.TryAdd("RequestType", typeof(SendNotifactionInfo));
            // The notification payload is serialized with the SendNotifactionInfo metadata from
            // the injected options.
            httpRequestMessage.Content = JsonContent.Create(request, _dtoSerializerOptions.GetTypeInfo<SendNotifactionInfo>()!);
            // The response is disposed when the method returns, without its body being read; the
            // task completes once headers arrive and the status code is not examined.
            using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }

    /// <summary>
    /// An API controller to manage available playlists on clients
    /// </summary>
    internal class PlaylistUsersController : AppControllerBase, IPlaylistUsersController
    {
        /// <summary>
        /// Same three constructor-injected collaborators as PlaylistUserController, held separately
        /// by this class.
        /// </summary>
        private HttpClient _httpClient;
        private JsonSerializerOptions _dtoSerializerOptions;
        private IPrerenderStateService _prerenderStateService;

        public PlaylistUsersController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _dtoSerializerOptions = options;
            _prerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// Gets playlist user by user
        /// </summary>
        public async Task<List<PlaylistDto>> GetPlaylistsUser(JsonObject serviceRequestDto, CancellationToken cancellationToken)
        {
            // Route for IPlaylistUsersController, which is served by a different server route than
            // the similarly named IPlaylistUserController above.
            string url = "api/PlaylistUsers/GetPlaylistsUser";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                // The request uses GET yet still carries content, built from the JsonObject below.
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IPlaylistUsersController));
                httpRequestMessage.Options.TryAdd("ActionName", "GetPlaylistsUser");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["serviceRequestDto"] = typeof(JsonObject),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                // The request is typed as a plain JsonObject, so its contents are whatever the
                // caller put in it; nothing here checks their shape.
                httpRequestMessage.Options.TryAdd("RequestType", typeof(JsonObject));
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(List<PlaylistDto>));
                // The JsonObject is serialized as given, with the options' JsonObject metadata.
                httpRequestMessage.Content = JsonContent.Create(serviceRequestDto, _dtoSerializerOptions.GetTypeInfo<JsonObject>()!);
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Reads the body as a List<PlaylistDto>; JSON null yields null.
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<List<PlaylistDto>>()!, cancellationToken);
            })!;
        }
    }

    internal class ActivationController : AppControllerBase, IActivationController
    {
        private HttpClient _httpClient;
        private JsonSerializerOptions _dtoSerializerOptions;
        private IPrerenderStateService _prerenderStateService;

        public ActivationController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _dtoSerializerOptions = options;
            _prerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// Get activations with details
        /// </summary>
        public async Task<PagedResult<ActivationDetail>> GetActivationsWithDetails()
        {
            // No arguments, so the URL plus any dynamic query string fully identifies the call and
            // serves as its GetValue key.
            string url = "api/Activation/GetActivationsWithDetails";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IActivationController));
                httpRequestMessage.Options.TryAdd("ActionName", "GetActivationsWithDetails");
                // An empty map records that the action takes no parameters; no RequestType is set
                // and the POST goes out with no content.
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                });
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(PagedResult<ActivationDetail>));
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead);
                // Reads the body as PagedResult<ActivationDetail>; with no token, the read can
                // only end on completion, failure or client timeout.
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<PagedResult<ActivationDetail>>()!);
            })!;
        }

        /// <summary>
        /// Get activations with details for a tenant
        /// </summary>
        public async Task<PagedResult<ActivationDetail>> GetActivationsWithDetailsForTenant(ActivationTenantDto activationTenantDto)
        {
            // The DTO goes in the body, so calls with different DTOs share this URL and therefore
            // the same GetValue key unless the dynamic query string differs.
            string url = "api/Activation/GetActivationsWithDetailsForTenant";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IActivationController));
                httpRequestMessage.Options.TryAdd("ActionName", "GetActivationsWithDetailsForTenant");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["activationTenantDto"] = typeof(ActivationTenantDto)
                });
                httpRequestMessage.Options.TryAdd("RequestType", typeof(ActivationTenantDto));
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(PagedResult<ActivationDetail>));
                // Serialized with the ActivationTenantDto metadata from the injected options.
                httpRequestMessage.Content = JsonContent.Create(activationTenantDto, _dtoSerializerOptions.GetTypeInfo<ActivationTenantDto>()!);
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead);
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<PagedResult<ActivationDetail>>()!);
            })!;
        }
    }

    /// <summary>
    /// An API controller to manage products
    /// </summary>
    internal partial class ProductController : AppControllerBase, IProductController
    {
        /// <summary>
        /// Constructor-injected collaborators used by Get; assigned once and never replaced.
        /// </summary>
        private HttpClient _httpClient;
        private JsonSerializerOptions _dtoSerializerOptions;
        private IPrerenderStateService _prerenderStateService;

        public ProductController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _dtoSerializerOptions = options;
            _prerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// Get Product Plans
        /// </summary>
        public async Task<List<ProductDto>> Get(CancellationToken cancellationToken)
        {
            // Worked example: with GetDynamicQueryString returning "page=2", the URL and key
            // become "api/Product/Get?page=2".
            string url = "api/Product/Get";
            string queryString = GetDynamicQueryString();

            if (queryString is not null)
            {
                url = $"{url}?{queryString}";
            }

            return await _prerenderStateService.GetValue(url, async () =>
            {
                // A GET with no content, since the action's only parameter is the token.
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url);
                httpRequestMessage.Options.TryAdd("IControllerType", typeof(IProductController));
                httpRequestMessage.Options.TryAdd("ActionName", "Get");
                httpRequestMessage.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                httpRequestMessage.Options.TryAdd("ResponseType", typeof(List<ProductDto>));
                using var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // The token is passed to both SendAsync and the JSON read, so cancelling it stops
                // the call during either step; a JSON null body yields a null list.
                return await httpResponseMessage.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<List<ProductDto>>()!, cancellationToken);
            })!;
        }
    }
}
