#pragma warning disable

using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Exceptions;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.PushNotification;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using System.Text.Json.Nodes;

namespace Welsatro.Shared.Dtos
{
    /// <summary>
    /// This context is used to generate the JSON serialization code for the types in the Welsatro.Shared.Dtos namespace.
    /// </summary>
    [JsonSourceGenerationOptions(
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]

    #region Built-in Types
    [JsonSerializable(typeof(Dictionary<string, JsonElement>))]
    [JsonSerializable(typeof(Dictionary<string, string>))]
    [JsonSerializable(typeof(string[]))]
    #endregion Built-in Types

    #region Statistics
    [JsonSerializable(typeof(GitHubStats))]
    [JsonSerializable(typeof(NugetStatsDto))]
    #endregion Statistics

    #region Exceptions
    [JsonSerializable(typeof(AppProblemDetails))]
    #endregion Exceptions

    #region Web Push Notification
    [JsonSerializable(typeof(PushNotificationSubscriptionDto))]
    #endregion Web Push Notification

    #region Dashboard
    [JsonSerializable(typeof(List<ProductsCountPerCategoryResponseDto>))]
    [JsonSerializable(typeof(OverallAnalyticsStatsDataResponseDto))]
    [JsonSerializable(typeof(List<ProductPercentagePerCategoryResponseDto>))]
    #endregion Dashboard

    #region Products
    [JsonSerializable(typeof(ProductDto))]
    // Added PagedResult generic type for serialization - used for paginated product listings
    [JsonSerializable(typeof(PagedResult<ProductDto>))]
    [JsonSerializable(typeof(List<ProductDto>))]

    #endregion Products

    #region Category
    [JsonSerializable(typeof(CategoryDto))]
    // Added PagedResult generic type for serialization - used for paginated category listings
    [JsonSerializable(typeof(PagedResult<CategoryDto>))]
    [JsonSerializable(typeof(List<CategoryDto>))]
    #endregion Category

    #region Playlist
    [JsonSerializable(typeof(PlaylistDto))]
    // Added PagedResult generic type for serialization - used for paginated playlist listings
    [JsonSerializable(typeof(PagedResult<PlaylistDto>))]
    [JsonSerializable(typeof(List<PlaylistDto>))]
    #endregion Playlist

    #region ActivationAddon
    [JsonSerializable(typeof(ActivationAddonDto))]
    // Added PagedResult generic type for serialization - used for paginated activation addon listings
    [JsonSerializable(typeof(PagedResult<ActivationAddonDto>))]
    [JsonSerializable(typeof(List<ActivationAddonDto>))]
    #endregion ActivationAddon

    #region Exam
    [JsonSerializable(typeof(ExamDto))]
    [JsonSerializable(typeof(List<ExamDto>))]
    #endregion Exam

    #region Exam Section
    [JsonSerializable(typeof(ExamSectionDto))]
    [JsonSerializable(typeof(List<ExamSectionDto>))]
    #endregion Exam Section

    #region LiveSession
    [JsonSerializable(typeof(LiveSessionRequest))]
    [JsonSerializable(typeof(LiveSessionStatusResponse))]
    [JsonSerializable(typeof(QuestionCommonDataDto))]
    [JsonSerializable(typeof(List<QuestionCommonDataDto>))]
    #endregion Exam Section

    #region Question
    [JsonSerializable(typeof(QuestionDto))]
    [JsonSerializable(typeof(List<QuestionDto>))]
    #endregion Question

    #region Question Option
    [JsonSerializable(typeof(QuestionOptionDto))]
    [JsonSerializable(typeof(List<QuestionOptionDto>))]
    #endregion Question Option

    #region AttemptRequestDto
    [JsonSerializable(typeof(AttemptRequestDto))]
    #endregion AttemptRequestDto

    #region UpdateAttemptCommand
    [JsonSerializable(typeof(UpdateAttemptDto))]
    #endregion UpdateAttemptCommand

    #region EndAttemptCommand
    [JsonSerializable(typeof(EndAttemptDto))]
    #endregion EndAttemptCommand

    #region UpdateAttemptStautsDto
    [JsonSerializable(typeof(UpdateAttemptStatusDto))]
    #endregion UpdateAttemptStatsDTo

    #region UpdateEndStatusDto
    [JsonSerializable(typeof(EndAttemptStatusDto))]
    #endregion UpdateEndStatusDto

    #region ActivateSerialKeyCommand
    [JsonSerializable(typeof(SerialKeyActivationDto))]
    #endregion ActivateSerialKeyCommand

    #region For Analytics
    [JsonSerializable(typeof(ActivationLogDto))]
    #endregion For Analytics

    #region For TenantId
    [JsonSerializable(typeof(SerialKeyActivationDtoWithTenantId))]
    #endregion For TenantId

    #region For  Tenant field in LiveSession
    [JsonSerializable(typeof(List<TenantDto>))]
    #endregion For TenantId

    #region for user exam attempt count on plyalist
    [JsonSerializable(typeof(List<UserExamAttemptSingleTenant>))]
    #endregion for user exam attempt count on plyalist

    #region for user live session attempt count on playlist
    [JsonSerializable(typeof(List<ActivationTenantDto>))]
    #endregion for user live session attempt count on playlist

    #region for exam listing for user
    [JsonSerializable(typeof(UserExamAttemptDto))]
    [JsonSerializable(typeof(List<UserExamAttemptDto>))]
    [JsonSerializable(typeof(PagedResult<UserExamAttemptDto>))]
    #endregion for exam listing for user

    #region LiveSessionDto
    [JsonSerializable(typeof(LiveSessionDto))]
    [JsonSerializable(typeof(List<LiveSessionDto>))]
    [JsonSerializable(typeof(PagedResult<LiveSessionDto>))]
    #endregion LiveSessionDto

    #region StatusLiveSession
    [JsonSerializable(typeof(StatusLiveSession))]
    [JsonSerializable(typeof(List<StatusLiveSession>))]
    [JsonSerializable(typeof(PagedResult<StatusLiveSession>))]
    #endregion StatusLiveSession

    #region Notification
    [JsonSerializable(typeof(SendNotifactionInfo))]
    [JsonSerializable(typeof(List<SendNotifactionInfo>))]
    [JsonSerializable(typeof(PagedResult<SendNotifactionInfo>))]
    #endregion LiveSessionDto

    #region PushNotificationsDto
    [JsonSerializable(typeof(PushNotificationsDto))]
    [JsonSerializable(typeof(List<PushNotificationsDto>))]
    [JsonSerializable(typeof(PagedResult<PushNotificationsDto>))]
    #endregion PushNotificationsDto

    #region serialKeyActivation
    [JsonSerializable(typeof(Activation))]
    [JsonSerializable(typeof(PagedResult<Activation>))]
    #endregion serialKeyActivation

    #region Analytics for Playlist
    [JsonSerializable(typeof(AnalyticsList))]
    [JsonSerializable(typeof(PagedResult<AnalyticsLog>))]
    #endregion Analytics for Playlist

    #region Vod
    [JsonSerializable(typeof(VodRequestDto))]
    [JsonSerializable(typeof(VodResponseDto))]
    #endregion Vod

    #region User Exam Attempt Count
    [JsonSerializable(typeof(UserExamAttemptCountDto))]
    #endregion User Exam Attempt Count

    #region UserReportDto
    [JsonSerializable(typeof(UserReportDto))]
    #endregion UserReportDto

    #region for the serial key management
    [JsonSerializable(typeof(PagedResult<ActivationDetail>))]
    #endregion for the serial key management

    #region Log in Logs
    [JsonSerializable(typeof(List<AnalyticsLog>))]
    
    #endregion Log in Logs

    #region for getalllog for content

    [JsonSerializable(typeof(QuizRetrieveDto))]
    #endregion for getalllog for content

    #region for like dislike
    [JsonSerializable(typeof(LikeDislikeRequestDto))]
    [JsonSerializable(typeof(CommentListRequestDto))]
    [JsonSerializable(typeof(LikeDislikeResponseDto))]
    [JsonSerializable(typeof(PagedResult<CommentListEntity>))]
    #endregion for like dislike
    
    #region for live meeting attendance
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
    #endregion for live meeting attendance

    #region LiveSessionAttendanceRequest
    [JsonSerializable(typeof(LikeDislikeListRequestDto))]
    #endregion LiveSessionAttendanceRequest

    #region for comment create
    [JsonSerializable(typeof(CommentCreateRequestDto))]
    [JsonSerializable(typeof(CommentCreateResponseDto))]
    #endregion for comment create

    #region for live session update
    [JsonSerializable(typeof(UpdateLiveSessionAttendanceRequest))]
    #endregion for live session update
    [JsonSerializable(typeof(PagedResult<TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(Dictionary<string, object>))]
    [JsonSerializable(typeof(ChangeStatusRequest))]
    [JsonSerializable(typeof(PagedResult<UserWiseDailyPlaylistUsageDto>))]
    [JsonSerializable(typeof(List<LiveSessionStatus>))]
    [JsonSerializable(typeof(WithinDevice))]
    [JsonSerializable(typeof(PagedResult<TeacherLiveSessionInfo>))]
    [JsonSerializable(typeof(List<TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(TemplateExamResponse))]
    [JsonSerializable(typeof(PagedResult<PublisherWiseExamAttempt>))]
    public partial class AppJsonContext : JsonSerializerContext
    {
    }
}
