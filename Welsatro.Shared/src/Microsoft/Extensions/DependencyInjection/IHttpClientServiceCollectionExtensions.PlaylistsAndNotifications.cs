/*
 * Implements the playlist, live session log and push notification controller interfaces by turning
 * each call into an HTTP request to the matching route. Each method builds a URL from its route,
 * appends a '?' and the GetDynamicQueryString result when that is not null, and tags the request's
 * Options with the controller type, action name and parameter types. The request goes through an
 * HttpClient, and every method but Delete reads the JSON reply using type metadata from the
 * serializer options. Those methods also wrap the send in the prerender state service's GetValue,
 * passing the final URL as the key and the send as the factory.
 */
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using System.Net.Http.Headers;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Configuration;
using Welsatro.Shared;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.DependencyInjection;
using System.Security.Claims;
using Welsatro.Shared.Controllers.ContentSpace;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

/// <inheritdoc/>
public static partial class IHttpClientServiceCollectionExtensions
{
    /// <summary>
    /// Keeps its HttpClient, serializer options and prerender state service in its own fields. None
    /// of its five actions takes an argument besides the token, so filters or ids can reach the
    /// server only through the dynamic query string.
    /// </summary>
    internal class PlaylistController : AppControllerBase, IPlaylistController
    {
        /// <summary>
        /// The URLs built here are relative, such as api/Playlist/GetPublicPlaylists, so they
        /// resolve against this client's BaseAddress. HttpClient throws when a relative request URI
        /// is sent on a client with no BaseAddress.
        /// </summary>
        private HttpClient httpClient;
        /// <summary>
        /// Supplies the JsonTypeInfo for every response type through GetTypeInfo, so these options
        /// decide how each reply body is deserialized.
        /// </summary>
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        /// <summary>
        /// Stores the three dependencies as given. A null argument is not rejected here; it only
        /// fails when a method first uses it.
        /// </summary>
        public PlaylistController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        /// <inheritdoc/>
        public async Task<PagedResult<PlaylistDto>> GetPublicPlaylists(CancellationToken cancellationToken)
        {
            // With a dynamic query string such as page=2, the final URL becomes
            // api/Playlist/GetPublicPlaylists?page=2. That full string is the key handed to
            // GetValue.
            string __url = $"api/Playlist/GetPublicPlaylists";
            var dynamicQueryString = this.GetDynamicQueryString();
            // Only a null result leaves the URL bare. Any non-null string, even an empty one, adds
            // the '?' separator.
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            // The lambda is the only place the request is built and sent, so a network call for
            // this URL happens only if GetValue invokes it.
            return await this.prerenderStateService.GetValue<PagedResult<PlaylistDto>>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                // These Options entries travel with the HttpRequestMessage through the
                // HttpClient's handler pipeline. A handler there can read which interface and
                // action produced the request without parsing the URL.
                __request.Options.TryAdd("IControllerType", typeof(IPlaylistController));
                __request.Options.TryAdd("ActionName", "GetPublicPlaylists");
                // Maps each parameter name to its type. Only the token is listed because it is the
                // action's sole parameter.
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(PagedResult<PlaylistDto>));

