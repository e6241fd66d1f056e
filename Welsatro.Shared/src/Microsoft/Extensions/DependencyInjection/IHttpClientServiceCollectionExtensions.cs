using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Net.Http.Json;
namespace Microsoft.Extensions.DependencyInjection
{
    [System.CodeDom.Compiler.GeneratedCode("Bit.SourceGenerators", "9.5.1.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public static partial class IHttpClientServiceCollectionExtensions
    {
        public static void AddTypedHttpClients(this IServiceCollection services)
        {
            services.TryAddTransient<Welsatro.Shared.Controllers.Analytics.IAnalyticsController, IHttpClientServiceCollectionExtensions.AnalyticsController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Analytics.IAnalyticsLogController, IHttpClientServiceCollectionExtensions.AnalyticsLogController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Categories.ICategoryController, IHttpClientServiceCollectionExtensions.CategoryController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.ContentSpace.IActivationLogController, IHttpClientServiceCollectionExtensions.ActivationLogController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.ContentSpace.ILiveSessionLogController, IHttpClientServiceCollectionExtensions.LiveSessionLogController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.ContentSpace.IPlaylistController, IHttpClientServiceCollectionExtensions.PlaylistController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.ContentSpace.IPushNotificationsController, IHttpClientServiceCollectionExtensions.PushNotificationsController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.ContentSpace.IUserWiseDailyPlaylistUsageController, IHttpClientServiceCollectionExtensions.UserWiseDailyPlaylistUsageController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Dashboard.IDashboardController, IHttpClientServiceCollectionExtensions.DashboardController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.DeviceDeatils.IDeviceDetailsController, IHttpClientServiceCollectionExtensions.DeviceDetailsController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Diagnostics.IDiagnosticsController, IHttpClientServiceCollectionExtensions.DiagnosticsController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Exams.IExamAttemptController, IHttpClientServiceCollectionExtensions.ExamAttemptController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Exams.IPublisherWiseExamAttemptController, IHttpClientServiceCollectionExtensions.PublisherWiseExamAttemptController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Exams.IUserExamAttemptController, IHttpClientServiceCollectionExtensions.UserExamAttemptController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.IAttachmentController, IHttpClientServiceCollectionExtensions.AttachmentController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Identity.IIdentityController, IHttpClientServiceCollectionExtensions.IdentityController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Identity.IUserController, IHttpClientServiceCollectionExtensions.UserController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.IMinimalApiController, IHttpClientServiceCollectionExtensions.MinimalApiController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.IS3Controller, IHttpClientServiceCollectionExtensions.S3Controller>();
            services.TryAddTransient<Welsatro.Shared.Controllers.LiveSession.IContentUserController, IHttpClientServiceCollectionExtensions.ContentUserController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.LiveSession.ILiveSessionAttendanceController, IHttpClientServiceCollectionExtensions.LiveSessionAttendanceController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.LiveSession.ILiveSessionController, IHttpClientServiceCollectionExtensions.LiveSessionController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.LiveSession.IPlaylistMediaController, IHttpClientServiceCollectionExtensions.PlaylistMediaController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Playlist.IContentCommentController, IHttpClientServiceCollectionExtensions.ContentCommentController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Playlist.IContentLikesDislikesController, IHttpClientServiceCollectionExtensions.ContentLikesDislikesController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Playlist.IContentMediaController, IHttpClientServiceCollectionExtensions.ContentMediaController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Playlist.IPlaylistUserController, IHttpClientServiceCollectionExtensions.PlaylistUserController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Playlist.IPlaylistUsersController, IHttpClientServiceCollectionExtensions.PlaylistUsersController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Products.IActivationController, IHttpClientServiceCollectionExtensions.ActivationController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Products.IProductController, IHttpClientServiceCollectionExtensions.ProductController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.PushNotification.IPushNotificationController, IHttpClientServiceCollectionExtensions.PushNotificationController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Statistics.IStatisticsController, IHttpClientServiceCollectionExtensions.StatisticsController>();
            services.TryAddTransient<Welsatro.Shared.Controllers.Time.IDeviceTimeInfoController, IHttpClientServiceCollectionExtensions.DeviceTimeInfoController>();
        }
        internal class AppControllerBase
        {
            private AppQueryStringCollection queryString = new AppQueryStringCollection();

            public void AddQueryString(string key, object? value)
            {
                queryString.Add(key, value?.ToString());
            }

            public void AddQueryStrings(Dictionary<string, object?> queryString)
            {
                foreach (var key in queryString.Keys)
                {
                    AddQueryString(key, queryString[key]);
                }
            }

            protected string GetDynamicQueryString()
            {
                var result = queryString.ToString();
                queryString.Clear();
                return result;
            }
        }

        internal class AnalyticsController : AppControllerBase, Welsatro.Shared.Controllers.Analytics.IAnalyticsController, Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            private global::System.Net.Http.HttpClient httpClient;
            private global::System.Text.Json.JsonSerializerOptions options;
            private Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            public AnalyticsController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.options = options;
                this.prerenderStateService = prerenderStateService;
            }
    
            public async global::System.Threading.Tasks.Task<Welsatro.Shared.Dtos.Analytics.AnalyticsList> AnalyticsList()
            {
                var __url = $"api/Analytics/AnalyticsList";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Analytics.IAnalyticsController));
                    __request.Options.TryAdd("ActionName", "AnalyticsList");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>());
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.Analytics.AnalyticsList));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<Welsatro.Shared.Dtos.Analytics.AnalyticsList?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.Analytics.AnalyticsList>(options));
                });
            }
        }
        internal class AnalyticsLogController : AppControllerBase, Welsatro.Shared.Controllers.Analytics.IAnalyticsLogController, Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            private global::System.Net.Http.HttpClient httpClient;
            private global::System.Text.Json.JsonSerializerOptions options;
            private Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            public AnalyticsLogController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.options = options;
                this.prerenderStateService = prerenderStateService;
            }
    
            public async global::System.Threading.Tasks.Task<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>> GetAnalyticsLogs()
            {
                var __url = $"api/AnalyticsLog/GetAnalyticsLogs";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Get, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Analytics.IAnalyticsLogController));
                    __request.Options.TryAdd("ActionName", "GetAnalyticsLogs");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>());
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>>(options));
                });
            }

            public async global::System.Threading.Tasks.Task<string> InsertBulkAnalyticsLog(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Analytics.AnalyticsLog> logRequests)
            {
                var __url = $"api/AnalyticsLog/InsertBulkAnalyticsLog";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Analytics.IAnalyticsLogController));
                    __request.Options.TryAdd("ActionName", "InsertBulkAnalyticsLog");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                    {
                        { "logRequests", typeof(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>) }
                    });
                    __request.Options.TryAdd("RequestType", typeof(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>));
                    __request.Options.TryAdd("ResponseType", typeof(string));
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(logRequests, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Analytics.AnalyticsLog>>(options));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
                    return await __response.Content.ReadAsStringAsync();
                });
            }
        }
        internal partial class CategoryController : AppControllerBase, Welsatro.Shared.Controllers.Categories.ICategoryController, Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            private global::System.Net.Http.HttpClient httpClient;
            private global::System.Text.Json.JsonSerializerOptions options;
            private Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            public CategoryController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                this.options = options;
                this.prerenderStateService = prerenderStateService;
            }
    
            public async global::System.Threading.Tasks.Task<Welsatro.Shared.Dtos.Categories.CategoryDto?> Get(global::System.Guid id, global::System.Threading.CancellationToken cancellationToken)
            {
                var __url = $"api/Category/Get/{id}";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Get, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
                    __request.Options.TryAdd("ActionName", "Get");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                    {
                        { "id", typeof(global::System.Guid) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<Welsatro.Shared.Dtos.Categories.CategoryDto?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.Categories.CategoryDto>(options), cancellationToken);
                });
            }

            public async global::System.Threading.Tasks.Task<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Categories.CategoryDto>?> GetCategories(global::System.Threading.CancellationToken cancellationToken)
            {
                var __url = $"api/Category/GetCategories";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Get, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
                    __request.Options.TryAdd("ActionName", "GetCategories");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Categories.CategoryDto>));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Categories.CategoryDto>?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.PagedResult<Welsatro.Shared.Dtos.Categories.CategoryDto>>(options), cancellationToken);
                });
            }

            public async global::System.Threading.Tasks.Task<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Categories.CategoryDto>?> Get(global::System.Threading.CancellationToken cancellationToken)
            {
                var __url = $"api/Category/Get";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Get, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
                    __request.Options.TryAdd("ActionName", "Get");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                    {
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("ResponseType", typeof(global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Categories.CategoryDto>));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Categories.CategoryDto>?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<global::System.Collections.Generic.List<Welsatro.Shared.Dtos.Categories.CategoryDto>>(options), cancellationToken);
                });
            }

            public async global::System.Threading.Tasks.Task<Welsatro.Shared.Dtos.Categories.CategoryDto?> Create(Welsatro.Shared.Dtos.Categories.CategoryDto? dto, global::System.Threading.CancellationToken cancellationToken)
            {
                var __url = $"api/Category/Create";
                var __queryString = GetDynamicQueryString();
                if (__queryString != null)
                    __url += "?" + __queryString;
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using global::System.Net.Http.HttpRequestMessage __request = new(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(Welsatro.Shared.Controllers.Categories.ICategoryController));
                    __request.Options.TryAdd("ActionName", "Create");
                    __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type>
                    {
                        { "dto", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto) },
                        { "cancellationToken", typeof(global::System.Threading.CancellationToken) }
                    });
                    __request.Options.TryAdd("RequestType", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto));
                    __request.Options.TryAdd("ResponseType", typeof(Welsatro.Shared.Dtos.Categories.CategoryDto));
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(dto, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.Categories.CategoryDto>(options));
                    using global::System.Net.Http.HttpResponseMessage __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return await global::System.Net.Http.Json.HttpContentJsonExtensions.ReadFromJsonAsync<Welsatro.Shared.Dtos.Categories.CategoryDto?>(__response.Content, global::System.Text.Json.JsonSerializerOptionsExtensions.GetTypeInfo<Welsatro.Shared.Dtos.Categories.CategoryDto>(options), cancellationToken);
                });
            }
        }
    }
}
