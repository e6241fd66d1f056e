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
    internal class UserWiseDailyPlaylistUsageController : AppControllerBase, IUserWiseDailyPlaylistUsageController, IAppController
    {
        private HttpClient _httpClient;
        private JsonSerializerOptions _options;
        private IPrerenderStateService _prerenderStateService;

        public UserWiseDailyPlaylistUsageController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _options = options;
            _prerenderStateService = prerenderStateService;
        }

        public async Task<UserWiseDailyPlaylistUsageDto> Get(int userId, CancellationToken cancellationToken)
        {
            var url = $"api/UserWiseDailyPlaylistUsage/Get/{userId}";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "Get");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "userId", typeof(Int32) }, 
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(UserWiseDailyPlaylistUsageDto));

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<UserWiseDailyPlaylistUsageDto>(), cancellationToken);
                return result!;
            });
        }

        public async Task<UserWiseDailyPlaylistUsageDto> Create(UserWiseDailyPlaylistUsageDto dto, CancellationToken cancellationToken)
        {
            var url = "api/UserWiseDailyPlaylistUsage/Create";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "Create");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "dto", typeof(UserWiseDailyPlaylistUsageDto) }, 
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("RequestType", typeof(UserWiseDailyPlaylistUsageDto));
                request.Options.TryAdd("ResponseType", typeof(UserWiseDailyPlaylistUsageDto));
                request.Content = JsonContent.Create(dto, _options.GetTypeInfo<UserWiseDailyPlaylistUsageDto>());

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<UserWiseDailyPlaylistUsageDto>(), cancellationToken);
                return result!;
            });
        }

        public async Task<UserWiseDailyPlaylistUsageDto> Update(UserWiseDailyPlaylistUsageDto dto, CancellationToken cancellationToken)
        {
            var url = "api/UserWiseDailyPlaylistUsage/Update";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Put, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "Update");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "dto", typeof(UserWiseDailyPlaylistUsageDto) }, 
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("RequestType", typeof(UserWiseDailyPlaylistUsageDto));
                request.Options.TryAdd("ResponseType", typeof(UserWiseDailyPlaylistUsageDto));
                request.Content = JsonContent.Create(dto, _options.GetTypeInfo<UserWiseDailyPlaylistUsageDto>());

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<UserWiseDailyPlaylistUsageDto>(), cancellationToken);
                return result!;
            });
        }

        public async Task Delete(int userId, CancellationToken cancellationToken)
        {
            var url = $"api/UserWiseDailyPlaylistUsage/Delete/{userId}";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            {
                using var request = new HttpRequestMessage(HttpMethod.Delete, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "Delete");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "userId", typeof(Int32) }, 
{ "cancellationToken", typeof(CancellationToken) }, 
});
                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

            }
        }

        public async Task<PagedResult<UserWiseDailyPlaylistUsageDto>> GetUserWiseDailyPlaylistUsages(CancellationToken cancellationToken)
        {
            var url = "api/UserWiseDailyPlaylistUsage/GetUserWiseDailyPlaylistUsages";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "GetUserWiseDailyPlaylistUsages");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(PagedResult<UserWiseDailyPlaylistUsageDto>));

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<PagedResult<UserWiseDailyPlaylistUsageDto>>(), cancellationToken);
                return result!;
            });
        }

        public async Task<List<UserWiseDailyPlaylistUsageDto>> Get(CancellationToken cancellationToken)
        {
            var url = "api/UserWiseDailyPlaylistUsage/Get";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "Get");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(List<UserWiseDailyPlaylistUsageDto>));

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<List<UserWiseDailyPlaylistUsageDto>>(), cancellationToken);
                return result!;
            });
        }

        public async Task<PagedResult<UserWiseDailyPlaylistUsageDto>> UserWisePlaylistUsageList(CancellationToken cancellationToken)
        {
            var url = "api/UserWiseDailyPlaylistUsage/UserWisePlaylistUsageList";
            var dynamicQuerystring = GetDynamicQueryString();
            if (dynamicQuerystring is not null)
                url = $"{url}?{dynamicQuerystring}";

            return await _prerenderStateService.GetValue(url, async () =>
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Options.TryAdd("IControllerType", typeof(IUserWiseDailyPlaylistUsageController));
                request.Options.TryAdd("ActionName", "UserWisePlaylistUsageList");
                request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, System.Type>(){
{ "cancellationToken", typeof(CancellationToken) }, 
});
                request.Options.TryAdd("ResponseType", typeof(PagedResult<UserWiseDailyPlaylistUsageDto>));

                using var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                var result = await response.Content.ReadFromJsonAsync(_options.GetTypeInfo<PagedResult<UserWiseDailyPlaylistUsageDto>>(), cancellationToken);
                return result!;
            });
        }
    }
}
