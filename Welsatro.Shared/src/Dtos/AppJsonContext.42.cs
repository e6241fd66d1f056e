/*
 * Declares a System.Text.Json source-generated serializer context, so serialization metadata for
 * the listed types is built at compile time rather than found by reflection at run time. Each
 * JsonSerializable attribute names one root type, and the source generator fills in the other half
 * of this partial class with a JsonTypeInfo property for each root and for the types reachable
 * through its properties. Callers pass that type info, or the context itself, to JsonSerializer,
 * and a type the generator never reached has no metadata here. JsonSourceGenerationOptions applies
 * camelCase naming to every type the context serializes, so a property TenantId is read and
 * written as "tenantId". The #region blocks only group the attributes in the source and change
 * nothing in the generated code.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welsatro.Shared.Dtos.Playlists;

namespace Welsatro.Shared.Dtos
{
    #region Main
    // Each closed generic type is its own root, so List<ProductDto>, PagedResult<ProductDto> and
    // ProductDto each get a separate attribute and a separate generated property. The generator
    // names these properties from the type, for example ListProductDto, PagedResultProductDto,
    // DictionaryStringJsonElement and StringArray. A new DTO, or a new List or PagedResult wrapper
    // around one, needs its own attribute here before it can be serialized through this context.
    // Roots typed as object, JsonElement or JsonNode, such as the dictionaries and the JsonNode
    // entry, hold values whose shape is only known at run time.
    [JsonSerializable(typeof(Dictionary<string, JsonElement>))]
    [JsonSerializable(typeof(Dictionary<string, string>))]
    [JsonSerializable(typeof(string[]))]
    #endregion Main

    #region Dtos.Statistics

    [JsonSerializable(typeof(Dtos.Statistics.GitHubStats))]
    [JsonSerializable(typeof(Dtos.Statistics.NugetStatsDto))]
    #endregion Dtos.Statistics

    #region Exceptions
    [JsonSerializable(typeof(Exceptions.AppProblemDetails))]
    #endregion Exceptions

    #region Notification
    [JsonSerializable(typeof(Dtos.PushNotification.PushNotificationSubscriptionDto))]
    #endregion Notification

    #region Dashboard 

    [JsonSerializable(typeof(List<Dtos.Dashboard.ProductsCountPerCategoryResponseDto>))]
    [JsonSerializable(typeof(Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto))]
    [JsonSerializable(typeof(List<Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>))]
    #endregion Dashboard

    #region ContentSpace

    #region Product
    [JsonSerializable(typeof(Dtos.Products.ProductDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.Products.ProductDto>))]
    [JsonSerializable(typeof(List<Dtos.Products.ProductDto>))]
    #endregion Product

    #region Category
    [JsonSerializable(typeof(Dtos.Categories.CategoryDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.Categories.CategoryDto>))]
    [JsonSerializable(typeof(List<Dtos.Categories.CategoryDto>))]
    #endregion Category

    #region Playlist
    [JsonSerializable(typeof(Dtos.ContentSpace.PlaylistDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.ContentSpace.PlaylistDto>))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.PlaylistDto>))]
    #endregion Playlist

    #region ActivationKey
    [JsonSerializable(typeof(Dtos.ContentSpace.ActivationAddonDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.ContentSpace.ActivationAddonDto>))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.ActivationAddonDto>))]
    #endregion ActivationKey

    #endregion ContentSpace

    #region ExamSpace

    #region Exam

    [JsonSerializable(typeof(Dtos.Exams.ExamDto))]
    [JsonSerializable(typeof(List<Dtos.Exams.ExamDto>))]

    [JsonSerializable(typeof(Dtos.Exams.ExamSectionDto))]
    [JsonSerializable(typeof(List<Dtos.Exams.ExamSectionDto>))]

    #endregion Exam
    #region LiveSession

    [JsonSerializable(typeof(Dtos.LiveSessions.LiveSessionRequest))]
    [JsonSerializable(typeof(Dtos.LiveSessions.LiveSessionStatusResponse))]
    #endregion LiveSession

    #region Question
    [JsonSerializable(typeof(Dtos.Exams.QuestionCommonDataDto))]
    [JsonSerializable(typeof(List<Dtos.Exams.QuestionCommonDataDto>))]

    [JsonSerializable(typeof(Dtos.Exams.QuestionDto))]
    [JsonSerializable(typeof(List<Dtos.Exams.QuestionDto>))]

    [JsonSerializable(typeof(Dtos.Exams.QuestionOptionDto))]
    [JsonSerializable(typeof(List<Dtos.Exams.QuestionOptionDto>))]
    #endregion Question

    #region ExamAttempt
    [JsonSerializable(typeof(Dtos.Exams.AttemptRequestDto))]
    [JsonSerializable(typeof(Dtos.Exams.UpdateAttemptDto))]
    [JsonSerializable(typeof(Dtos.Exams.EndAttemptDto))]

    [JsonSerializable(typeof(Dtos.Exams.UpdateAttemptStatusDto))]
    [JsonSerializable(typeof(Dtos.Exams.EndAttemptStatusDto))]
    #endregion ExamAttempt

    #region SerialKeyActivation
    [JsonSerializable(typeof(Dtos.ContentSpace.SerialKeyActivationDto))]
    [JsonSerializable(typeof(Dtos.ContentSpace.ActivationLogDto))]
    [JsonSerializable(typeof(Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId))]
    [JsonSerializable(typeof(List<Dtos.LiveSessions.TenantDto>))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.UserExamAttemptSingleTenant>))]
    [JsonSerializable(typeof(List<Dtos.Playlists.ActivationTenantDto>))]
    #endregion SerialKeyActivation

    #region ExamSpace
    [JsonSerializable(typeof(Dtos.ExamSpace.UserExamAttemptDto))]
    [JsonSerializable(typeof(List<Dtos.ExamSpace.UserExamAttemptDto>))]
    [JsonSerializable(typeof(PagedResult<Dtos.ExamSpace.UserExamAttemptDto>))]
    #endregion ExamSpace
    #endregion ExamSpace

    #region Live Session

    [JsonSerializable(typeof(Dtos.ContentSpace.LiveSessionDto))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.LiveSessionDto>))]
    [JsonSerializable(typeof(PagedResult<Dtos.ContentSpace.LiveSessionDto>))]

    [JsonSerializable(typeof(Dtos.LiveSessions.StatusLiveSession))]
    [JsonSerializable(typeof(List<Dtos.LiveSessions.StatusLiveSession>))]
    [JsonSerializable(typeof(PagedResult<Dtos.LiveSessions.StatusLiveSession>))]

    #endregion Live Session

    #region Notification

    [JsonSerializable(typeof(Dtos.ContentSpace.SendNotifactionInfo))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(PagedResult<Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(Dtos.ContentSpace.PushNotificationsDto))]
    [JsonSerializable(typeof(List<Dtos.ContentSpace.PushNotificationsDto>))]
    [JsonSerializable(typeof(PagedResult<Dtos.ContentSpace.PushNotificationsDto>))]
    #endregion Notification

    #region Activations

    [JsonSerializable(typeof(Dtos.SerialKeyActivation.Activation))]
    [JsonSerializable(typeof(PagedResult<Dtos.SerialKeyActivation.Activation>))]
    #endregion Activations

    #region Analytics
        [JsonSerializable(typeof(Dtos.Analytics.AnalyticsList))]
        [JsonSerializable(typeof(PagedResult<Dtos.Analytics.AnalyticsLog>))]
    #endregion Analytics

    #region VOD
    [JsonSerializable(typeof(Dtos.Content.VodRequestDto))]
    [JsonSerializable(typeof(Dtos.Content.VodResponseDto))]
    [JsonSerializable(typeof(Dtos.ExamSpace.UserExamAttemptCountDto))]
    [JsonSerializable(typeof(Dtos.ContentSpace.UserReportDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.SerialKeyActivation.ActivationDetail>))]
    [JsonSerializable(typeof(List<Dtos.Analytics.AnalyticsLog>))]
    [JsonSerializable(typeof(Dtos.Content.QuizRetrieveDto))]
    [JsonSerializable(typeof(Dtos.Content.LikeDislikeRequestDto))]
    [JsonSerializable(typeof(Dtos.Content.CommentListRequestDto))]
    [JsonSerializable(typeof(Dtos.Content.LikeDislikeResponseDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.Content.CommentListEntity>))]
    [JsonSerializable(typeof(Dtos.LiveSessions.LiveSessionInfoDto))]
    [JsonSerializable(typeof(Dtos.LiveSessions.EmptyClass))]
    [JsonSerializable(typeof(Dtos.LiveSessions.EntityDto))]
    [JsonSerializable(typeof(PagedResult<Dtos.LiveSessions.LiveSessionInfo>))]

    [JsonSerializable(typeof(PagedResult<Dtos.LiveSessions.LiveSessionInfoDto>))]
    [JsonSerializable(typeof(Dtos.LiveSessions.LiveSessionParameterDto))]
    [JsonSerializable(typeof(Dtos.LiveSessions.LiveSessionParameter))]
    [JsonSerializable(typeof(JsonNode))]
    [JsonSerializable(typeof(Dictionary<string, object>))]
    [JsonSerializable(typeof(Dtos.ContentSpace.SessionLocker))]

    [JsonSerializable(typeof(Dtos.LiveSessions.LivesessionAttendnceResponse))]
    [JsonSerializable(typeof(Dtos.LiveSessions.LivesessionAttendanceRequest))]
    [JsonSerializable(typeof(Dtos.Content.LikeDislikeListRequestDto))]
    [JsonSerializable(typeof(Dtos.Content.CommentCreateRequestDto))]
    [JsonSerializable(typeof(Dtos.Content.CommentCreateResponseDto))]
    [JsonSerializable(typeof(Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest))]
    #endregion VOD

    #region TheoryExamDetails
    [JsonSerializable(typeof(PagedResult<Dtos.ExamSpace.TheoryExamAttemptDto>))]
    #endregion TheoryExamDetails

    #region Config Management API

    [JsonSerializable(typeof(Dictionary<string, object>))]
    [JsonSerializable(typeof(Exams.ChangeStatusRequest))]

    #endregion Config Management API

    #region DailyPlaylistUsage
        [JsonSerializable(typeof(PagedResult<ContentSpace.UserWiseDailyPlaylistUsageDto>))]
    #endregion DailyPlaylistUsage

    #region Live Session

    [JsonSerializable(typeof(List<ContentSpace.LiveSessionStatus>))]
    #endregion Live Session

    #region WithinDevice

    [JsonSerializable(typeof(WithinDevice))]
    #endregion WithinDevice

    #region Teacher

    [JsonSerializable(typeof(PagedResult<LiveSessions.TeacherLiveSessionInfo>))]
    #endregion Teacher

    #region Reports
    [JsonSerializable(typeof(List<Dtos.ExamSpace.TheoryExamAttemptDto>))]
    #endregion Reports

    #region TemplateExam
    [JsonSerializable(typeof(Exams.TemplateExamResponse))]
    #endregion TemplateExam
		#region OverallLeaderboard
		[JsonSerializable(typeof(PagedResult<Exams.PublisherWiseExamAttempt>))]
		#endregion OverallLeaderboard
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    public partial class AppJsonContext : JsonSerializerContext
    {
    }
}
