/*
 * Client-side proxies that turn calls on the playlist-media, content-comment, likes/dislikes and
 * content-media controller interfaces into HTTP requests against the matching api routes. Every
 * method follows the same path: build the route, append any query string from
 * GetDynamicQueryString, then run the request inside prerenderStateService.GetValue keyed by that
 * URL. Inside the callback a request is created, tagged with options naming the interface, action,
 * parameter types and request/response types, given a JSON body when there is one, sent, and its
 * response body is deserialized into the declared result type. The HttpClient,
 * JsonSerializerOptions and prerender service come from each constructor and are shared by all
 * methods of that instance.
 */
#pragma warning disable
#nullable enable

using Welsatro.Shared.Controllers;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Helpers;
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class PlaylistMediaController : AppControllerBase, IPlaylistMediaController
    {
        /// <summary>
        /// Stores the three dependencies on the instance so both methods below can reach the
        /// client, the serializer options and the prerender cache.
        /// </summary>
        public PlaylistMediaController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        /// <summary>
        /// Posts the tenant DTO as JSON and returns a page of live sessions; the request is sent
        /// without a cancellation token, so a caller cannot abort it through this method.
        /// </summary>
        public async Task<PagedResult<LiveSessionInfo>> PlaylistUserLiveSessionListByTennat(TenantDto tenantDto)
        {
            // The leading slash makes this resolve against the root of the client's base address,
            // unlike the relative "api/..." routes used by the other controllers, which resolve
            // beneath the base address's path.
            var __url = "/api/PlaylistMedia/PlaylistUserLiveSessionListByTennat";
            {
                // Only a non-null result changes the URL; for example "a=1" turns the route into
                // ".../PlaylistUserLiveSessionListByTennat?a=1", while null leaves it without a
                // '?'.
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // The cache key passed is the final URL alone, so the request body does not contribute
            // to it; two calls with different DTOs but the same URL hand the same key to GetValue.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                // These option entries are metadata on the HttpRequestMessage for any handler in
                // the client pipeline that reads Options; TryAdd on a freshly created request has
                // no prior entries to collide with.
                __request.Options.TryAdd(nameof(IControllerType), typeof(IPlaylistMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(PlaylistUserLiveSessionListByTennat));
                // Maps each action parameter name to its declared type, here just "tenantDto" to
                // TenantDto.
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(tenantDto)] = typeof(TenantDto) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(TenantDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<LiveSessionInfo>));
                // Serialization uses type metadata taken from the shared options, so TenantDto and
                // the response type must be resolvable through those options or this call fails.
                __request.Content = JsonContent.Create(tenantDto, jsonTypeInfo: options.GetTypeInfo<TenantDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                // Because the send used ResponseHeadersRead, the body is still being streamed
                // here; it must be fully read before the using declarations dispose the response
                // at the end of the lambda.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<LiveSessionInfo>>());
            });
        }

        /// <summary>
        /// Sends a GET with no body, so no RequestType option and no content are set; the token is
        /// only used for sending and reading.
        /// </summary>
        public async Task<PagedResult<TeacherLiveSessionInfo>> GetPlaylistMediaLiveSessions(CancellationToken cancellationToken)
        {
            // Also rooted with a leading slash, unlike the relative routes in the other
            // controllers.
            var __url = "/api/PlaylistMedia/GetPlaylistMediaLiveSessions";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IPlaylistMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(GetPlaylistMediaLiveSessions));
                // The cancellation token is still listed as a parameter type even though it is
                // never sent to the server.
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<TeacherLiveSessionInfo>));

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Deserializes straight from the response stream; cancelling the token during this
                // read stops the deserialization.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<TeacherLiveSessionInfo>>(), cancellationToken);
            });
        }
    }

    /// <summary>
    /// Primary-constructor parameters are captured directly by the methods rather than copied into
    /// declared fields.
    /// </summary>
    internal class ContentCommentController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentCommentController
    {
        /// <summary>
        /// Posts a new comment and returns the server's create response.
        /// </summary>
        public async Task<CommentCreateResponseDto> Create(CommentCreateRequestDto commentCreateDto, CancellationToken cancellationToken)
        {
            // A relative route, so it is appended to the path of the client's base address.
            var __url = "api/ContentComment/Create";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // A POST that creates data still goes through the URL-keyed prerender cache like the
            // read calls.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentCommentController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(Create));
                // Both parameters are recorded, including the cancellation token, keyed by their
                // C# parameter names.
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(commentCreateDto)] = typeof(CommentCreateRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(CommentCreateRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(CommentCreateResponseDto));
                // The whole request DTO becomes the JSON body; nothing from it goes into the URL.
                __request.Content = JsonContent.Create(commentCreateDto, jsonTypeInfo: options.GetTypeInfo<CommentCreateRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // The token passed here also cancels body deserialization, not only the send
                // above.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<CommentCreateResponseDto>(), cancellationToken);
            });
        }

        /// <summary>
        /// Uses POST so the list query travels as a JSON body and returns one page of comment
        /// entities.
        /// </summary>
        public async Task<PagedResult<CommentListEntity>> GetContentComment(CommentListRequestDto commentListRequestDto, CancellationToken cancellationToken)
        {
            var __url = "api/ContentComment/GetContentComment";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // Different list requests that share this URL pass the same cache key, since the body
            // is not part of it.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentCommentController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(GetContentComment));
                // Action metadata lists "commentListRequestDto" and "cancellationToken" with their
                // types.
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(commentListRequestDto)] = typeof(CommentListRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(CommentListRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<CommentListEntity>));
                __request.Content = JsonContent.Create(commentListRequestDto, jsonTypeInfo: options.GetTypeInfo<CommentListRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<CommentListEntity>>(), cancellationToken);
            });
        }
    }

    /// <summary>
    /// Same request pattern as the comment controller, targeting the likes/dislikes routes.
    /// </summary>
    internal class ContentLikesDislikesController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentLikesDislikesController
    {
        /// <summary>
        /// Posts a like/dislike request and returns the response DTO; the name points to counts,
        /// but only the declared DTO types are known here.
        /// </summary>
        public async Task<LikeDislikeResponseDto> CountOfUserLikesDisLikes(LikeDislikeRequestDto likeDislikeRequestDto, CancellationToken cancellationToken)
        {
            var __url = "api/ContentLikesDislikes/CountOfUserLikesDisLikes";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // Keyed only by the URL, so calls for different content items that produce the same
            // URL pass the same key.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentLikesDislikesController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(CountOfUserLikesDisLikes));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(likeDislikeRequestDto)] = typeof(LikeDislikeRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(LikeDislikeRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(LikeDislikeResponseDto));
                // The request DTO is serialized with metadata from the shared options, the same
                // way as every other body in this group.
                __request.Content = JsonContent.Create(likeDislikeRequestDto, jsonTypeInfo: options.GetTypeInfo<LikeDislikeRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LikeDislikeResponseDto>(), cancellationToken);
            });
        }

        /// <summary>
        /// Returns a list response rather than a PagedResult, so paging shape depends on
        /// LikeDislikeListResponseDto itself.
        /// </summary>
        public async Task<LikeDislikeListResponseDto> List(LikeDislikeListRequestDto likeDislikeListRequestDto, CancellationToken cancellationToken)
        {
            var __url = "api/ContentLikesDislikes/List";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // Same URL-keyed wrapping; the nameof(List) below yields the action name "List".
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentLikesDislikesController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(List));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(likeDislikeListRequestDto)] = typeof(LikeDislikeListRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(LikeDislikeListRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(LikeDislikeListResponseDto));
                __request.Content = JsonContent.Create(likeDislikeListRequestDto, jsonTypeInfo: options.GetTypeInfo<LikeDislikeListRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Reads the body under the same token used for the send.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LikeDislikeListResponseDto>(), cancellationToken);
            });
        }
    }

    internal partial class ContentMediaController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentMediaController
    {
        /// <summary>
        /// These readonly fields copy the primary-constructor parameters; the methods below read
        /// the same instances through these members.
        /// </summary>
        private readonly HttpClient httpClient = httpClient;
        private readonly JsonSerializerOptions options = options;
        private readonly IPrerenderStateService prerenderStateService = prerenderStateService;

        /// <summary>
        /// Posts a VOD request and returns the VOD response for it.
        /// </summary>
        public async Task<VodResponseDto> RetrieveVod(VodRequestDto vodRequest, CancellationToken cancellationToken)
        {
            var __url = "api/ContentMedia/RetrieveVod";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            // Both VOD methods share request and response types but have distinct routes, so their
            // cache keys never match each other.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(RetrieveVod));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(vodRequest)] = typeof(VodRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(VodRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(VodResponseDto));
                __request.Content = JsonContent.Create(vodRequest, jsonTypeInfo: options.GetTypeInfo<VodRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<VodResponseDto>(), cancellationToken);
            });
        }

        /// <summary>
        /// Same payload and result as RetrieveVod; only the route and the ActionName option differ.
        /// </summary>
        public async Task<VodResponseDto> RetrieveVodForAllowAnonymous(VodRequestDto vodRequest, CancellationToken cancellationToken)
        {
            // Relative route, resolved under the client's base address like RetrieveVod.
            var __url = "api/ContentMedia/RetrieveVodForAllowAnonymous";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(RetrieveVodForAllowAnonymous));
                // Parameter names and types match RetrieveVod exactly, so handlers reading Options
                // can tell the two apart only by ActionName.
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(vodRequest)] = typeof(VodRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(VodRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(VodResponseDto));
                __request.Content = JsonContent.Create(vodRequest, jsonTypeInfo: options.GetTypeInfo<VodRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // The response is disposed after this read completes, when the lambda's using
                // scope ends.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<VodResponseDto>(), cancellationToken);
            });
        }
    }
}
