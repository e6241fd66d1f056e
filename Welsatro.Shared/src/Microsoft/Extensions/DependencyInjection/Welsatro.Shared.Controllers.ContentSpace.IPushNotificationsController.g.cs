using System;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Welsatro.Shared;
using Welsatro.Shared.Controllers;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services;
using Welsatro.Shared.Services.Contracts;
using Welsatro.Shared.Controllers.ContentSpace;

#pragma warning disable 1573
#nullable enable

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// This extension method allows for registering http clients of services.
/// </summary>
public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class PushNotificationsController : AppControllerBase, IPushNotificationsController, IAppController
    {
        public async Task<PagedResult<PushNotificationsDto>> GetPushNotifications(CancellationToken cancellationToken)
        {
            var url = "api/PushNotifications/GetPushNotifications";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                request.Options.TryAdd("ActionName", "GetPushNotifications");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(PagedResult<PushNotificationsDto>));

                using var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<PushNotificationsDto>>(), cancellationToken);
                return result!;
            });
        }

        public async Task<List<PushNotificationsDto>> Get(CancellationToken cancellationToken)
        {
            var url = "api/PushNotifications/Get";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                request.Options.TryAdd("ActionName", "Get");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(List<PushNotificationsDto>));

                using var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(options.GetTypeInfo<List<PushNotificationsDto>>(), cancellationToken);
                return result!;
            });
        }

        public async Task<List<PushNotificationsDto>> GetPushNotificationsByTenant(CancellationToken cancellationToken)
        {
            var url = "api/PushNotifications/GetPushNotificationsByTenant";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IPushNotificationsController));
                request.Options.TryAdd("ActionName", "GetPushNotificationsByTenant");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(List<PushNotificationsDto>));

                using var response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(options.GetTypeInfo<List<PushNotificationsDto>>(), cancellationToken);
                return result!;
            });
        }
    }
}
