#pragma warning disable CA2007

using System.Net.Http.Json;
using System.Text.Json;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class ContentUserController : AppControllerBase, IContentUserController, IAppController
    {
        /// <summary>
        /// Stores the three dependencies the request method reads; each is dereferenced there
        /// without a null check, so a null argument surfaces only when that method runs.
        /// </summary>
        public ContentUserController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }
        ///<inheritdoc/>
        public async Task<LiveSessionInfoDto?> ContentUserLiveSessionList()
        {
            var __url = "Services/ContentSpace/ContentUser/ContentUserLiveSessionList";

            // A null result leaves the URL unchanged; any other value is appended after "?"
            // exactly as returned, so "a=1&b=2" yields ".../ContentUserLiveSessionList?a=1&b=2"
            // and an empty string yields a trailing "?".
            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            // The service receives the complete URL, query string included, plus a factory
            // delegate; the HTTP request exists only inside that delegate, so it is sent only if
            // GetValue invokes it.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        // These entries are metadata carried on the request message for handlers
                        // in the client pipeline and are not sent over the wire; TryAdd always
                        // succeeds here because each request object is new.
                        __request.Options.TryAdd("IControllerType", typeof(IContentUserController));
                        __request.Options.TryAdd("ActionName", "ContentUserLiveSessionList");
                        // Maps each action parameter name to its declared type; it is empty
                        // because this action takes no parameters.
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {
                        });
                    
                        __request.Options.TryAdd("ResponseType", typeof(LiveSessionInfoDto));
                        

                // With ResponseHeadersRead, SendAsync completes once headers arrive and the body
                // is still streaming, so the response must stay undisposed until the read below
                // finishes; the using declaration disposes it only when the delegate ends.
                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                // Deserializes with the source-specific JsonTypeInfo instead of reflection; a body
                // consisting of JSON null yields a null result, which the nullable return type
                // allows.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LiveSessionInfoDto>());
            });
        }
    }




    /// <summary>
    /// Sends attendance inserts and updates as JSON bodies and returns the deserialized attendance
    /// response, both through the prerender state service.
    /// </summary>
    internal class LiveSessionAttendanceController : AppControllerBase, ILiveSessionAttendanceController, IAppController
    {
        /// <summary>
        /// Set once by the constructor and shared by both request methods, as are the two fields
        /// below.
        /// </summary>
        private HttpClient httpClient;

        private JsonSerializerOptions options;

        private IPrerenderStateService prerenderStateService;

        public LiveSessionAttendanceController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }
        ///<inheritdoc/>
        public async Task<LivesessionAttendnceResponse?> InsertLiveSessionAttendance(LivesessionAttendanceRequest request)
        {
            // Leading slash: with a BaseAddress, this resolves from the host root, ignoring any
            // path segment in the base address.
            var __url = "/api/LiveSessionAttendance/InsertLiveSessionAttendance";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            // The key passed here is the URL alone; the request body is not part of it, so two
            // calls with different request objects but the same query string present the same key.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionAttendanceController));
                        __request.Options.TryAdd("ActionName", "InsertLiveSessionAttendance");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(LivesessionAttendanceRequest) },
                        });
                    
                        // RequestType is added only by actions that send a body, and ResponseType
                        // only by those that return a value, so a handler can tell the two shapes
                        // apart by key presence.
                        __request.Options.TryAdd("RequestType", typeof(LivesessionAttendanceRequest));
                        
                        __request.Options.TryAdd("ResponseType", typeof(LivesessionAttendnceResponse));
                        
                // The body must be attached before SendAsync; JsonContent serializes with the
                // request type's metadata and labels the content as application/json.
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<LivesessionAttendanceRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                // The caller gets back whatever the delegate returns, relayed by GetValue.
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LivesessionAttendnceResponse>());
            });
        }
        ///<inheritdoc/>
        public async Task<LivesessionAttendnceResponse?> UpdateLiveSessionAttendance(UpdateLiveSessionAttendanceRequest request)
        {
            // Same flow as the insert above, except the verb is PUT and the body type is the
            // update request.
            var __url = "/api/LiveSessionAttendance/UpdateLiveSessionAttendance";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Put, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionAttendanceController));
                        __request.Options.TryAdd("ActionName", "UpdateLiveSessionAttendance");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(UpdateLiveSessionAttendanceRequest) },
                        });
                    
                        __request.Options.TryAdd("RequestType", typeof(UpdateLiveSessionAttendanceRequest));
                        
                        __request.Options.TryAdd("ResponseType", typeof(LivesessionAttendnceResponse));
                        
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<UpdateLiveSessionAttendanceRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LivesessionAttendnceResponse>());
            });
        }
    }




    /// <summary>
    /// Reads and changes live-session state: GET actions take values from the path, POST actions
    /// send a JSON body, and only the value-returning actions pass through the prerender state
    /// service.
    /// </summary>
    internal class LiveSessionController : AppControllerBase, ILiveSessionController, IAppController
    {
        private HttpClient httpClient;

        private JsonSerializerOptions options;

        private IPrerenderStateService prerenderStateService;

        public LiveSessionController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }
        ///<inheritdoc/>
        public async Task<PagedResult<LiveSessionDto>?> GetLiveSessions(CancellationToken cancellationToken)
        {
            var __url = "/api/LiveSession/GetLiveSessions";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            // GetValue receives the URL, and the token is captured by the delegate, so it applies
            // only if that delegate runs.
            return await prerenderStateService.GetValue(__url, async () =>
            {
                // GET carries no body, so no RequestType entry or Content is set.
                using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "GetLiveSessions");
                        // The token is listed with the other parameters even though it never goes
                        // into the URL or a body.
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        __request.Options.TryAdd("ResponseType", typeof(PagedResult<LiveSessionDto>));
                        

                // The token goes to both SendAsync and the read below, so cancelling interrupts
                // either waiting for headers or streaming the body.
                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<LiveSessionDto>>(), cancellationToken: cancellationToken);
            });
        }
        ///<inheritdoc/>
        public async Task<LiveSessionParameter?> Get(Guid id, CancellationToken cancellationToken)
        {
            // The id is interpolated with the default Guid format, e.g.
            // ".../Get/0f8fad5b-d9cb-469f-a165-70867728950e"; a query string, if any, follows it.
            var __url = $"/api/LiveSession/Get/{id}";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        // The action name is recorded here as "Get", the method name, not the URL
                        // path.
                        __request.Options.TryAdd("ActionName", "Get");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "id", typeof(Guid) },
{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        __request.Options.TryAdd("ResponseType", typeof(LiveSessionParameter));
                        

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LiveSessionParameter>(), cancellationToken: cancellationToken);
            });
        }
        ///<inheritdoc/>
        public async Task<LiveSessionStatusResponse?> LiveSessionStatus(LiveSessionRequest request)
        {
            // This overload takes no token, so neither the send nor the read below can be
            // cancelled by the caller.
            var __url = "/api/LiveSession/LiveSessionStatus";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "LiveSessionStatus");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(LiveSessionRequest) },
                        });
                    
                        __request.Options.TryAdd("RequestType", typeof(LiveSessionRequest));
                        
                        __request.Options.TryAdd("ResponseType", typeof(LiveSessionStatusResponse));
                        
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<LiveSessionRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LiveSessionStatusResponse>());
            });
        }
        ///<inheritdoc/>
        public async Task<LiveSessionStatusResponse?> LiveSessionlogStatus(LiveSessionRequest request, CancellationToken cancellationToken)
        {
            // Same request and response types as the action above, but with a token passed to both
            // send and read.
            var __url = "/api/LiveSession/LiveSessionlogStatus";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            return await prerenderStateService.GetValue(__url, async () =>
            {
                using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "LiveSessionlogStatus");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(LiveSessionRequest) },
{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        __request.Options.TryAdd("RequestType", typeof(LiveSessionRequest));
                        
                        __request.Options.TryAdd("ResponseType", typeof(LiveSessionStatusResponse));
                        
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<LiveSessionRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LiveSessionStatusResponse>(), cancellationToken: cancellationToken);
            });
        }
        ///<inheritdoc/>
        public async Task LiveSessionStart(StatusLiveSession liveSessiondto, CancellationToken cancellationToken)
        {
            // Returns a bare Task, so this call goes straight to the client without the prerender
            // state service and produces no value.
            var __url = "/api/LiveSession/LiveSessionStart";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            // The request is disposed when the method returns, after the send has completed.
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "LiveSessionStart");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "liveSessiondto", typeof(StatusLiveSession) },
{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        // No ResponseType entry because the action returns nothing to deserialize.
                        __request.Options.TryAdd("RequestType", typeof(StatusLiveSession));
                        
                        
                __request.Content = JsonContent.Create(liveSessiondto, options.GetTypeInfo<StatusLiveSession>());

                // The await ends once the response headers arrive; the body is never read, and the
                // response is disposed on method exit.
                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
        ///<inheritdoc/>
        public async Task StartLiveSession(LiveSessionRequest request, CancellationToken cancellationToken)
        {
            // Same shape as LiveSessionStart, but the body is a LiveSessionRequest rather than a
            // StatusLiveSession.
            var __url = "/api/LiveSession/StartLiveSession";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "StartLiveSession");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(LiveSessionRequest) },
{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        __request.Options.TryAdd("RequestType", typeof(LiveSessionRequest));
                        
                        
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<LiveSessionRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
        ///<inheritdoc/>
        public async Task EndLiveSession(LiveSessionRequest request, CancellationToken cancellationToken)
        {
            // Mirrors StartLiveSession apart from the path and action name; each send awaits only
            // the headers before disposing.
            var __url = "/api/LiveSession/EndLiveSession";

            var __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += $"?{__dynamicQueryString}";
            }

            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                        __request.Options.TryAdd("IControllerType", typeof(ILiveSessionController));
                        __request.Options.TryAdd("ActionName", "EndLiveSession");
                        __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> 
                        {{ "request", typeof(LiveSessionRequest) },
{ "cancellationToken", typeof(CancellationToken) },
                        });
                    
                        __request.Options.TryAdd("RequestType", typeof(LiveSessionRequest));
                        
                        
                __request.Content = JsonContent.Create(request, options.GetTypeInfo<LiveSessionRequest>());

                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }





    internal partial class PlaylistMediaController : AppControllerBase, IPlaylistMediaController, IAppController
    {
        /// <summary>
        /// Holds the client used to send requests, matching the role of the same field in the
        /// controllers above.
        /// </summary>
        private HttpClient httpClient;

        /// <summary>
        /// Serializer options from which JsonTypeInfo metadata is looked up for bodies and replies.
        /// </summary>
        private JsonSerializerOptions options;

        /// <summary>
        /// Prerender state service that value-returning actions pass their URL and request delegate
        /// to.
        /// </summary>
        private IPrerenderStateService prerenderStateService;
    }

}
