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
using Welsatro.Shared.Controllers.Account;
using Welsatro.Shared.Controllers.Account.books;
using Welsatro.Shared.Controllers.Account.Media;
using Welsatro.Shared.Controllers.Account.Model;
using Welsatro.Shared.Controllers.AccountHistory;
using Welsatro.Shared.Controllers.AccountInfo;
using Welsatro.Shared.Controllers.AccountInfo.messages;
using Welsatro.Shared.Controllers.Admin.Department;
using Welsatro.Shared.Controllers.AppInfo;
using Welsatro.Shared.Controllers.ApplicationBasicDefinition;
using Welsatro.Shared.Controllers.ApplicationTranslates.Address;
using Welsatro.Shared.Controllers.ApplicationUserManagerExtensions;
using Welsatro.Shared.Controllers.ApplicationUserManagerExtensions.Media;
using Welsatro.Shared.Controllers.Books;
using Welsatro.Shared.Controllers.Charts;
using Welsatro.Shared.Controllers.ConfigurationWithDbContext;
using Welsatro.Shared.Controllers.ConfigureMedia;
using Welsatro.Shared.Controllers.ConfigurePages.InfoButtonSeo;
using Welsatro.Shared.Controllers.ConfigurePages.YearlyPrice;
using Welsatro.Shared.Controllers.EmailSender;
using Welsatro.Shared.Controllers.Forms;
using Welsatro.Shared.Controllers.GeneralMessage;
using Welsatro.Shared.Controllers.General_Messages;
using Welsatro.Shared.Controllers.GroupBasic;
using Welsatro.Shared.Controllers.GroupBasic.Permissions;
using Welsatro.Shared.Controllers.GroupBasic.Subjects;
using Welsatro.Shared.Controllers.GroupBasic.SubmitSolutionLesson;
using Welsatro.Shared.Controllers.Home;
using Welsatro.Shared.Controllers.Invoice;
using Welsatro.Shared.Controllers.KeyValueGeneric;
using Welsatro.Shared.Controllers.Learning.learningOperationHistoryBooks;
using Welsatro.Shared.Controllers.LiveSession;
using Welsatro.Shared.Controllers.LiveSession.Student;
using Welsatro.Shared.Controllers.LiveSession.Teacher;
using Welsatro.Shared.Controllers.LiveSession.VerifyStudentOj;
using Welsatro.Shared.Controllers.LmsContent;
using Welsatro.Shared.Controllers.MediaConfigure;
using Welsatro.Shared.Controllers.Organization.ModelConfigPages;
using Welsatro.Shared.Controllers.Organization.ModelConfigPages.YearlyPriceGroups;
using Welsatro.Shared.Controllers.Organization.OrganizeGroupBasics;
using Welsatro.Shared.Controllers.Organization.OrganizeGroupBasics.Catalog;
using Welsatro.Shared.Controllers.PartiInfo;
using Welsatro.Shared.Controllers.PartiInfo.Messages;
using Welsatro.Shared.Controllers.Playlist;
using Welsatro.Shared.Controllers.Publisher;
using Welsatro.Shared.Controllers.Publisher.Catalog;
using Welsatro.Shared.Controllers.Quizes;
using Welsatro.Shared.Controllers.Setting;
using Welsatro.Shared.Controllers.SiteInfo;
using Welsatro.Shared.Controllers.Tax;
using Welsatro.Shared.Controllers.TeacherInfo;
using Welsatro.Shared.Controllers.TeacherInfo.Messages;
using Welsatro.Shared.Controllers.Templates;
using Welsatro.Shared.Controllers.Templates.OrganizeLmsContent;
using Welsatro.Shared.Controllers.TemplateExam;
using Welsatro.Shared.Controllers.TokenInfo;
using Welsatro.Shared.Controllers.Upload;
using Welsatro.Shared.Controllers.UploadFiles;
using Welsatro.Shared.Controllers.User;
using Welsatro.Shared.Controllers.User.Addresses;
using Welsatro.Shared.Controllers.User.Banks;
using Welsatro.Shared.Controllers.User.Workflow;
using Welsatro.Shared.Controllers.Userfavoritess;
using Welsatro.Shared.Controllers.VersionWS;
using Welsatro.Shared.Controllers.VersionWS.Management;
using Welsatro.Shared.Controllers.VersionWS.Web;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.GroupBasic;
using Welsatro.Shared.Dtos.UploadFiles;
using Welsatro.Shared.Dtos.EnumModels;
using Welsatro.Shared.Dtos.Account;
using Welsatro.Shared.Dtos.Account.books;
using Welsatro.Shared.Dtos.Account.Media;
using Welsatro.Shared.Dtos.Account.Model;
using Welsatro.Shared.Dtos.AccountHistory;
using Welsatro.Shared.Dtos.AccountInfo;
using Welsatro.Shared.Dtos.AccountInfo.messages;
using Welsatro.Shared.Dtos.Admin.DepartmentDto;
using Welsatro.Shared.Dtos.AppInfo;
using Welsatro.Shared.Dtos.ApplicationBasicDefinition;
using Welsatro.Shared.Dtos.ApplicationTranslates.Address;
using Welsatro.Shared.Dtos.ApplicationUserManagerExtensionDtos;
using Welsatro.Shared.Dtos.ApplicationUserManagerExtensionDtos.Media;
using Welsatro.Shared.Dtos.Books;
using Welsatro.Shared.Dtos.Charts;
using Welsatro.Shared.Dtos.ConfigurationWithDbContext;
using Welsatro.Shared.Dtos.ConfigureMedia;
using Welsatro.Shared.Dtos.ConfigurePages.InfoButtonSeo;
using Welsatro.Shared.Dtos.ConfigurePages.YearlyPrice;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.EmailSender;
using Welsatro.Shared.Dtos.Forms;
using Welsatro.Shared.Dtos.GeneralMessage;
using Welsatro.Shared.Dtos.General_Messages;
using Welsatro.Shared.Dtos.GroupBasics;
using Welsatro.Shared.Dtos.GroupBasics.Permissions;
using Welsatro.Shared.Dtos.GroupBasics.Subjects;
using Welsatro.Shared.Dtos.GroupBasics.SubmitSolutionLesson;
using Welsatro.Shared.Dtos.Home;
using Welsatro.Shared.Dtos.Invoice;
using Welsatro.Shared.Dtos.KeyValueGeneric;
using Welsatro.Shared.Dtos.Learnings;
using Welsatro.Shared.Dtos.License.Apis.Management;
using Welsatro.Shared.Dtos.License.Apis.Web;
using Welsatro.Shared.Dtos.LicenseInfo.Enum;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.LiveSessions.Student;
using Welsatro.Shared.Dtos.LiveSessions.Teacher;
using Welsatro.Shared.Dtos.LiveSessions.VerifyStudentOj;
using Welsatro.Shared.Dtos.LmsContent;
using Welsatro.Shared.Dtos.MediaConfigure;
using Welsatro.Shared.Dtos.Organization.ModelConfigPages;
using Welsatro.Shared.Dtos.Organization.ModelConfigPages.YearlyPriceGroups;
using Welsatro.Shared.Dtos.Organization.OrganizeGroupBasics;
using Welsatro.Shared.Dtos.Organization.OrganizeGroupBasics.Catalog;
using Welsatro.Shared.Dtos.PartiInfo;
using Welsatro.Shared.Dtos.PartiInfo.Messages;
using Welsatro.Shared.Dtos.Playlist;
using Welsatro.Shared.Dtos.Publisher;
using Welsatro.Shared.Dtos.Publisher.Catalog;
using Welsatro.Shared.Dtos.Quizes;
using Welsatro.Shared.Dtos.Setting;
using Welsatro.Shared.Dtos.SiteInfo;
using Welsatro.Shared.Dtos.Tax;
using Welsatro.Shared.Dtos.TeacherInfo;
using Welsatro.Shared.Dtos.TeacherInfo.Messages;
using Welsatro.Shared.Dtos.Templates;
using Welsatro.Shared.Dtos.Templates.OrganizeLmsContent;
using Welsatro.Shared.Dtos.TemplateExam;
using Welsatro.Shared.Dtos.TokenInfo;
using Welsatro.Shared.Dtos.Upload;
using Welsatro.Shared.Dtos.User;
using Welsatro.Shared.Dtos.User.Addresses;
using Welsatro.Shared.Dtos.User.Banks;
using Welsatro.Shared.Dtos.User.Workflow;
using Welsatro.Shared.Dtos.Userfavoritess;
using Welsatro.Shared.Dtos.VersionWS.Management;
using Welsatro.Shared.Dtos.VersionWS.Web;
using Welsatro.Shared.Extensions;
using Welsatro.Shared.Helpers;
using Welsatro.Shared.Services.Contracts;

