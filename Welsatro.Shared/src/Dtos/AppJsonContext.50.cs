using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Exceptions;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;


namespace Welsatro.Shared.Dtos;

// These options apply to every type registered below, so generated property names are camel-cased.
// For example, a property named ProductId is written and read as "productId", and PageSize becomes
// "pageSize". Any client or server exchanging JSON through this context must use the same casing.
// The loose types JsonElement, JsonNode and Dictionary of string to object carry free-form
// payloads whose keys are kept as given. The class must stay partial and derive from
// JsonSerializerContext, because the generator adds its Default instance and its per-type
// properties in generated code.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]


[JsonSerializable(typeof(Dictionary<string, JsonElement>))]
[JsonSerializable(typeof(Dictionary<string, string>))]
[JsonSerializable(typeof(string[]))]
[JsonSerializable(typeof(Statistics.GitHubStats))]
[JsonSerializable(typeof(Statistics.NugetStatsDto))]
[JsonSerializable(typeof(Exceptions.AppProblemDetails))]
[JsonSerializable(typeof(PushNotification.PushNotificationSubscriptionDto))]

[JsonSerializable(typeof(List<Dashboard.ProductsCountPerCategoryResponseDto>))]
[JsonSerializable(typeof(Dashboard.OverallAnalyticsStatsDataResponseDto))]
[JsonSerializable(typeof(List<Dashboard.ProductPercentagePerCategoryResponseDto>))]

[JsonSerializable(typeof(Products.ProductDto))]
[JsonSerializable(typeof(PagedResult<Products.ProductDto>))]
[JsonSerializable(typeof(List<Products.ProductDto>))]

[JsonSerializable(typeof(Categories.CategoryDto))]
[JsonSerializable(typeof(PagedResult<Categories.CategoryDto>))]
[JsonSerializable(typeof(List<Categories.CategoryDto>))]

[JsonSerializable(typeof(ContentSpace.PlaylistDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.PlaylistDto>))]
[JsonSerializable(typeof(List<ContentSpace.PlaylistDto>))]

[JsonSerializable(typeof(ContentSpace.ActivationAddonDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.ActivationAddonDto>))]
[JsonSerializable(typeof(List<ContentSpace.ActivationAddonDto>))]

[JsonSerializable(typeof(ExamDto))]
[JsonSerializable(typeof(List<ExamDto>))]

[JsonSerializable(typeof(ExamSectionDto))]
[JsonSerializable(typeof(List<ExamSectionDto>))]

[JsonSerializable(typeof(LiveSessions.LiveSessionRequest))]
[JsonSerializable(typeof(LiveSessions.LiveSessionStatusResponse))]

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

[JsonSerializable(typeof(SerialKeyActivationDto))]
[JsonSerializable(typeof(ActivationLogDto))]

[JsonSerializable(typeof(SerialKeyActivationDtoWithTenantId))]

[JsonSerializable(typeof(List<LiveSessions.TenantDto>))]

[JsonSerializable(typeof(List<UserExamAttemptSingleTenant>))]
[JsonSerializable(typeof(List<ActivationTenantDto>))]

[JsonSerializable(typeof(ExamSpace.UserExamAttemptDto))]
[JsonSerializable(typeof(List<ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(PagedResult<ExamSpace.UserExamAttemptDto>))]

[JsonSerializable(typeof(LiveSessionDto))]
[JsonSerializable(typeof(List<LiveSessionDto>))]
[JsonSerializable(typeof(PagedResult<LiveSessionDto>))]

[JsonSerializable(typeof(LiveSessions.StatusLiveSession))]
[JsonSerializable(typeof(List<LiveSessions.StatusLiveSession>))]
[JsonSerializable(typeof(PagedResult<LiveSessions.StatusLiveSession>))]

[JsonSerializable(typeof(SendNotifactionInfo))]
[JsonSerializable(typeof(List<SendNotifactionInfo>))]
[JsonSerializable(typeof(PagedResult<SendNotifactionInfo>))]

[JsonSerializable(typeof(PushNotificationsDto))]
[JsonSerializable(typeof(List<PushNotificationsDto>))]
[JsonSerializable(typeof(PagedResult<PushNotificationsDto>))]

[JsonSerializable(typeof(SerialKeyActivation.Activation))]
[JsonSerializable(typeof(PagedResult<SerialKeyActivation.Activation>))]


[JsonSerializable(typeof(Analytics.AnalyticsList))]
[JsonSerializable(typeof(PagedResult<Analytics.AnalyticsLog>))]

[JsonSerializable(typeof(Content.VodRequestDto))]
[JsonSerializable(typeof(Content.VodResponseDto))]

[JsonSerializable(typeof(ExamSpace.UserExamAttemptCountDto))]

[JsonSerializable(typeof(ContentSpace.UserReportDto))]

[JsonSerializable(typeof(PagedResult<SerialKeyActivation.ActivationDetail>))]
[JsonSerializable(typeof(List<Analytics.AnalyticsLog>))]

[JsonSerializable(typeof(QuizRetrieveDto))]

[JsonSerializable(typeof(LikeDislikeRequestDto))]
[JsonSerializable(typeof(CommentListRequestDto))]
[JsonSerializable(typeof(LikeDislikeResponseDto))]
[JsonSerializable(typeof(PagedResult<CommentListEntity>))]


[JsonSerializable(typeof(LiveSessions.LiveSessionInfoDto))]
[JsonSerializable(typeof(LiveSessions.EmptyClass))]
[JsonSerializable(typeof(LiveSessions.EntityDto))]
[JsonSerializable(typeof(PagedResult<LiveSessions.LiveSessionInfo>))]
[JsonSerializable(typeof(PagedResult<LiveSessions.LiveSessionInfoDto>))]

[JsonSerializable(typeof(LiveSessions.LiveSessionParameterDto))]
[JsonSerializable(typeof(LiveSessions.LiveSessionParameter))]


[JsonSerializable(typeof(JsonNode))]
[JsonSerializable(typeof(Dictionary<string, object>))]

[JsonSerializable(typeof(SessionLocker))]
[JsonSerializable(typeof(LiveSessions.LivesessionAttendnceResponse))]
[JsonSerializable(typeof(LiveSessions.LivesessionAttendanceRequest))]
[JsonSerializable(typeof(LikeDislikeListRequestDto))]
[JsonSerializable(typeof(CommentCreateRequestDto))]
[JsonSerializable(typeof(CommentCreateResponseDto))]
[JsonSerializable(typeof(LiveSessions.UpdateLiveSessionAttendanceRequest))]

[JsonSerializable(typeof(PagedResult<ExamSpace.TheoryExamAttemptDto>))]
[JsonSerializable(typeof(Dictionary<string, object>))]


[JsonSerializable(typeof(Exams.ChangeStatusRequest))]
[JsonSerializable(typeof(PagedResult<ContentSpace.UserWiseDailyPlaylistUsageDto>))]

[JsonSerializable(typeof(List<ContentSpace.LiveSessionStatus>))]

[JsonSerializable(typeof(WithinDevice))]

[JsonSerializable(typeof(PagedResult<LiveSessions.TeacherLiveSessionInfo>))]

[JsonSerializable(typeof(List<ExamSpace.TheoryExamAttemptDto>))]

[JsonSerializable(typeof(Exams.TemplateExamResponse))]
[JsonSerializable(typeof(PagedResult<Exams.PublisherWiseExamAttempt>))]


public partial class AppJsonContext : JsonSerializerContext
{
}
