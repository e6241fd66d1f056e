#pragma warning disable

namespace Welsatro.Shared.Dtos
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Collections.Generic;
    using global::System.Collections.Immutable;
    using global::System.ComponentModel;
    using global::System.Linq;
    using global::System.Text.Encodings.Web;
    using global::System.Text.Json;
    using global::System.Text.Json.Nodes;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    /// <summary>
    /// JsonSerializerContext for AppJsonContext, using AOT-compatible source generation.
    /// </summary>
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, global::System.Text.Json.JsonElement>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, string>))]
    [JsonSerializable(typeof(string[]))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.GitHubStats))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.NugetStatsDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Exceptions.AppProblemDetails))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Products.ProductDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Categories.CategoryDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ExamDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ExamSectionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamSectionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionRequest))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.UpdateAttemptDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.EndAttemptDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.UpdateAttemptStatusDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.EndAttemptStatusDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Playlists.ActivationTenantDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Analytics.AnalyticsList))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodResponseDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.QuizRetrieveDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentListRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeResponseDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.Content.CommentListEntity>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EmptyClass))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EntityDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameterDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter))]
    [JsonSerializable(typeof(global::System.Text.Json.Nodes.JsonNode))]
    [JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, object>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendnceResponse))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeListRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentCreateRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentCreateResponseDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, object>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.UserWiseDailyPlaylistUsageDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionStatus>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.WithinDevice))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PagedResult<global::Welsatro.Shared.Dtos.Exams.PublisherWiseExamAttempt>))]
    [GeneratedCode("System.Text.Json.SourceGeneration", "9.0.14.26416")]
    public partial class AppJsonContext : JsonSerializerContext
    {
        private static JsonPropertyInfo[] LivesessionAttendanceRequestPropInit(JsonSerializerOptions options)
        {
            var info0 = new JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LiveSessionId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LiveSessionId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LiveSessionId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("LiveSessionId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Guid), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info1 = new JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LivesessionlogId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LivesessionlogId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LivesessionlogId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("LivesessionlogId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Guid), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info2 = new JsonPropertyInfoValues<global::System.Nullable<global::System.Guid>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).PlaylistId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).PlaylistId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PlaylistId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("PlaylistId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<global::System.Guid>), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info3 = new JsonPropertyInfoValues<global::System.Nullable<int>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).ActivationId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).ActivationId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ActivationId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("ActivationId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<int>), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info4 = new JsonPropertyInfoValues<global::System.Nullable<global::System.DateTime>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).UpdateTime,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).UpdateTime = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UpdateTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("UpdateTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<global::System.DateTime>), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info5 = new JsonPropertyInfoValues<global::System.Nullable<global::System.DateTime>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).EndTime,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).EndTime = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EndTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("EndTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<global::System.DateTime>), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info6 = new JsonPropertyInfoValues<global::System.Nullable<global::System.Guid>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).TenantId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).TenantId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TenantId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("TenantId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<global::System.Guid>), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info7 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LiveSessionName,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).LiveSessionName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LiveSessionName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("LiveSessionName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).PlaylistName,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).PlaylistName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PlaylistName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("PlaylistName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info9 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).TenantName,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).TenantName = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TenantName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("TenantName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            var info10 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).SerialKey,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest)obj).SerialKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SerialKey",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetProperty("SerialKey", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            return [
                JsonMetadataServices.CreatePropertyInfo(options, info0),
                JsonMetadataServices.CreatePropertyInfo(options, info1),
                JsonMetadataServices.CreatePropertyInfo(options, info2),
                JsonMetadataServices.CreatePropertyInfo(options, info3),
                JsonMetadataServices.CreatePropertyInfo(options, info4),
                JsonMetadataServices.CreatePropertyInfo(options, info5),
                JsonMetadataServices.CreatePropertyInfo(options, info6),
                JsonMetadataServices.CreatePropertyInfo(options, info7),
                JsonMetadataServices.CreatePropertyInfo(options, info8),
                JsonMetadataServices.CreatePropertyInfo(options, info9),
                JsonMetadataServices.CreatePropertyInfo(options, info10),
            ];
        }
    }
}