namespace Microsoft.Extensions.DependencyInjection;

[GeneratedCode("Bit.SourceGenerators", "9.5.1.0")]
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class PlaylistMediaController : AppControllerBase, IPlaylistMediaController
    {
        public PlaylistMediaController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService)
        {
            yb = httpClient;
            yc = options;
            yd = prerenderStateService;
        }

        public async Task<PagedResult<LiveSessionInfo>> PlaylistUserLiveSessionListByTennat(TenantDto tenantDto)
        {
            var __url = "/api/PlaylistMedia/PlaylistUserLiveSessionListByTennat";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            return await yd.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IPlaylistMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(PlaylistUserLiveSessionListByTennat));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(tenantDto)] = typeof(TenantDto) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(TenantDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<LiveSessionInfo>));
                __request.Content = JsonContent.Create(tenantDto, jsonTypeInfo: yc.GetTypeInfo<TenantDto>());

                using HttpResponseMessage __response = await yb.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead);
                return await __response.Content.ReadFromJsonAsync(yc.GetTypeInfo<PagedResult<LiveSessionInfo>>());
            });
        }

        public async Task<PagedResult<TeacherLiveSessionInfo>> GetPlaylistMediaLiveSessions(CancellationToken cancellationToken)
        {
            var __url = "/api/PlaylistMedia/GetPlaylistMediaLiveSessions";
            {
                string? __urlDynamicQuery = GetDynamicQueryString();
                if (__urlDynamicQuery != null)
                {
                    __url = $"{__url}?{__urlDynamicQuery}";
                }
            }
            return await yd.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Get, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IPlaylistMediaController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(GetPlaylistMediaLiveSessions));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<TeacherLiveSessionInfo>));

                using HttpResponseMessage __response = await yb.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(yc.GetTypeInfo<PagedResult<TeacherLiveSessionInfo>>(), cancellationToken);
            });
        }
    }

    internal class ContentCommentController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentCommentController
    {
        public async Task<CommentCreateResponseDto> Create(CommentCreateRequestDto commentCreateDto, CancellationToken cancellationToken)
        {
            var __url = "api/ContentComment/Create";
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
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentCommentController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(Create));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(commentCreateDto)] = typeof(CommentCreateRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(CommentCreateRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(CommentCreateResponseDto));
                __request.Content = JsonContent.Create(commentCreateDto, jsonTypeInfo: options.GetTypeInfo<CommentCreateRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<CommentCreateResponseDto>(), cancellationToken);
            });
        }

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
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentCommentController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(GetContentComment));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(commentListRequestDto)] = typeof(CommentListRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(CommentListRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(PagedResult<CommentListEntity>));
                __request.Content = JsonContent.Create(commentListRequestDto, jsonTypeInfo: options.GetTypeInfo<CommentListRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<CommentListEntity>>(), cancellationToken);
            });
        }
    }

    internal class ContentLikesDislikesController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentLikesDislikesController
    {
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
            return await prerenderStateService.GetValue(__url, async () =>
            {
                using HttpRequestMessage __request = new(HttpMethod.Post, __url);
                __request.Options.TryAdd(nameof(IControllerType), typeof(IContentLikesDislikesController));
                __request.Options.TryAdd(nameof(RequestOptions.ActionName), nameof(CountOfUserLikesDisLikes));
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(likeDislikeRequestDto)] = typeof(LikeDislikeRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(LikeDislikeRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(LikeDislikeResponseDto));
                __request.Content = JsonContent.Create(likeDislikeRequestDto, jsonTypeInfo: options.GetTypeInfo<LikeDislikeRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LikeDislikeResponseDto>(), cancellationToken);
            });
        }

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
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<LikeDislikeListResponseDto>(), cancellationToken);
            });
        }
    }

    internal partial class ContentMediaController(HttpClient httpClient, JsonSerializerOptions options, IPrerenderStateService prerenderStateService) : AppControllerBase, IContentMediaController
    {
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

        public async Task<VodResponseDto> RetrieveVodForAllowAnonymous(VodRequestDto vodRequest, CancellationToken cancellationToken)
        {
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
                __request.Options.TryAdd(nameof(RequestOptions.ActionParametersInfo), new Dictionary<string, Type> { [nameof(vodRequest)] = typeof(VodRequestDto), [nameof(cancellationToken)] = typeof(CancellationToken) });
                __request.Options.TryAdd(nameof(RequestOptions.RequestType), typeof(VodRequestDto));
                __request.Options.TryAdd(nameof(RequestOptions.ResponseType), typeof(VodResponseDto));
                __request.Content = JsonContent.Create(vodRequest, jsonTypeInfo: options.GetTypeInfo<VodRequestDto>());

                using HttpResponseMessage __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<VodResponseDto>(), cancellationToken);
            });
        }
    }
}
