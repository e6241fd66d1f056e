#pragma warning disable CS0618
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.PushNotification;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Exceptions;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace Welsatro.Shared.Dtos
{

    // These options apply to every type registered below, so a property named TotalCount is
    // written and read as "totalCount" unless that property carries an explicit JsonPropertyName.
    // Dictionary keys keep their own spelling, because the naming policy renames properties and
    // not keys. The JsonNode, JsonElement and Dictionary<string, object> registrations cover
    // payloads of free shape. An object value is written by its runtime type, and that type needs
    // metadata in this context as well.
    [JsonSourceGenerationOptions(
        PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase
        )]



    #region Built-in Types

    // Collection types
    [JsonSerializable(typeof(Dictionary<string, JsonElement>))]
    [JsonSerializable(typeof(Dictionary<string, string>))]
    [JsonSerializable(typeof(string[]))]

    #endregion



    #region Dto Types

    // Statistics DTOs
    [JsonSerializable(typeof(GitHubStats))]
    [JsonSerializable(typeof(NugetStatsDto))]

    // Shared DTOs
    [JsonSerializable(typeof(AppProblemDetails))]

    // Push Notification DTOs
    [JsonSerializable(typeof(PushNotificationSubscriptionDto))]

    //Dashboard
    [JsonSerializable(typeof(List<ProductsCountPerCategoryResponseDto>))]
    [JsonSerializable(typeof(OverallAnalyticsStatsDataResponseDto))]
    [JsonSerializable(typeof(List<ProductPercentagePerCategoryResponseDto>))]

    // Product DTOs
    [JsonSerializable(typeof(ProductDto))]
    [JsonSerializable(typeof(PagedResult<ProductDto>))]
    [JsonSerializable(typeof(List<ProductDto>))]

    // Category DTOs
    [JsonSerializable(typeof(CategoryDto))]
    [JsonSerializable(typeof(PagedResult<CategoryDto>))]
    [JsonSerializable(typeof(List<CategoryDto>))]

    // Playlist DTOs
    [JsonSerializable(typeof(PlaylistDto))]
    [JsonSerializable(typeof(PagedResult<PlaylistDto>))]
    [JsonSerializable(typeof(List<PlaylistDto>))]

    // ActivationAddon DTOs
    [JsonSerializable(typeof(ActivationAddonDto))]
    [JsonSerializable(typeof(PagedResult<ActivationAddonDto>))]
    [JsonSerializable(typeof(List<ActivationAddonDto>))]

    // Exam DTOs
    [JsonSerializable(typeof(ExamDto))]
    [JsonSerializable(typeof(List<ExamDto>))]
    // ExamSection DTOs
    [JsonSerializable(typeof(ExamSectionDto))]
    [JsonSerializable(typeof(List<ExamSectionDto>))]

    // LiveSession DTOs
    [JsonSerializable(typeof(LiveSessionRequest))]
    [JsonSerializable(typeof(LiveSessionStatusResponse))]
    // QuestionCommonData DTOs
    [JsonSerializable(typeof(QuestionCommonDataDto))]
    [JsonSerializable(typeof(List<QuestionCommonDataDto>))]
    // Question DTOs
    [JsonSerializable(typeof(QuestionDto))]
    [JsonSerializable(typeof(List<QuestionDto>))]
    // QuestionOption DTOs
    [JsonSerializable(typeof(QuestionOptionDto))]
    [JsonSerializable(typeof(List<QuestionOptionDto>))]
    // Attempt DTOs
    [JsonSerializable(typeof(AttemptRequestDto))]
    [JsonSerializable(typeof(UpdateAttemptDto))]
    [JsonSerializable(typeof(EndAttemptDto))]
    [JsonSerializable(typeof(UpdateAttemptStatusDto))]
    [JsonSerializable(typeof(EndAttemptStatusDto))]

    // Content Space - Activation
    [JsonSerializable(typeof(SerialKeyActivationDto))]
    [JsonSerializable(typeof(ActivationLogDto))]
    [JsonSerializable(typeof(SerialKeyActivationDtoWithTenantId))]
    [JsonSerializable(typeof(List<TenantDto>))]
    [JsonSerializable(typeof(List<UserExamAttemptSingleTenant>))]
    [JsonSerializable(typeof(List<ActivationTenantDto>))]

    [JsonSerializable(typeof(UserExamAttemptDto))]
    [JsonSerializable(typeof(List<UserExamAttemptDto>))]
    [JsonSerializable(typeof(PagedResult<UserExamAttemptDto>))]

    //Content Space - Live Session
    // LiveSessionDto DTOs
    [JsonSerializable(typeof(LiveSessionDto))]
    [JsonSerializable(typeof(List<LiveSessionDto>))]
    [JsonSerializable(typeof(PagedResult<LiveSessionDto>))]

    // StatusLiveSession DTOs
    [JsonSerializable(typeof(StatusLiveSession))]
    [JsonSerializable(typeof(List<StatusLiveSession>))]
    [JsonSerializable(typeof(PagedResult<StatusLiveSession>))]

    //Notification
    // SendNotifactionInfo DTOs
    [JsonSerializable(typeof(SendNotifactionInfo))]
    [JsonSerializable(typeof(List<SendNotifactionInfo>))]
    [JsonSerializable(typeof(PagedResult<SendNotifactionInfo>))]

    // UserNotification DTOs
    [JsonSerializable(typeof(PushNotificationsDto))]
    [JsonSerializable(typeof(List<PushNotificationsDto>))]
    [JsonSerializable(typeof(PagedResult<PushNotificationsDto>))]

    //Activation
    [JsonSerializable(typeof(Activation))]
    [JsonSerializable(typeof(PagedResult<Activation>))]

    //Analytics
    [JsonSerializable(typeof(AnalyticsList))]
    [JsonSerializable(typeof(PagedResult<AnalyticsLog>))]
    [JsonSerializable(typeof(VodRequestDto))]
    [JsonSerializable(typeof(VodResponseDto))]
    [JsonSerializable(typeof(UserExamAttemptCountDto))]
    [JsonSerializable(typeof(UserReportDto))]

    [JsonSerializable(typeof(PagedResult<ActivationDetail>))]
    [JsonSerializable(typeof(List<AnalyticsLog>))]

    //Quiz
    [JsonSerializable(typeof(QuizRetrieveDto))]
    [JsonSerializable(typeof(LikeDislikeRequestDto))]
    [JsonSerializable(typeof(CommentListRequestDto))]
    [JsonSerializable(typeof(LikeDislikeResponseDto))]


    [JsonSerializable(typeof(PagedResult<CommentListEntity>))]

    //Live Session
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
    [JsonSerializable(typeof(LikeDislikeListRequestDto))]
    [JsonSerializable(typeof(CommentCreateRequestDto))]
    [JsonSerializable(typeof(CommentCreateResponseDto))]
    [JsonSerializable(typeof(UpdateLiveSessionAttendanceRequest))]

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

    #endregion

    public partial class AppJsonContext : JsonSerializerContext
    {
    }


}
