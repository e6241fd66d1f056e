/*
 * Registers the shared DTO types with the System.Text.Json source generator, which writes
 * serialization metadata at build time for each listed type into the partial AppJsonContext.
 * Callers pass this context, or one of its generated type-info properties, to JsonSerializer, so
 * payloads are read and written without runtime reflection. Each closed generic shape is a
 * separate entry: PagedResult<ProductDto>, List<ProductDto> and ProductDto each need their own
 * attribute, and a shape that is not listed has no metadata in this context. The using directives
 * bring the DTO namespaces into scope so the typeof arguments below resolve.
 */
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Exceptions;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace Welsatro.Shared.Dtos;

// CamelCase applies to the generated property names of every registered type, so a property named
// TotalCount is written and matched as totalCount. It does not rename dictionary keys, which stay
// as given because no DictionaryKeyPolicy is set. Entries such as JsonNode, JsonElement and
// Dictionary<string, object> carry untyped payloads. A value typed as object is written by its
// runtime type, and that type's metadata is looked up from the same options, so a custom runtime
// type must also be registered here. A new DTO sent on the wire needs its own attribute here, plus
// one for each List or PagedResult wrapper it travels in.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase )]
[JsonSerializable(typeof(Dictionary<string, JsonElement>))]
[JsonSerializable(typeof(Dictionary<string, string>))]
[JsonSerializable(typeof(string[]))]
[JsonSerializable(typeof(GitHubStats))]
[JsonSerializable(typeof(NugetStatsDto))]


[JsonSerializable(typeof(AppProblemDetails))]
[JsonSerializable(typeof(PushNotification.PushNotificationSubscriptionDto))]

[JsonSerializable(typeof(List<ProductsCountPerCategoryResponseDto>))]
[JsonSerializable(typeof(OverallAnalyticsStatsDataResponseDto))]
[JsonSerializable(typeof(List<ProductPercentagePerCategoryResponseDto>))]

///////////// Products ////////////////
[JsonSerializable(typeof(ProductDto))]
[JsonSerializable(typeof(PagedResult<ProductDto>))]
[JsonSerializable(typeof(List<ProductDto>))]
////////////////////////////////////////


///////////// Categories ////////////////
[JsonSerializable(typeof(CategoryDto))]
[JsonSerializable(typeof(PagedResult<CategoryDto>))]
[JsonSerializable(typeof(List<CategoryDto>))]
////////////////////////////////////////

///////////// Playlists ////////////////
[JsonSerializable(typeof(PlaylistDto))]
[JsonSerializable(typeof(PagedResult<PlaylistDto>))]
[JsonSerializable(typeof(List<PlaylistDto>))]
////////////////////////////////////////

///////////// Addons ////////////////
[JsonSerializable(typeof(ActivationAddonDto))]
[JsonSerializable(typeof(PagedResult<ActivationAddonDto>))]
[JsonSerializable(typeof(List<ActivationAddonDto>))]
////////////////////////////////////////

///////////// Exam ////////////////
[JsonSerializable(typeof(ExamDto))]
[JsonSerializable(typeof(List<ExamDto>))]

[JsonSerializable(typeof(ExamSectionDto))]
[JsonSerializable(typeof(List<ExamSectionDto>))]

[JsonSerializable(typeof(LiveSessionRequest))]
[JsonSerializable(typeof(LiveSessionStatusResponse))]

[JsonSerializable(typeof(QuestionCommonDataDto))]
[JsonSerializable(typeof(List<QuestionCommonDataDto>))]

[JsonSerializable(typeof(QuestionDto))]
[JsonSerializable(typeof(List<QuestionDto>))]


[JsonSerializable(typeof(QuestionOptionDto))]
[JsonSerializable(typeof(List<QuestionOptionDto>))]


[JsonSerializable(typeof(AttemptRequestDto))]

[JsonSerializable(typeof(UpdateAttemptDto))]
[JsonSerializable(typeof(EndAttemptDto))]

[JsonSerializable(typeof(UpdateAttemptStatusDto))]
[JsonSerializable(typeof(EndAttemptStatusDto))]
////////////////////////////////////////