                // ResponseHeadersRead lets SendAsync return once headers arrive and leaves the
                // body as a stream that the next line reads. The using disposes the response only
                // after that read finishes, because the lambda awaits it before returning.
                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                // Deserializes through the JsonTypeInfo that options yields for
                // PagedResult<PlaylistDto>. A JSON null body gives a null result.
                return await __response.Content.ReadFromJsonAsync<PagedResult<PlaylistDto>>(options.GetTypeInfo<PagedResult<PlaylistDto>>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PlaylistDto> GetPublicPlaylistWithPlaylistId(CancellationToken cancellationToken)
        {
            // Sent as a POST with no Content. The method has no id parameter, so a playlist id can
            // only reach the server through the dynamic query string.
            string __url = $"api/Playlist/GetPublicPlaylistWithPlaylistId";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PlaylistDto>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPlaylistController));
                __request.Options.TryAdd("ActionName", "GetPublicPlaylistWithPlaylistId");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(PlaylistDto));

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PlaylistDto>(options.GetTypeInfo<PlaylistDto>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PlaylistDto> PlaylistByPlaylistId(CancellationToken cancellationToken)
        {
            // Same shape as GetPublicPlaylistWithPlaylistId but with its own route. It is also a
            // bodyless POST, so any id rides on the query string.
            string __url = $"api/Playlist/PlaylistByPlaylistId";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PlaylistDto>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPlaylistController));
                __request.Options.TryAdd("ActionName", "PlaylistByPlaylistId");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(PlaylistDto));

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PlaylistDto>(options.GetTypeInfo<PlaylistDto>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PagedResult<PlaylistDto>> GetPublicPlaylistsWithTenantId(CancellationToken cancellationToken)
        {
            // Reads the same PagedResult<PlaylistDto> shape as GetPublicPlaylists from a separate
            // route. No tenant id appears in this URL apart from whatever the dynamic query string
            // adds.
            string __url = $"api/Playlist/GetPublicPlaylistsWithTenantId";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PagedResult<PlaylistDto>>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPlaylistController));
                __request.Options.TryAdd("ActionName", "GetPublicPlaylistsWithTenantId");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(PagedResult<PlaylistDto>));

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PagedResult<PlaylistDto>>(options.GetTypeInfo<PagedResult<PlaylistDto>>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PagedResult<PlaylistDto>> GetPlaylistsByTenantId(CancellationToken cancellationToken)
        {
            // Uses its own route, so its GetValue key differs from GetPublicPlaylistsWithTenantId
            // even when both add the same query string.
            string __url = $"api/Playlist/GetPlaylistsByTenantId";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PagedResult<PlaylistDto>>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPlaylistController));
                __request.Options.TryAdd("ActionName", "GetPlaylistsByTenantId");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(PagedResult<PlaylistDto>));

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PagedResult<PlaylistDto>>(options.GetTypeInfo<PagedResult<PlaylistDto>>(), cancellationToken);
            });
        }
    }

    internal partial class LiveSessionLogController : AppControllerBase, ILiveSessionLogController
    {
        /// <inheritdoc/>
        public async Task<List<LiveSessionStatus>> LiveSessionAttendanceList(CancellationToken cancellationToken)
        {
            // This partial class declares no fields or constructor of its own here. It uses
            // _BITPrerenderStateService, _client and _options in place of the injected fields the
            // other two controllers hold.
            string __url = $"api/LiveSessionLog/LiveSessionAttendanceList";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            // Keyed by the URL like the playlist reads. The List<LiveSessionStatus> result is null
            // when the body is JSON null.
            return await this._BITPrerenderStateService.GetValue<List<LiveSessionStatus>>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd("IControllerType", typeof(ILiveSessionLogController));
                __request.Options.TryAdd("ActionName", "LiveSessionAttendanceList");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { ["cancellationToken"] = typeof(CancellationToken) });
                __request.Options.TryAdd("ResponseType", typeof(List<LiveSessionStatus>));

                // Sent through _client with the same header-first completion and post-read
                // disposal as the playlist methods.
                using var __response = await this._client.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<List<LiveSessionStatus>>(_options.GetTypeInfo<List<LiveSessionStatus>>(), cancellationToken);
            });
        }
    }

    internal partial class PushNotificationsController : AppControllerBase, IPushNotificationsController
    {
        /// <summary>
        /// Follows PlaylistController's field layout and constructor. Its actions take an id or a
        /// dto, so parameters appear both in the URL or body and in ActionParametersInfo.
        /// </summary>
        private HttpClient httpClient;
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        public PushNotificationsController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        /// <inheritdoc/>
        public async Task<PushNotificationsDto> Get(int id, CancellationToken cancellationToken)
        {
            // The id goes into the path. For example, id 42 gives api/PushNotifications/Get/42,
            // and with a query string x=1 it gives api/PushNotifications/Get/42?x=1, so each id
            // gets its own GetValue key.
            string __url = $"api/PushNotifications/Get/{id}";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PushNotificationsDto>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                __request.Options.TryAdd("ActionName", "Get");
                // Lists both parameters by name and type, matching the method signature.
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["id"] = typeof(int),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                __request.Options.TryAdd("ResponseType", typeof(PushNotificationsDto));

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PushNotificationsDto>(options.GetTypeInfo<PushNotificationsDto>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PushNotificationsDto> Create(PushNotificationsDto dto, CancellationToken cancellationToken)
        {
            // The URL holds no id, so the dto in the body carries all of the notification's data.
            string __url = $"api/PushNotifications/Create";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PushNotificationsDto>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                __request.Options.TryAdd("ActionName", "Create");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["dto"] = typeof(PushNotificationsDto),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                // RequestType is added only by the actions that send a body, Create and Update.
                __request.Options.TryAdd("RequestType", typeof(PushNotificationsDto));
                __request.Options.TryAdd("ResponseType", typeof(PushNotificationsDto));

                // JsonContent writes dto using the same options metadata that reads the reply.
                // Serialization happens when SendAsync writes the content, so Content must be
                // assigned before the send.
                __request.Content = JsonContent.Create(dto, options.GetTypeInfo<PushNotificationsDto>());

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PushNotificationsDto>(options.GetTypeInfo<PushNotificationsDto>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task<PushNotificationsDto> Update(PushNotificationsDto dto, CancellationToken cancellationToken)
        {
            // Identical to Create apart from the PUT verb and route. The URL has no id, so the
            // body is the only thing that identifies which notification changes.
            string __url = $"api/PushNotifications/Update";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            return await this.prerenderStateService.GetValue<PushNotificationsDto>(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Put, __url);
                __request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                __request.Options.TryAdd("ActionName", "Update");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                {
                    ["dto"] = typeof(PushNotificationsDto),
                    ["cancellationToken"] = typeof(CancellationToken)
                });
                __request.Options.TryAdd("RequestType", typeof(PushNotificationsDto));
                __request.Options.TryAdd("ResponseType", typeof(PushNotificationsDto));

                __request.Content = JsonContent.Create(dto, options.GetTypeInfo<PushNotificationsDto>());

                using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                return await __response.Content.ReadFromJsonAsync<PushNotificationsDto>(options.GetTypeInfo<PushNotificationsDto>(), cancellationToken);
            });
        }

        /// <inheritdoc/>
        public async Task Delete(int id, CancellationToken cancellationToken)
        {
            // Delete skips GetValue and sends directly, so each call goes to the HttpClient. The
            // id sits in the path as it does in Get.
            string __url = $"api/PushNotifications/Delete/{id}";
            var dynamicQueryString = this.GetDynamicQueryString();
            if (dynamicQueryString is not null)
            {
                __url += $"?{dynamicQueryString}";
            }
            using HttpRequestMessage __request = new(HttpMethod.Delete, __url);
            // No RequestType or ResponseType entry is added, which matches an action that sends no
            // body and returns no value.
            __request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
            __request.Options.TryAdd("ActionName", "Delete");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
            {
                ["id"] = typeof(int),
                ["cancellationToken"] = typeof(CancellationToken)
            });

            // The response body is never read. The method finishes once headers arrive and the
            // response is disposed.
            using var __response = await this.httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }
}
