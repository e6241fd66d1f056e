/*
 * Declares the source-generated System.Text.Json context that the shared DTOs are serialized and
 * deserialized through. At build time the generator reads each JsonSerializable attribute on this
 * partial class. For each one it emits serialization code and metadata for that exact type, so
 * callers that pass this context or its Default instance need no runtime reflection. A type gets
 * metadata only if it is listed here or reachable through the properties of a listed type. A new
 * DTO, or a new wrapper such as another PagedResult of some type, therefore needs its own line
 * here.
 */
using System.Text.Json;
using System.Text.Json.Serialization;



namespace Welsatro.Shared.Dtos;

// To the generator, each closed generic is a separate type, which is why one DTO is often listed
// three times: as itself, as List of it and as PagedResult of it. The camel-case policy renames
// properties on output and matches them on input, so ProductName becomes "productName", unless the
// property carries an explicit JSON name. Dictionary keys are left alone, so a Dictionary<string,
// string> key "Title" stays "Title". Values typed as object, as in Dictionary<string, object?>,
// are written by their runtime type, which must also have metadata in this context.
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]

[JsonSerializable(typeof(Dictionary<string, JsonElement>))]
[JsonSerializable(typeof(Dictionary<string, string>))]
[JsonSerializable(typeof(string[]))]

[JsonSerializable(typeof(Statistics.GitHubStats))]
[JsonSerializable(typeof(Statistics.NugetStatsDto))]

[JsonSerializable(typeof(Exceptions.AppProblemDetails))]

[JsonSerializable(typeof(PushNotification.PushNotificationSubscriptionDto))]

//Dashboard
[JsonSerializable(typeof(List<Dashboard.ProductsCountPerCategoryResponseDto>))]
[JsonSerializable(typeof(Dashboard.OverallAnalyticsStatsDataResponseDto))]
[JsonSerializable(typeof(List<Dashboard.ProductPercentagePerCategoryResponseDto>))]

//Products
[JsonSerializable(typeof(Products.ProductDto))]
[JsonSerializable(typeof(PagedResult<Products.ProductDto>))]
[JsonSerializable(typeof(List<Products.ProductDto>))]

//Categories  
[JsonSerializable(typeof(Categories.CategoryDto))]
[JsonSerializable(typeof(PagedResult<Categories.CategoryDto>))]
[JsonSerializable(typeof(List<Categories.CategoryDto>))]


//Playlists
[JsonSerializable(typeof(ContentSpace.PlaylistDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.PlaylistDto>))]
[JsonSerializable(typeof(List<ContentSpace.PlaylistDto>))]


[JsonSerializable(typeof(ContentSpace.ActivationAddonDto))]
[JsonSerializable(typeof(PagedResult<ContentSpace.ActivationAddonDto>))]
[JsonSerializable(typeof(List<ContentSpace.ActivationAddonDto>))]

//Exams
[JsonSerializable(typeof(Exams.ExamDto))]
[JsonSerializable(typeof(List<Exams.ExamDto>))]

//Ëxam Section
[JsonSerializable(typeof(Exams.ExamSectionDto))]
[JsonSerializable(typeof(List<Exams.ExamSectionDto>))]

[JsonSerializable(typeof(LiveSessions.LiveSessionRequest))]
[JsonSerializable(typeof(LiveSessions.LiveSessionStatusResponse))]

//Question Section 

[JsonSerializable(typeof(Exams.QuestionCommonDataDto))]
[JsonSerializable(typeof(List<Exams.QuestionCommonDataDto>))]

[JsonSerializable(typeof(Exams.QuestionDto))]
[JsonSerializable(typeof(List<Exams.QuestionDto>))]

[JsonSerializable(typeof(Exams.QuestionOptionDto))]
[JsonSerializable(typeof(List<Exams.QuestionOptionDto>))]


//Exam Attempt

[JsonSerializable(typeof(Exams.AttemptRequestDto))]
[JsonSerializable(typeof(Exams.UpdateAttemptDto))]
[JsonSerializable(typeof(Exams.EndAttemptDto))]
[JsonSerializable(typeof(Exams.UpdateAttemptStatusDto))]
[JsonSerializable(typeof(Exams.EndAttemptStatusDto))]

//SubscriptionSections
[JsonSerializable(typeof(ContentSpace.SerialKeyActivationDto))]
[JsonSerializable(typeof(ContentSpace.ActivationLogDto))]
[JsonSerializable(typeof(ContentSpace.SerialKeyActivationDtoWithTenantId))]

[JsonSerializable(typeof(List<LiveSessions.TenantDto>))]


[JsonSerializable(typeof(List<ContentSpace.UserExamAttemptSingleTenant>))]

[JsonSerializable(typeof(List<Playlists.ActivationTenantDto>))]

[JsonSerializable(typeof(ExamSpace.UserExamAttemptDto))]
[JsonSerializable(typeof(List<ExamSpace.UserExamAttemptDto>))]
[JsonSerializable(typeof(PagedResult<ExamSpace.UserExamAttemptDto>))]