[JsonSerializable(typeof(SerialKeyActivationDto))]
[JsonSerializable(typeof(ActivationLogDto))]
[JsonSerializable(typeof(SerialKeyActivationDtoWithTenantId))]
[JsonSerializable(typeof(List<TenantDto>))]
[JsonSerializable(typeof(List<UserExamAttemptSingleTenant>))]
[JsonSerializable(typeof(List<ActivationTenantDto>))]
[JsonSerializable(typeof(ExamSpace.UserExamAttemptDto))]
[JsonSerializable(typeof(List<ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(PagedResult<ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(LiveSessionDto))]
[JsonSerializable(typeof(List<LiveSessionDto>))]
[JsonSerializable(typeof(PagedResult<LiveSessionDto>))]
[JsonSerializable(typeof(StatusLiveSession))]
[JsonSerializable(typeof(List<StatusLiveSession>))]
[JsonSerializable(typeof(PagedResult<StatusLiveSession>))]
[JsonSerializable(typeof(SendNotifactionInfo))]
[JsonSerializable(typeof(List<SendNotifactionInfo>))]
[JsonSerializable(typeof(PagedResult<SendNotifactionInfo>))]
[JsonSerializable(typeof(PushNotificationsDto))]
[JsonSerializable(typeof(List<PushNotificationsDto>))]
[JsonSerializable(typeof(PagedResult<PushNotificationsDto>))]
[JsonSerializable(typeof(Activation))]
[JsonSerializable(typeof(PagedResult<Activation>))]
[JsonSerializable(typeof(AnalyticsList))]
[JsonSerializable(typeof(PagedResult<AnalyticsLog>))]

[JsonSerializable(typeof(Content.VodRequestDto))]
[JsonSerializable(typeof(Content.VodResponseDto))]
[JsonSerializable(typeof(UserExamAttemptCountDto))]
[JsonSerializable(typeof(UserReportDto))]
[JsonSerializable(typeof(PagedResult<ActivationDetail>))]
[JsonSerializable(typeof(List<AnalyticsLog>))]
[JsonSerializable(typeof(Content.QuizRetrieveDto))]
[JsonSerializable(typeof(Content.LikeDislikeRequestDto))]
[JsonSerializable(typeof(Content.CommentListRequestDto))]
[JsonSerializable(typeof(Content.LikeDislikeResponseDto))]
[JsonSerializable(typeof(PagedResult<Content.CommentListEntity>))]
[JsonSerializable(typeof(LiveSessionInfoDto))]
[JsonSerializable(typeof(EmptyClass))]
[JsonSerializable(typeof(EntityDto))]
[JsonSerializable(typeof(PagedResult<LiveSessionInfo>))]
[JsonSerializable(typeof(PagedResult<LiveSessionInfoDto>))]
[JsonSerializable(typeof(LiveSessionParameterDto))]
[JsonSerializable(typeof(LiveSessionParameter))]
[JsonSerializable(typeof(JsonNode))]  
[JsonSerializable(typeof(Dictionary<string, object>))]
[JsonSerializable(typeof(SessionLocker))]
[JsonSerializable(typeof(LivesessionAttendnceResponse))]
[JsonSerializable(typeof(LivesessionAttendanceRequest))]
[JsonSerializable(typeof(Content.LikeDislikeListRequestDto))]
[JsonSerializable(typeof(Content.CommentCreateRequestDto))]
[JsonSerializable(typeof(Content.CommentCreateResponseDto))]
[JsonSerializable(typeof(UpdateLiveSessionAttendanceRequest))]
[JsonSerializable(typeof(PagedResult<TheoryExamAttemptDto>))]
[JsonSerializable(typeof(Dictionary<string, object?>))]
[JsonSerializable(typeof(ChangeStatusRequest))]
[JsonSerializable(typeof(PagedResult<UserWiseDailyPlaylistUsageDto>))]

[JsonSerializable(typeof(List<LiveSessionStatus>))]

[JsonSerializable(typeof(WithinDevice))]
[JsonSerializable(typeof(PagedResult<TeacherLiveSessionInfo>))]
[JsonSerializable(typeof(List<TheoryExamAttemptDto>))]
[JsonSerializable(typeof(Exams.TemplateExamResponse))]
[JsonSerializable(typeof(PagedResult<PublisherWiseExamAttempt>))]
public partial class AppJsonContext : JsonSerializerContext
{
}
