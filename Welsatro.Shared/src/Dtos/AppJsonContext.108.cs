/*
 * Declares a System.Text.Json serializer context whose metadata the source generator writes at
 * build time, one entry per type listed in the attributes, so callers can serialize and
 * deserialize without reflection by passing this context or one of its generated type-info
 * properties to JsonSerializer. Every type used directly as a root of a serialize or deserialize
 * call must appear in the list. Types reached through the properties of a listed type are
 * generated along with it. Each closed generic, such as a PagedResult or List of a DTO, is a
 * separate root and needs its own entry.
 */
using System.Text.Json.Serialization;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Dtos.Users;
using Welsatro.Shared.Exceptions;

namespace Welsatro.Shared.Dtos;

// The camel-case policy applies to every type in this context, so a property named TenantId is
// written and read as "tenantId", unless that property carries its own JsonPropertyName. The class
// must stay partial and derive from JsonSerializerContext because the generator emits its other
// half. Entries for Dictionary of string to object, JsonNode and JsonElement let loosely shaped
// payloads pass through. Values typed as object are written by their runtime type, so the metadata
// for that type must also be reachable from this context.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(System.Collections.Generic.Dictionary<string, System.Text.Json.JsonElement>))]
[JsonSerializable(typeof(System.Collections.Generic.Dictionary<string, string>))]
[JsonSerializable(typeof(string[]))]
[JsonSerializable(typeof(GitHubStats))]
[JsonSerializable(typeof(NugetStatsDto))]
[JsonSerializable(typeof(AppProblemDetails))]
[JsonSerializable(typeof(PushNotification.PushNotificationSubscriptionDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<ProductsCountPerCategoryResponseDto>))]
[JsonSerializable(typeof(OverallAnalyticsStatsDataResponseDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<ProductPercentagePerCategoryResponseDto>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.Products.ProductDto))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.Products.ProductDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.Products.ProductDto>))]
[JsonSerializable(typeof(CategoryDto))]
[JsonSerializable(typeof(PagedResult<CategoryDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<CategoryDto>))]
[JsonSerializable(typeof(ContentSpace.PlaylistDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.PlaylistDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<ContentSpace.PlaylistDto>))]
[JsonSerializable(typeof(ContentSpace.ActivationAddonDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.ActivationAddonDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<ContentSpace.ActivationAddonDto>))]
[JsonSerializable(typeof(ExamDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<ExamDto>))]
[JsonSerializable(typeof(ExamSectionDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<ExamSectionDto>))]
[JsonSerializable(typeof(LiveSessionRequest))]
[JsonSerializable(typeof(LiveSessionStatusResponse))]
[JsonSerializable(typeof(QuestionCommonDataDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<QuestionCommonDataDto>))]
[JsonSerializable(typeof(QuestionDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<QuestionDto>))]
[JsonSerializable(typeof(QuestionOptionDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<QuestionOptionDto>))]
[JsonSerializable(typeof(AttemptRequestDto))]
[JsonSerializable(typeof(UpdateAttemptDto))]
[JsonSerializable(typeof(EndAttemptDto))]
[JsonSerializable(typeof(UpdateAttemptStatusDto))]
[JsonSerializable(typeof(EndAttemptStatusDto))]
[JsonSerializable(typeof(ContentSpace.SerialKeyActivationDto))]
[JsonSerializable(typeof(ContentSpace.ActivationLogDto))]
[JsonSerializable(typeof(ContentSpace.SerialKeyActivationDtoWithTenantId))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.LiveSessions.TenantDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant>))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.Playlists.ActivationTenantDto>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
[JsonSerializable(typeof(ContentSpace.SendNotifactionInfo))]
[JsonSerializable(typeof(System.Collections.Generic.List<ContentSpace.SendNotifactionInfo>))]
[JsonSerializable(typeof(PagedResult<ContentSpace.SendNotifactionInfo>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.SerialKeyActivation.Activation))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.SerialKeyActivation.Activation>))]
[JsonSerializable(typeof(Welsatro.Shared.Dtos.Analytics.AnalyticsList))]
[JsonSerializable(typeof(PagedResult<AnalyticsLog>))]
[JsonSerializable(typeof(VodRequestDto))]
[JsonSerializable(typeof(VodResponseDto))]
[JsonSerializable(typeof(UserExamAttemptCountDto))]
[JsonSerializable(typeof(ContentSpace.UserReportDto))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail>))]
[JsonSerializable(typeof(System.Collections.Generic.List<AnalyticsLog>))]
[JsonSerializable(typeof(QuizRetrieveDto))]
[JsonSerializable(typeof(LikeDislikeRequestDto))]
[JsonSerializable(typeof(CommentListRequestDto))]
[JsonSerializable(typeof(LikeDislikeResponseDto))]
[JsonSerializable(typeof(PagedResult<CommentListEntity>))]
[JsonSerializable(typeof(LiveSessionInfoDto))]
[JsonSerializable(typeof(EmptyClass))]
[JsonSerializable(typeof(EntityDto))]
[JsonSerializable(typeof(PagedResult<LiveSessionInfo>))]
[JsonSerializable(typeof(PagedResult<LiveSessionInfoDto>))]
[JsonSerializable(typeof(LiveSessionParameterDto))]
[JsonSerializable(typeof(LiveSessionParameter))]
[JsonSerializable(typeof(System.Text.Json.Nodes.JsonNode))]
[JsonSerializable(typeof(System.Collections.Generic.Dictionary<string, object>))]
[JsonSerializable(typeof(ContentSpace.SessionLocker))]
[JsonSerializable(typeof(LivesessionAttendnceResponse))]
[JsonSerializable(typeof(LivesessionAttendanceRequest))]
[JsonSerializable(typeof(LikeDislikeListRequestDto))]
[JsonSerializable(typeof(CommentCreateRequestDto))]
[JsonSerializable(typeof(CommentCreateResponseDto))]
[JsonSerializable(typeof(UpdateLiveSessionAttendanceRequest))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
[JsonSerializable(typeof(System.Collections.Generic.Dictionary<string, object>))]
[JsonSerializable(typeof(ChangeStatusRequest))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.ContentSpace.UserWiseDailyPlaylistUsageDto>))]
[JsonSerializable(typeof(System.Collections.Generic.List<ContentSpace.LiveSessionStatus>))]
[JsonSerializable(typeof(WithinDevice))]
[JsonSerializable(typeof(PagedResult<Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo>))]
[JsonSerializable(typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
[JsonSerializable(typeof(TemplateExamResponse))]
[JsonSerializable(typeof(PagedResult<PublisherWiseExamAttempt>))]
public partial class AppJsonContext : JsonSerializerContext

{
}