//LiveSession 
[JsonSerializable(typeof(ContentSpace.LiveSessionDto))]
[JsonSerializable(typeof(List<ContentSpace.LiveSessionDto>))]
[JsonSerializable(typeof(PagedResult<ContentSpace.LiveSessionDto>))]

[JsonSerializable(typeof(LiveSessions.StatusLiveSession))]
[JsonSerializable(typeof(List<LiveSessions.StatusLiveSession>))]
[JsonSerializable(typeof(PagedResult<LiveSessions.StatusLiveSession>))]

//SendNotifactionInfo 
[JsonSerializable(typeof(ContentSpace.SendNotifactionInfo))]
[JsonSerializable(typeof(List<ContentSpace.SendNotifactionInfo>))]
[JsonSerializable(typeof(PagedResult<ContentSpace.SendNotifactionInfo>))]

//PushNotification
[JsonSerializable(typeof(ContentSpace.PushNotificationsDto))]
[JsonSerializable(typeof(List<ContentSpace.PushNotificationsDto>))]

[JsonSerializable(typeof(PagedResult<ContentSpace.PushNotificationsDto>))]

//Realtime Activation
[JsonSerializable(typeof(SerialKeyActivation.Activation))]
[JsonSerializable(typeof(PagedResult<SerialKeyActivation.Activation>))]

// Analytics
[JsonSerializable(typeof(Analytics.AnalyticsList))]
[JsonSerializable(typeof(PagedResult<Analytics.AnalyticsLog>))]

// Content
[JsonSerializable(typeof(Content.VodRequestDto))]
[JsonSerializable(typeof(Content.VodResponseDto))]

//Exam Participant 
[JsonSerializable(typeof(ExamSpace.UserExamAttemptCountDto))]

//User Report

[JsonSerializable(typeof(ContentSpace.UserReportDto))]
[JsonSerializable(typeof(PagedResult<SerialKeyActivation.ActivationDetail>))]

// Analytics
[JsonSerializable(typeof(List<Analytics.AnalyticsLog>))]

// Contentspace Quiz Section
[JsonSerializable(typeof(Content.QuizRetrieveDto))]
[JsonSerializable(typeof(Content.LikeDislikeRequestDto))]
[JsonSerializable(typeof(Content.CommentListRequestDto))]
[JsonSerializable(typeof(Content.LikeDislikeResponseDto))]
[JsonSerializable(typeof(PagedResult<Content.CommentListEntity>))]

//Mongo Livesession Repository Redundant Removal
[JsonSerializable(typeof(LiveSessions.LiveSessionInfoDto))]
[JsonSerializable(typeof(LiveSessions.EmptyClass))]
[JsonSerializable(typeof(LiveSessions.EntityDto))]
[JsonSerializable(typeof(PagedResult<LiveSessions.LiveSessionInfo>))]
[JsonSerializable(typeof(PagedResult<LiveSessions.LiveSessionInfoDto>))]

// Live Session Parameter Event Analytics

[JsonSerializable(typeof(LiveSessions.LiveSessionParameterDto))]
[JsonSerializable(typeof(LiveSessions.LiveSessionParameter))]


[JsonSerializable(typeof(System.Text.Json.Nodes.JsonNode))]
[JsonSerializable(typeof(Dictionary<string, object?>))]

[JsonSerializable(typeof(ContentSpace.SessionLocker))]
[JsonSerializable(typeof(LiveSessions.LivesessionAttendnceResponse))]
[JsonSerializable(typeof(LiveSessions.LivesessionAttendanceRequest))]

[JsonSerializable(typeof(Content.LikeDislikeListRequestDto))]

[JsonSerializable(typeof(Content.CommentCreateRequestDto))]
[JsonSerializable(typeof(Content.CommentCreateResponseDto))]

[JsonSerializable(typeof(LiveSessions.UpdateLiveSessionAttendanceRequest))]

//Theory Exams

[JsonSerializable(typeof(PagedResult<ExamSpace.TheoryExamAttemptDto>))]

[JsonSerializable(typeof(Dictionary<string, object>))]

[JsonSerializable(typeof(Exams.ChangeStatusRequest))]

[JsonSerializable(typeof(PagedResult<ContentSpace.UserWiseDailyPlaylistUsageDto>))]

[JsonSerializable(typeof(List<ContentSpace.LiveSessionStatus>))]

[JsonSerializable(typeof(WithinDevice))]

[JsonSerializable(typeof(PagedResult<LiveSessions.TeacherLiveSessionInfo>))]

//Examspace Report

[JsonSerializable(typeof(List<ExamSpace.TheoryExamAttemptDto>))]

[JsonSerializable(typeof(Exams.TemplateExamResponse))]

[JsonSerializable(typeof(PagedResult<Exams.PublisherWiseExamAttempt>))]
public partial class AppJsonContext : JsonSerializerContext
{
}
