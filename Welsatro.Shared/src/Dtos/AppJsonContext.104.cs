/*
 * Declares a System.Text.Json source-generated serializer context. Each JsonSerializable attribute
 * makes the generator emit serialization metadata for that exact type into this partial class.
 * Callers can then pass AppJsonContext.Default, or one of its generated per-type properties, to
 * JsonSerializer instead of relying on reflection. A type with no matching attribute, and not
 * reachable through a listed type's properties, has no metadata here. Closed generics such as
 * PagedResult<ProductDto> and List<ProductDto> are separate entries, so a new DTO that travels
 * inside a page or a list needs an attribute for each of those shapes.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.PushNotification;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Exceptions;

namespace Welsatro.Shared.Dtos;

// The camel-case policy renames every property in the generated metadata, so a property named
// ProductName is written and read as "productName". Changing this policy changes the wire format
// of every DTO below at once. The dictionary and JsonNode entries cover payloads with no fixed
// shape. With Dictionary<string, object>, each value is handled by its runtime type, so those
// runtime types also need metadata in this context. The source generator generally adds the types
// of a listed type's properties by itself, which is why nested DTOs do not all appear here.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(Dictionary<string, JsonElement>))]
[JsonSerializable(typeof(Dictionary<string, string>))]
[JsonSerializable(typeof(string[]))]

[JsonSerializable(typeof(GitHubStats))]
[JsonSerializable(typeof(NugetStatsDto))]

[JsonSerializable(typeof(AppProblemDetails))] // For error handling

// Push Notifications
[JsonSerializable(typeof(PushNotificationSubscriptionDto))]

// Dashboard
[JsonSerializable(typeof(List<ProductsCountPerCategoryResponseDto>))]
[JsonSerializable(typeof(OverallAnalyticsStatsDataResponseDto))]
[JsonSerializable(typeof(List<ProductPercentagePerCategoryResponseDto>))]

// Products
[JsonSerializable(typeof(ProductDto))]
[JsonSerializable(typeof(PagedResult<ProductDto>))]
[JsonSerializable(typeof(List<ProductDto>))]

// Category
[JsonSerializable(typeof(CategoryDto))]
[JsonSerializable(typeof(PagedResult<CategoryDto>))]
[JsonSerializable(typeof(List<CategoryDto>))]

// ContentSpace - Playlists
[JsonSerializable(typeof(PlaylistDto))]
[JsonSerializable(typeof(PagedResult<PlaylistDto>))]
[JsonSerializable(typeof(List<PlaylistDto>))]

// ContentSpace - ActivationAddons
[JsonSerializable(typeof(ActivationAddonDto))]
[JsonSerializable(typeof(PagedResult<ActivationAddonDto>))]
[JsonSerializable(typeof(List<ActivationAddonDto>))]

// ExamSpace
[JsonSerializable(typeof(ExamDto))]
[JsonSerializable(typeof(List<ExamDto>))]
[JsonSerializable(typeof(ExamSectionDto))]
[JsonSerializable(typeof(List<ExamSectionDto>))]

// LiveSession
[JsonSerializable(typeof(LiveSessionRequest))]
[JsonSerializable(typeof(LiveSessionStatusResponse))]

// QuestionCommonDatum
[JsonSerializable(typeof(QuestionCommonDataDto))]
[JsonSerializable(typeof(List<QuestionCommonDataDto>))]

// QuestionDatum
[JsonSerializable(typeof(QuestionDto))]
[JsonSerializable(typeof(List<QuestionDto>))]
[JsonSerializable(typeof(QuestionOptionDto))]
[JsonSerializable(typeof(List<QuestionOptionDto>))]

// ExamAttempt Detail
[JsonSerializable(typeof(AttemptRequestDto))]
[JsonSerializable(typeof(UpdateAttemptDto))]
[JsonSerializable(typeof(EndAttemptDto))]
[JsonSerializable(typeof(UpdateAttemptStatusDto))]
[JsonSerializable(typeof(EndAttemptStatusDto))]

[JsonSerializable(typeof(SerialKeyActivationDto))]
[JsonSerializable(typeof(ActivationLogDto))]
[JsonSerializable(typeof(SerialKeyActivationDtoWithTenantId))]
[JsonSerializable(typeof(List<TenantDto>))]
[JsonSerializable(typeof(List<UserExamAttemptSingleTenant>))]
[JsonSerializable(typeof(List<ActivationTenantDto>))]

[JsonSerializable(typeof(UserExamAttemptDto))]
[JsonSerializable(typeof(List<UserExamAttemptDto>))]
[JsonSerializable(typeof(PagedResult<UserExamAttemptDto>))]

// ContentSpace - LiveSessions
[JsonSerializable(typeof(LiveSessionDto))]
[JsonSerializable(typeof(List<LiveSessionDto>))]
[JsonSerializable(typeof(PagedResult<LiveSessionDto>))]

[JsonSerializable(typeof(StatusLiveSession))]
[JsonSerializable(typeof(List<StatusLiveSession>))]
[JsonSerializable(typeof(PagedResult<StatusLiveSession>))]

// ContentSpace - Push Notifications
[JsonSerializable(typeof(SendNotifactionInfo))]
[JsonSerializable(typeof(List<SendNotifactionInfo>))]
[JsonSerializable(typeof(PagedResult<SendNotifactionInfo>))]

[JsonSerializable(typeof(PushNotificationsDto))]
[JsonSerializable(typeof(List<PushNotificationsDto>))]
[JsonSerializable(typeof(PagedResult<PushNotificationsDto>))]

// SerialKeyActivation
[JsonSerializable(typeof(Activation))]
[JsonSerializable(typeof(PagedResult<Activation>))]

// UserAnalytics
[JsonSerializable(typeof(AnalyticsList))] // For analytics
[JsonSerializable(typeof(PagedResult<AnalyticsLog>))] // For analytics

// VODRequest
[JsonSerializable(typeof(VodRequestDto))]
[JsonSerializable(typeof(VodResponseDto))]

[JsonSerializable(typeof(UserExamAttemptCountDto))] 
[JsonSerializable(typeof(UserReportDto))] 

[JsonSerializable(typeof(PagedResult<ActivationDetail>))]

// For Analytics Api
[JsonSerializable(typeof(List<AnalyticsLog>))] // For analytics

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
[JsonSerializable(typeof(System.Text.Json.Nodes.JsonNode))] // For dynamic JSON
[JsonSerializable(typeof(Dictionary<string, object>))] // For dynamic dictionary parsing
[JsonSerializable(typeof(SessionLocker))]
// LiveSessionAttendance
[JsonSerializable(typeof(LivesessionAttendnceResponse))]
[JsonSerializable(typeof(LivesessionAttendanceRequest))]

[JsonSerializable(typeof(LikeDislikeListRequestDto))]
[JsonSerializable(typeof(CommentCreateRequestDto))]
[JsonSerializable(typeof(CommentCreateResponseDto))]
[JsonSerializable(typeof(UpdateLiveSessionAttendanceRequest))]

// TheoryExamAttemptDto
[JsonSerializable(typeof(PagedResult<TheoryExamAttemptDto>))]

// Dictionary
[JsonSerializable(typeof(Dictionary<string, object>))]

[JsonSerializable(typeof(ChangeStatusRequest))]

// PublisherwiseUserWiseAttemptDto
[JsonSerializable(typeof(PagedResult<UserWiseDailyPlaylistUsageDto>))]

[JsonSerializable(typeof(List<LiveSessionStatus>))]
[JsonSerializable(typeof(WithinDevice))]
[JsonSerializable(typeof(PagedResult<TeacherLiveSessionInfo>))]

[JsonSerializable(typeof(List<TheoryExamAttemptDto>))]

[JsonSerializable(typeof(TemplateExamResponse))]


// PublisherWiseExamAttemptDto
[JsonSerializable(typeof(PagedResult<PublisherWiseExamAttempt>))]
public partial class AppJsonContext : JsonSerializerContext
{
}
