using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using Welsatro.Shared;
using Welsatro.Shared.Controllers;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Services;
using Welsatro.Shared.Services.Contracts;
using Welsatro.Shared.Controllers.Dashboard;
using System.Text.Json;

#pragma warning disable 1573
#nullable enable

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// This extension method allows for registering http clients of services.
/// </summary>
public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class DashboardController : AppControllerBase, IDashboardController, IAppController
    {
        private HttpClient _httpClient;
        private JsonSerializerOptions _options;
        private IPrerenderStateService _prerenderStateService;

        public DashboardController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            _httpClient = httpClient;
            _options = options;
            _prerenderStateService = prerenderStateService;
        }
    }
}
