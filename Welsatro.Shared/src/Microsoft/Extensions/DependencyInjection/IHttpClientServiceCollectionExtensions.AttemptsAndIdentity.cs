/*
 * Client-side implementations of the exam-attempt, attachment and identity controller interfaces,
 * in which each method turns a call into one HTTP request against a fixed API path. Every method
 * first adds to that path the query string returned by GetDynamicQueryString, when there is one.
 * It then builds an HttpRequestMessage whose Options describe the interface, action, parameters
 * and payload types, serializes any argument as JSON using type info from the shared
 * JsonSerializerOptions, and sends it. Most calls that return a value pass the final URL and a
 * request-sending delegate to prerenderStateService.GetValue. UserExamAttemptList and the calls
 * that return no value send their requests directly.
 */
#pragma warning disable ADDLOG // Suggest add log!
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.Extensions.DependencyInjection
{
    public static partial class IHttpClientServiceCollectionExtensions
    {
        internal partial class UserExamAttemptController : AppControllerBase, global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController, global::Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            /// <summary>
            /// Holds the client that the constructor receives. All requests in this class are sent
            /// through it, so relative URLs resolve against its BaseAddress.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;
            /// <summary>
            /// Supplies the JsonTypeInfo used to write request bodies and read response bodies.
            /// Changing these options changes the JSON format in both directions.
            /// </summary>
            private global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions;
            /// <summary>
            /// Receives the final URL and a request delegate from each cached method, and returns
            /// that method's result.
            /// </summary>
            private global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            /// <summary>
            /// Stores the three dependencies unchanged. Every method reads them, and none of them
            /// is checked for null here.
            /// </summary>
            public UserExamAttemptController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                jsonSerializerOptions = options;
                this.prerenderStateService = prerenderStateService;
            }

            /// <summary>
            /// Posts the tenant filter as JSON and returns one page of attempt DTOs. The call goes
            /// through prerenderStateService, keyed by the same URL that is sent.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>> UserExamAttemptByTenantList(global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant userExamAttemptSingleTenant, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "/api/UserExamAttempt/UserExamAttemptByTenantList";

                // When the base class returns a non-null string, it is appended after a '?'. For
                // example, "page=2" gives
                // "/api/UserExamAttempt/UserExamAttemptByTenantList?page=2". When it returns null,
                // the bare path is used.
                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                // The lambda captures __url after the query string has been added. This keeps the
                // value passed to GetValue identical to the address the request is sent to.
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    // The request and response are declared with using inside the delegate. Both
                    // are disposed once the delegate returns, and the body is read before that
                    // happens.
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    // HttpRequestOptions entries stay on the request object and are not sent as
                    // headers. Message handlers in the HttpClient pipeline can read them. TryAdd
                    // leaves any existing value for a key in place.
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController));
                    __request.Options.TryAdd("ActionName", "UserExamAttemptByTenantList");
                    // Maps each parameter name of the interface method to its declared type, in
                    // declaration order, with the CancellationToken included.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "userExamAttemptSingleTenant", typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant));
                    __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>));
                    // Serializes the filter with the JsonTypeInfo taken from the shared options,
                    // so the body is written by that metadata rather than found by reflection at
                    // run time.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(userExamAttemptSingleTenant, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant>());
                    // ResponseHeadersRead lets SendAsync complete as soon as headers arrive. The
                    // body is then streamed by the following read, which is why the response must
                    // stay alive until that read finishes.
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    // Deserializes the streamed body into the paged DTO. A JSON literal null in
                    // the body produces a null result.
                    return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>>(), cancellationToken);
                });
            }
            /// <summary>
            /// Fetches attempt counts with a GET that has no body. The only parameter recorded is
            /// the cancellation token, and the result goes through prerenderStateService.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto> UserExamAttemptCount(global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "/api/UserExamAttempt/UserExamAttemptCount";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                return await prerenderStateService.GetValue(__url, async () =>
                {
                    // GET is used here, and no Content is set, so no RequestType option is added.
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Get, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController));
                    __request.Options.TryAdd("ActionName", "UserExamAttemptCount");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    // Only ResponseType is recorded, because this action sends no payload.
                    __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto));
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto>(), cancellationToken);
                });
            }
            /// <summary>
            /// Posts a user report and returns the raw response text. It takes no cancellation
            /// token, so neither the send nor the read can be cancelled by the caller.
            /// </summary>
            public async global::System.Threading.Tasks.Task<string> UploadReportFromApp(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto userReportDto)
            {
                string __url = "/api/UserExamAttempt/UploadReportFromApp";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController));
                    __request.Options.TryAdd("ActionName", "UploadReportFromApp");
                    // The parameter map has only userReportDto, matching the method signature,
                    // which has no token.
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "userReportDto", typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto));
                    // typeof(string) is recorded as the response type, even though the body below
                    // is read as text rather than deserialized as JSON.
                    __request.Options.TryAdd("ResponseType", typeof(string));
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(userReportDto, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto>());
                    // SendAsync is called without a token, so the send itself can only be
                    // cancelled by the HttpClient timeout.
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead);
                    // ReadAsStringAsync returns the body exactly as received. If the server
                    // replies with a JSON string, the surrounding quotes and escapes stay in the
                    // result.
                    return await __response.Content.ReadAsStringAsync();
                });
            }
            /// <summary>
            /// Returns a single attempt DTO through prerenderStateService. It uses POST, but sends
            /// no request content.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto> UserExamAttemptListWithAttemptId(global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "/api/UserExamAttempt/UserExamAttemptListWithAttemptId";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                return await prerenderStateService.GetValue(__url, async () =>
                {
                    // The POST is sent without Content, so no body is written and no RequestType
                    // option is added.
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController));
                    __request.Options.TryAdd("ActionName", "UserExamAttemptListWithAttemptId");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto));
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    // Reads one UserExamAttemptDto from the body. A JSON null gives a null result.
                    return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>(), cancellationToken);
                });
            }

            /// <summary>
            /// Posts with no body and returns a page of attempts. Unlike the other value-returning
            /// methods, it does not go through prerenderStateService, so each call sends its own
            /// request.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>> UserExamAttemptList(global::System.Threading.CancellationToken cancellationToken)
            {
                // The interpolated string has no holes, so it is just the literal path.
                var __url = $"/api/UserExamAttempt/UserExamAttemptList";
                // The same query-string rule applies here. A null result leaves the URL without a
                // '?'.
                string? __dynamicQueryString = GetDynamicQueryString();
                if (__dynamicQueryString is not null)
                {
                    __url += "?" + __dynamicQueryString;
                }
                // The request and response are disposed when this method returns, after the
                // awaited read has completed.
                using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
                __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Exams.IUserExamAttemptController));
                __request.Options.TryAdd("ActionName", "UserExamAttemptList");
                __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "cancellationToken", typeof(CancellationToken) } });
                __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>));
                // With ResponseHeadersRead, the response body is still open when the next line
                // starts reading it. That read must finish before the method exits and disposes
                // the response.
                using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                // Uses the same paged type info as UserExamAttemptByTenantList, so both return the
                // same JSON shape.
                return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>>(), cancellationToken);
            }
        }

        /// <summary>
        /// Sends the profile-image removal call. It does no JSON work and does not go through the
        /// prerender service.
        /// </summary>
        internal class AttachmentController : AppControllerBase, global::Welsatro.Shared.Controllers.IAttachmentController, global::Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            /// <summary>
            /// This is the only dependency kept by this class, because its one method neither
            /// serializes nor uses prerenderStateService.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;

            /// <summary>
            /// Accepts the same three arguments as the other controllers but stores only the
            /// HttpClient. The options and prerender service are not used.
            /// </summary>
            public AttachmentController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
            }

            /// <summary>
            /// Sends a DELETE and completes once the response headers arrive. The body is never
            /// read, and the status code is not inspected.
            /// </summary>
            public async global::System.Threading.Tasks.Task RemoveProfileImage(global::System.Threading.CancellationToken cancellationToken)
            {
                // The path has no leading slash, so it is resolved relative to the path of the
                // HttpClient's BaseAddress rather than from the host root.
                string __url = "api/Attachment/RemoveProfileImage";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                {
                    // The DELETE has no Content, and the options include no RequestType or
                    // ResponseType.
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Delete, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.IAttachmentController));
                    __request.Options.TryAdd("ActionName", "RemoveProfileImage");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    // The response is disposed at the end of this block without its body being
                    // read. The returned task therefore only reflects that the send completed.
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return;
                }
            }
        }

        internal partial class IdentityController : AppControllerBase, global::Welsatro.Shared.Controllers.Identity.IIdentityController, global::Welsatro.Shared.Controllers.TemplateExam.IAppController
        {
            /// <summary>
            /// Sends every identity request. Like the attachment path, the paths in this class have
            /// no leading slash and resolve relative to the BaseAddress path.
            /// </summary>
            private global::System.Net.Http.HttpClient httpClient;
            /// <summary>
            /// Used both to serialize each request DTO and to read the SignInResponseDto returned
            /// by the confirm actions.
            /// </summary>
            private global::System.Text.Json.JsonSerializerOptions jsonSerializerOptions;
            /// <summary>
            /// Used only by ConfirmEmail and ConfirmPhone. The token-sending and password methods
            /// post directly.
            /// </summary>
            private global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService;

            /// <summary>
            /// Stores its arguments without checks, in the same way as UserExamAttemptController.
            /// </summary>
            public IdentityController(global::System.Net.Http.HttpClient httpClient, global::System.Text.Json.JsonSerializerOptions options, global::Welsatro.Shared.Services.Contracts.IPrerenderStateService prerenderStateService)
            {
                this.httpClient = httpClient;
                jsonSerializerOptions = options;
                this.prerenderStateService = prerenderStateService;
            }

            /// <summary>
            /// Posts the email-token request as JSON and returns once headers arrive. The response
            /// body is neither read nor checked.
            /// </summary>
            public async global::System.Threading.Tasks.Task SendConfirmEmailToken(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/SendConfirmEmailToken";

                // A non-null query string is appended after '?'. A null one leaves the path
                // unchanged.
                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "SendConfirmEmailToken");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto));
                    // The request DTO is written with its JsonTypeInfo from the shared options, so
                    // its JSON follows the same naming rules as every other call.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SendEmailTokenRequestDto>());
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    // The response is disposed here when the block exits, without reading the
                    // body.
                    return;
                }
            }
            /// <summary>
            /// Posts the email confirmation and returns a SignInResponseDto. The call goes through
            /// prerenderStateService, keyed by the final URL.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.Identity.SignInResponseDto> ConfirmEmail(global::Welsatro.Shared.Dtos.Identity.ConfirmEmailRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/ConfirmEmail";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                // The same URL value, including any query string, is used both as the value passed
                // to GetValue and as the request address.
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "ConfirmEmail");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.ConfirmEmailRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ConfirmEmailRequestDto));
                    // ResponseType is recorded here because, unlike the Send calls, this action
                    // returns a body.
                    __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.Identity.SignInResponseDto));
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ConfirmEmailRequestDto>());
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    // Deserializes the sign-in response from the streamed body before the using
                    // declarations dispose the response.
                    return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SignInResponseDto>(), cancellationToken);
                });
            }
            /// <summary>
            /// Posts the phone-token request and completes after the headers arrive, following the
            /// same pattern as SendConfirmEmailToken.
            /// </summary>
            public async global::System.Threading.Tasks.Task SendConfirmPhoneToken(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/SendConfirmPhoneToken";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "SendConfirmPhoneToken");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto));
                    // Serializes the phone request DTO with its own type info from the shared
                    // options.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SendPhoneTokenRequestDto>());
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return;
                }
            }
            /// <summary>
            /// Posts the phone confirmation through prerenderStateService and returns a
            /// SignInResponseDto, mirroring ConfirmEmail.
            /// </summary>
            public async global::System.Threading.Tasks.Task<global::Welsatro.Shared.Dtos.Identity.SignInResponseDto> ConfirmPhone(global::Welsatro.Shared.Dtos.Identity.ConfirmPhoneRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/ConfirmPhone";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                // The delegate sends the request, and the URL is the value passed alongside it.
                return await prerenderStateService.GetValue(__url, async () =>
                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "ConfirmPhone");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.ConfirmPhoneRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ConfirmPhoneRequestDto));
                    __request.Options.TryAdd("ResponseType", typeof(global::Welsatro.Shared.Dtos.Identity.SignInResponseDto));
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ConfirmPhoneRequestDto>());
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    // A JSON null body results in a null SignInResponseDto.
                    return await __response.Content.ReadFromJsonAsync(jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SignInResponseDto>(), cancellationToken);
                });
            }
            /// <summary>
            /// Posts the reset-token request and returns without reading the response body.
            /// </summary>
            public async global::System.Threading.Tasks.Task SendResetPasswordToken(global::Welsatro.Shared.Dtos.Identity.SendResetPasswordTokenRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/SendResetPasswordToken";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "SendResetPasswordToken");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.SendResetPasswordTokenRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.SendResetPasswordTokenRequestDto));
                    // The request is written using the SendResetPasswordTokenRequestDto type info
                    // from the shared options.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.SendResetPasswordTokenRequestDto>());
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return;
                }
            }
            /// <summary>
            /// Posts the new-password request directly, not through prerenderStateService. The task
            /// completes once the headers arrive, and the body is discarded.
            /// </summary>
            public async global::System.Threading.Tasks.Task ResetPassword(global::Welsatro.Shared.Dtos.Identity.ResetPasswordRequestDto request, global::System.Threading.CancellationToken cancellationToken)
            {
                string __url = "api/Identity/ResetPassword";

                var queryString = GetDynamicQueryString();
                if (queryString is not null)
                {
                    __url += "?" + queryString;
                }

                {
                    using var __request = new global::System.Net.Http.HttpRequestMessage(global::System.Net.Http.HttpMethod.Post, __url);
                    __request.Options.TryAdd("IControllerType", typeof(global::Welsatro.Shared.Controllers.Identity.IIdentityController));
                    __request.Options.TryAdd("ActionName", "ResetPassword");
                    __request.Options.TryAdd("ActionParametersInfo", new global::System.Collections.Generic.Dictionary<string, global::System.Type> { { "request", typeof(global::Welsatro.Shared.Dtos.Identity.ResetPasswordRequestDto) }, { "cancellationToken", typeof(global::System.Threading.CancellationToken) } });
                    __request.Options.TryAdd("RequestType", typeof(global::Welsatro.Shared.Dtos.Identity.ResetPasswordRequestDto));
                    // Serializes the reset request with its type info. Any fields it contains are
                    // sent in the JSON body, not in the URL.
                    __request.Content = global::System.Net.Http.Json.JsonContent.Create(request, jsonSerializerOptions.GetTypeInfo<global::Welsatro.Shared.Dtos.Identity.ResetPasswordRequestDto>());
                    // The cancellation token covers the send only until headers arrive. After that
                    // the response is disposed without any further read.
                    using var __response = await httpClient.SendAsync(__request, global::System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken);
                    return;
                }
            }
        }
    }
}
#pragma warning restore ADDLOG // Suggest add log!
