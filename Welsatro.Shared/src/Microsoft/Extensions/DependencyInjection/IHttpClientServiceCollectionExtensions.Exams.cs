using System.Net.Http.Json;
using System.Text.Json;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Controllers.Products;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Products;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// The actions of the exam-attempt and product clients that their other pieces lack.
/// </summary>
public static partial class IHttpClientServiceCollectionExtensions
{
    internal partial class ExamAttemptController
    {
        public async Task<string> UpdateExam(UpdateAttemptStatusDto attempt)
        {
            var __url = $"/api/ExamAttempt/UpdateExam";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "UpdateExam");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "attempt", typeof(UpdateAttemptStatusDto) } });
            __request.Options.TryAdd("RequestType", typeof(UpdateAttemptStatusDto));
            __request.Content = JsonContent.Create(attempt, options.GetTypeInfo<UpdateAttemptStatusDto>());
            __request.Options.TryAdd("ResponseType", typeof(string));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, default);
            return await __response.Content.ReadAsStringAsync(default);
        }

        public async Task<string> EndExam(EndAttemptStatusDto attempt)
        {
            var __url = $"/api/ExamAttempt/EndExam";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "EndExam");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "attempt", typeof(EndAttemptStatusDto) } });
            __request.Options.TryAdd("RequestType", typeof(EndAttemptStatusDto));
            __request.Content = JsonContent.Create(attempt, options.GetTypeInfo<EndAttemptStatusDto>());
            __request.Options.TryAdd("ResponseType", typeof(string));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, default);
            return await __response.Content.ReadAsStringAsync(default);
        }

        public async Task<TheoryExamAttemptDto?> Get(Guid id, CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/Get/{id}";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "Get");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "id", typeof(Guid) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(TheoryExamAttemptDto));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<TheoryExamAttemptDto>(), cancellationToken);
        }

        public async Task<PagedResult<TheoryExamAttemptDto>> GetExamAttemptUserList(CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/GetExamAttemptUserList";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "GetExamAttemptUserList");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(PagedResult<TheoryExamAttemptDto>));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<PagedResult<TheoryExamAttemptDto>>(), cancellationToken);
        }

        public async Task<TheoryExamAttemptDto> ExamAttemptUpdate(Dictionary<string, object> attemptDto, CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/ExamAttemptUpdate";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Put, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "ExamAttemptUpdate");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "attemptDto", typeof(Dictionary<string, object>) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("RequestType", typeof(Dictionary<string, object>));
            __request.Content = JsonContent.Create(attemptDto, options.GetTypeInfo<Dictionary<string, object>>());
            __request.Options.TryAdd("ResponseType", typeof(TheoryExamAttemptDto));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<TheoryExamAttemptDto>(), cancellationToken);
        }

        public async Task<string> ChangeStatus(ChangeStatusRequest changeStatus, CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/ChangeStatus";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "ChangeStatus");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "changeStatus", typeof(ChangeStatusRequest) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("RequestType", typeof(ChangeStatusRequest));
            __request.Content = JsonContent.Create(changeStatus, options.GetTypeInfo<ChangeStatusRequest>());
            __request.Options.TryAdd("ResponseType", typeof(string));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadAsStringAsync(cancellationToken);
        }

        public async Task<List<TheoryExamAttemptDto>> TeacherAssignedExams(CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/TeacherAssignedExams";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "TeacherAssignedExams");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(List<TheoryExamAttemptDto>));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<List<TheoryExamAttemptDto>>(), cancellationToken);
        }

        public async Task<List<TheoryExamAttemptDto>> TeacherAcceptedExams(CancellationToken cancellationToken)
        {
            var __url = $"/api/ExamAttempt/TeacherAcceptedExams";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IExamAttemptController));
            __request.Options.TryAdd("ActionName", "TeacherAcceptedExams");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(List<TheoryExamAttemptDto>));
            using var __response = await httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(options.GetTypeInfo<List<TheoryExamAttemptDto>>(), cancellationToken);
        }
    }

    internal partial class ProductController
    {
        public async Task<ProductDto> Get(Guid id, CancellationToken cancellationToken)
        {
            var __url = $"api/Product/Get/{id}";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Get, __url);
            __request.Options.TryAdd("IControllerType", typeof(IProductController));
            __request.Options.TryAdd("ActionName", "Get");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "id", typeof(Guid) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("ResponseType", typeof(ProductDto));
            using var __response = await _httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<ProductDto>(), cancellationToken);
        }

        public async Task<ProductDto> Create(ProductDto dto, CancellationToken cancellationToken)
        {
            var __url = $"api/Product/Create";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Post, __url);
            __request.Options.TryAdd("IControllerType", typeof(IProductController));
            __request.Options.TryAdd("ActionName", "Create");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "dto", typeof(ProductDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("RequestType", typeof(ProductDto));
            __request.Content = JsonContent.Create(dto, _dtoSerializerOptions.GetTypeInfo<ProductDto>());
            __request.Options.TryAdd("ResponseType", typeof(ProductDto));
            using var __response = await _httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<ProductDto>(), cancellationToken);
        }

        public async Task<ProductDto> Update(ProductDto dto, CancellationToken cancellationToken)
        {
            var __url = $"api/Product/Update";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Put, __url);
            __request.Options.TryAdd("IControllerType", typeof(IProductController));
            __request.Options.TryAdd("ActionName", "Update");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "dto", typeof(ProductDto) }, { "cancellationToken", typeof(CancellationToken) } });
            __request.Options.TryAdd("RequestType", typeof(ProductDto));
            __request.Content = JsonContent.Create(dto, _dtoSerializerOptions.GetTypeInfo<ProductDto>());
            __request.Options.TryAdd("ResponseType", typeof(ProductDto));
            using var __response = await _httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            return await __response.Content.ReadFromJsonAsync(_dtoSerializerOptions.GetTypeInfo<ProductDto>(), cancellationToken);
        }

        public async Task Delete(Guid id, string concurrencyStamp, CancellationToken cancellationToken)
        {
            var __url = $"api/Product/Delete/{id}/{Uri.EscapeDataString(concurrencyStamp)}";
            string? __dynamicQueryString = GetDynamicQueryString();
            if (__dynamicQueryString is not null)
            {
                __url += "?" + __dynamicQueryString;
            }
            using var __request = new HttpRequestMessage(HttpMethod.Delete, __url);
            __request.Options.TryAdd("IControllerType", typeof(IProductController));
            __request.Options.TryAdd("ActionName", "Delete");
            __request.Options.TryAdd("ActionParametersInfo", new Dictionary<string, Type> { { "id", typeof(Guid) }, { "concurrencyStamp", typeof(string) }, { "cancellationToken", typeof(CancellationToken) } });
            using var __response = await _httpClient.SendAsync(__request, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        }
    }
}
