using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Controllers.PushNotification;
using Welsatro.Shared.Controllers.Statistics;
using Welsatro.Shared.Controllers.Time;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.PushNotification;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// The clients that AddTypedHttpClients registers and no other piece holds.
/// </summary>
public static partial class IHttpClientServiceCollectionExtensions
{
    internal class PublisherWiseExamAttemptController : AppControllerBase, IPublisherWiseExamAttemptController
    {
        private HttpClient httpClient;
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        public PublisherWiseExamAttemptController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        public async Task<PagedResult<PublisherWiseExamAttempt>> GetLast3MonthsPublisherWiseExamAttempt(CancellationToken cancellationToken)
        {
            var __url = $"api/PublisherWiseExamAttempt/GetLast3MonthsPublisherWiseExamAttempt/";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IPublisherWiseExamAttemptController));
            __request.Options.TryAdd("ActionName", "GetLast3MonthsPublisherWiseExamAttempt");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(PagedResult<PublisherWiseExamAttempt>));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<PublisherWiseExamAttempt>>(), cancellationToken);
        }
    }

    internal class PushNotificationController : AppControllerBase, IPushNotificationController
    {
        private HttpClient httpClient;
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        public PushNotificationController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        public async Task Subscribe(PushNotificationSubscriptionDto subscription, CancellationToken cancellationToken)
        {
            var __url = $"api/PushNotification/Subscribe/";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IPushNotificationController));
            __request.Options.TryAdd("ActionName", "Subscribe");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "subscription", typeof(PushNotificationSubscriptionDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("RequestType", typeof(PushNotificationSubscriptionDto));
            __request.Content = JsonContent.Create(subscription, options.GetTypeInfo<PushNotificationSubscriptionDto>());
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }

        public async Task Unsubscribe(string deviceId, CancellationToken cancellationToken)
        {
            var __url = $"api/PushNotification/Unsubscribe/{Uri.EscapeDataString(deviceId)}";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IPushNotificationController));
            __request.Options.TryAdd("ActionName", "Unsubscribe");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "deviceId", typeof(string) }, { "cancellationToken", typeof(CancellationToken) } });
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }

    internal class StatisticsController : AppControllerBase, IStatisticsController
    {
        private HttpClient httpClient;
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        public StatisticsController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        public async Task<NugetStatsDto> GetNugetStats(string packageId, CancellationToken cancellationToken)
        {
            var __url = $"api/Statistics/GetNugetStats/{Uri.EscapeDataString(packageId)}";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IStatisticsController));
            __request.Options.TryAdd("ActionName", "GetNugetStats");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "packageId", typeof(string) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(NugetStatsDto));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<NugetStatsDto>(), cancellationToken);
        }
    }

    internal class DeviceTimeInfoController : AppControllerBase, IDeviceTimeInfoController
    {
        private HttpClient httpClient;
        private JsonSerializerOptions options;
        private IPrerenderStateService prerenderStateService;

        public DeviceTimeInfoController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            this.httpClient = httpClient;
            this.options = options;
            this.prerenderStateService = prerenderStateService;
        }

        public async Task<JsonNode> GetTime()
        {
            var __url = $"api/DeviceTimeInfo";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IDeviceTimeInfoController));
            __request.Options.TryAdd("ActionName", "GetTime");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> {  });
            __request.Options.TryAdd("ResponseType", typeof(JsonNode));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, default);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<JsonNode>(), default);
        }
    }
}
