/*
 * Typed HTTP client classes that implement shared controller interfaces by turning each call into
 * a request to a fixed api route and decoding the reply. Every method builds its URL, appends
 * whatever GetDynamicQueryString returns, and passes that URL with a request-sending delegate to
 * the prerender state service's GetValue, returning what GetValue yields. The delegate creates the
 * request and tags its Options with the interface type, action name, parameter types and body
 * types. It serializes any body with type metadata from the shared JsonSerializerOptions, sends
 * the request through the injected HttpClient, and reads the reply as JSON or, for two methods, as
 * plain text.
 */
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.Extensions.DependencyInjection
{
    public static partial class IHttpClientServiceCollectionExtensions
    {
        internal partial class DashboardController : AppControllerBase, Welsatro.Shared.Controllers.Dashboard.IDashboardController
        {
            /// <summary>
            /// Fetches the overall analytics stats with a GET and returns the decoded DTO. The
            /// other two dashboard methods follow the same steps and differ only in route, action
            /// name and the list type they decode.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto> GetOverallAnalyticsStatsData(global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "api/Dashboard/GetOverallAnalyticsStatsData";
                // The extra query text comes from the base class. Null means there is none, and
                // the route is then used as it stands.
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    // The route has no query of its own, so the extra text starts with '?'. For
                    // example, 'a=1' gives 'api/Dashboard/GetOverallAnalyticsStatsData?a=1'.
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                // The final URL, dynamic query included, is the key given to GetValue, so calls
                // whose dynamic query strings differ get different keys. The lambda performs the
                // actual request.
                var __result = await _prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    // The request is disposed when the lambda ends, which is after the body has
                    // been read.
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    // These Options entries stay with the request object inside the HttpClient
                    // pipeline for any handler that reads them, and they are not sent to the
                    // server. The request is new and its Options start empty, so each TryAdd adds
                    // its key.
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Dashboard.IDashboardController));
                    __request.Options.TryAdd("ActionName", "GetOverallAnalyticsStatsData");
                    // Maps each interface parameter name to its type. Only the cancellation token
                    // appears here, because this action takes no other input.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto));
                    // With ResponseHeadersRead, SendAsync returns once the headers arrive and
                    // leaves the body as a stream. That is why the read below must finish before
                    // the response is disposed at the end of the lambda.
                    using var __response = await this._httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    // Deserializes with the JsonTypeInfo that the shared options return for the
                    // DTO type. A body of JSON null yields null.
                    return await __response.Content.ReadFromJsonAsync(this._options.GetTypeInfo<global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto>(), cancellationToken);
                });
                // Whatever GetValue produced is returned unchanged.
                return __result;
            }


            /// <summary>
            /// Returns the product count per category as a list, using the same GET flow as
            /// GetOverallAnalyticsStatsData.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>> GetProductsCountPerCategoryStats(global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "api/Dashboard/GetProductsCountPerCategoryStats";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                var __result = await _prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Dashboard.IDashboardController));
                    __request.Options.TryAdd("ActionName", "GetProductsCountPerCategoryStats");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    // ResponseType names the same list type that the body is decoded into below.
                    __request.Options.TryAdd("ResponseType", typeof(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>));
                    using var __response = await this._httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    // A JSON array decodes into a new list, and '[]' gives an empty list rather
                    // than null.
                    return await __response.Content.ReadFromJsonAsync(this._options.GetTypeInfo<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>>(), cancellationToken);
                });
                return __result;
            }


            /// <summary>
            /// Returns per-category percentage data through the same GET flow, with a different
            /// route and DTO list.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>> GetProductsPercentagePerCategoryStats(global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "api/Dashboard/GetProductsPercentagePerCategoryStats";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                // Its key differs from the count endpoint's key by route, even when the dynamic
                // query strings are the same.
                var __result = await _prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Dashboard.IDashboardController));
                    __request.Options.TryAdd("ActionName", "GetProductsPercentagePerCategoryStats");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>));
                    using var __response = await this._httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this._options.GetTypeInfo<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>>(), cancellationToken);
                });
                return __result;
            }
        }

        /// <summary>
        /// Client for device detail calls: create by POST, update by PUT, and three reads by GET.
        /// Each call carries the same request metadata and JSON decoding as the dashboard calls.
        /// </summary>
        internal class DeviceDetailsController : AppControllerBase, Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController
        {
            #region Constructors

            /// <summary>
            /// Keeps the three dependencies, and every method in this class uses all of them.
            /// </summary>
            public DeviceDetailsController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.options = options;
                this.prerenderStateService = prerenderStateService;
            }

            #endregion

            /// <summary>
            /// Sends every request made by this class. The instance is supplied by the caller.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;
            /// <summary>
            /// Supplies JsonTypeInfo for both request bodies and responses.
            /// </summary>
            private global::System.Text.Json.JsonSerializerOptions options;

            /// <summary>
            /// Receives each final URL and its request delegate, and what its GetValue returns is
            /// what the methods return.
            /// </summary>
            Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            /// <summary>
            /// Posts the device as a JSON body and returns the device decoded from the response.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.WithinDevice> Create(global::Welsatro.Shared.Dtos.WithinDevice device, global::System.Threading.CancellationToken cancellationToken)
            {
                // Unlike the dashboard routes, this one starts with '/', so it resolves from the
                // root of the client's base address instead of under its path.
                const string __url = "/api/DeviceDetails/Create";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                // The POST goes through the same GetValue call as the reads, keyed by the URL
                // alone. The device body plays no part in the key.
                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController));
                    __request.Options.TryAdd("ActionName", "Create");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "device", typeof(global::Welsatro.Shared.Dtos.WithinDevice) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    // RequestType and ResponseType are both the device DTO, since this action
                    // sends and receives the same type.
                    __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    // The body is serialized with the device DTO's type info from the shared
                    // options. JsonContent writes it out when the request is sent.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(device, jsonTypeInfo: this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>());
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>(), cancellationToken);
                });
                return __result;
            }


            /// <summary>
            /// Sends device fields as a name-to-value dictionary by PUT and decodes the resulting
            /// device from the reply.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.WithinDevice> UpdateDeviceDetails(global::System.Collections.Generic.Dictionary<string, object> device, global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "/api/DeviceDetails/UpdateDeviceDetails";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Put, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController));
                    __request.Options.TryAdd("ActionName", "UpdateDeviceDetails");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "device", typeof(global::System.Collections.Generic.Dictionary<string, object>) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    // RequestType is the dictionary type, which differs from the DTO named as
                    // ResponseType.
                    __request.Options.TryAdd("RequestType", typeof(global::System.Collections.Generic.Dictionary<string, object>));
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    // Serialized with the type info for Dictionary<string, object>. Each key
                    // becomes a JSON property name, subject to the options' dictionary key policy;
                    // one entry Name = "x" gives {"Name":"x"} when no policy applies.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(device, jsonTypeInfo: this.options.GetTypeInfo<global::System.Collections.Generic.Dictionary<string, object>>());
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>(), cancellationToken);
                });
                return __result;
            }


            /// <summary>
            /// Reads device details with a GET that takes no id or body, so the route alone selects
            /// the action.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.WithinDevice> GetDeviceDetails(global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "/api/DeviceDetails/GetDeviceDetails";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController));
                    __request.Options.TryAdd("ActionName", "GetDeviceDetails");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>(), cancellationToken);
                });
                return __result;
            }


            /// <summary>
            /// Reads one device by id. The id is part of the path, so each id gets its own URL and
            /// its own GetValue key.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.WithinDevice> Get(int id, global::System.Threading.CancellationToken cancellationToken)
            {
                // The id is appended right after 'Get' with no separator, so id 42 gives
                // '/api/DeviceDetails/Get42'.
                string __url = $"/api/DeviceDetails/Get{id}";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController));
                    __request.Options.TryAdd("ActionName", "Get");
                    // Both parameters are recorded here, but only the id shapes the URL.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "id", typeof(global::System.Int32) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>(), cancellationToken);
                });
                return __result;
            }


            /// <summary>
            /// Same GET flow as GetDeviceDetails, with its own route and action name, and it
            /// decodes the same DTO.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.WithinDevice> GetDeviceDetailsWithActivation(global::System.Threading.CancellationToken cancellationToken)
            {
                const string __url = "/api/DeviceDetails/GetDeviceDetailsWithActivation";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController));
                    __request.Options.TryAdd("ActionName", "GetDeviceDetailsWithActivation");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.WithinDevice));
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    return await __response.Content.ReadFromJsonAsync(this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.WithinDevice>(), cancellationToken);
                });
                return __result;
            }
        }

        /// <summary>
        /// Client for the diagnostics action, whose reply is returned as raw text.
        /// </summary>
        internal class DiagnosticsController : AppControllerBase, Welsatro.Shared.Controllers.Diagnostics.IDiagnosticsController
        {
            #region Constructors

            /// <summary>
            /// Stores the HTTP client and the state service that PerformDiagnostics uses.
            /// </summary>
            public DiagnosticsController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.prerenderStateService = prerenderStateService;
            }

            #endregion

            /// <summary>
            /// Sends the diagnostics request.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;

            /// <summary>
            /// Receives the final URL as the key for GetValue.
            /// </summary>
            Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            /// <summary>
            /// POSTs the two ids as query parameters and returns the response body as a string.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> PerformDiagnostics(string signalRConnectionId, string? pushNotificationSubscriptionDeviceId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Unescaping before escaping stops already-encoded input from being encoded twice:
                // 'a b' and 'a%20b' both become 'a%20b'. A null id becomes an empty string, which
                // gives 'signalRConnectionId=' in the URL.
                signalRConnectionId = global::System.Uri.EscapeDataString(global::System.Uri.UnescapeDataString(signalRConnectionId ?? string.Empty));
                pushNotificationSubscriptionDeviceId = global::System.Uri.EscapeDataString(global::System.Uri.UnescapeDataString(pushNotificationSubscriptionDeviceId ?? string.Empty));
                // Unlike the other routes, this one already carries a query string made of the two
                // escaped ids.
                string __url = $"api/Diagnostics/PerformDiagnostics/?signalRConnectionId={signalRConnectionId}&pushNotificationSubscriptionDeviceId={pushNotificationSubscriptionDeviceId}";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    // Because a query is already present, the dynamic part is joined with '&'
                    // instead of '?'; for example, 'y=1' gives
                    // '...pushNotificationSubscriptionDeviceId=x&y=1'.
                    __finalUrl = __url + "&" + __dynamicQueryString;
                }

                // The key includes both escaped ids, so calls with different ids use different
                // keys.
                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Diagnostics.IDiagnosticsController));
                    __request.Options.TryAdd("ActionName", "PerformDiagnostics");
                    // Both string parameters are recorded even though they travel in the URL and
                    // the request has no body.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "signalRConnectionId", typeof(global::System.String) },
                        { "pushNotificationSubscriptionDeviceId", typeof(global::System.String) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    // ResponseType is string, which matches the text read below.
                    __request.Options.TryAdd("ResponseType", typeof(string));
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);


                    // The body is returned as text without JSON decoding, so a reply written as
                    // the JSON string "ok" comes back with its quote marks.
                    return await __response.Content.ReadAsStringAsync(cancellationToken);
                });
                return __result;
            }
        }

        internal partial class ExamAttemptController : AppControllerBase, Welsatro.Shared.Controllers.Exams.IExamAttemptController
        {
            #region Constructors

            /// <summary>
            /// Stores the client, the serializer options and the state service for StartExam.
            /// </summary>
            public ExamAttemptController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.options = options;
                this.prerenderStateService = prerenderStateService;
            }

            #endregion

            /// <summary>
            /// Sends the exam attempt request.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;
            /// <summary>
            /// Supplies the type info used to serialize the attempt.
            /// </summary>
            private global::System.Text.Json.JsonSerializerOptions options;

            /// <summary>
            /// Receives the final URL and the request delegate for StartExam.
            /// </summary>
            Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            /// <summary>
            /// Posts the attempt as JSON and returns the response body as text. The method takes no
            /// cancellation token.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> StartExam(Welsatro.Shared.Dtos.Exams.AttemptRequestDto attempt)
            {
                const string __url = "/api/ExamAttempt/StartExam";
                string? __dynamicQueryString = GetDynamicQueryString();
                var __finalUrl = __url;
                if (__dynamicQueryString is not null)
                {
                    __finalUrl = __url + "?" + __dynamicQueryString;
                }

                // As with the other POSTs, the URL alone is the GetValue key, and the attempt body
                // plays no part in it.
                var __result = await prerenderStateService.GetValue(__finalUrl, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __finalUrl);

                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Exams.IExamAttemptController));
                    __request.Options.TryAdd("ActionName", "StartExam");
                    // Only the attempt is listed, because this interface method has no
                    // cancellation token parameter.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type>
                    {
                        { "attempt", typeof(global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto) }
                    });
                    // RequestType is the attempt DTO, while ResponseType below is string because
                    // the reply is read as text.
                    __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.Exams.AttemptRequestDto));
                    __request.Options.TryAdd("ResponseType", typeof(string));
                    // The attempt is serialized with its DTO type info from the shared options.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(attempt, jsonTypeInfo: this.options.GetTypeInfo<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto>());
                    // Sent with no cancellation token, so neither the send nor the read below can
                    // be canceled from this method.
                    using var __response = await this.httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead);


                    // Read as a plain string, matching the ResponseType of string set above.
                    return await __response.Content.ReadAsStringAsync();
                });
                // Returns whatever GetValue produced for this URL.
                return __result;
            }
        }
    }
}
