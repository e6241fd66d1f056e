/*
 * Supplies System.Text.Json with the metadata it needs to read and write the shared request and
 * response types. The attribute list names each root type the context covers, and camelCase naming
 * applies to all of them. The code below serves two of those types. AttemptRequestDto has a
 * hand-written serialize handler that writes its properties straight to a Utf8JsonWriter.
 * ChangeStatusRequest has a cached JsonTypeInfo property that asks the options for the type's
 * metadata, and a factory that builds that metadata, points it at the serialize handler and stamps
 * it with this context as its source.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Runtime.CompilerServices;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Exceptions;
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos
{
    // Every listed type, plus the types reachable through its properties, gets its metadata from
    // this context. A type missing from the list has no entry here. The camelCase policy turns a
    // property such as AttemptIndex into "attemptIndex" on the wire. Changing the policy changes
    // the JSON shape for every listed type at once.
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(Dictionary<string, JsonElement>))]
    [JsonSerializable(typeof(Dictionary<string, string>))]
    [JsonSerializable(typeof(string[]))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.GitHubStats))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.NugetStatsDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Exceptions.AppProblemDetails))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Products.ProductDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Categories.CategoryDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto>))]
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
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Analytics.AnalyticsList))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodResponseDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.QuizRetrieveDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentListRequestDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeResponseDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.Content.CommentListEntity>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EmptyClass))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EntityDto))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo>))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto>))]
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
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<string, object>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.UserWiseDailyPlaylistUsageDto>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionStatus>))]
    [JsonSerializable(typeof(global::WithinDevice))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo>))]
    [JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse))]
    [JsonSerializable(typeof(global::PagedResult<global::Welsatro.Shared.Dtos.Exams.PublisherWiseExamAttempt>))]

    public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        // Writes one AttemptRequestDto in a fixed property order. There are no conditions, so each
        // property is always emitted, and nulls are written as JSON null rather than left out.
        // Plain numeric and string values go through WriteNumber or WriteString. Nullable values
        // go through JsonSerializer.Serialize with the matching nullable type info, which writes
        // either the value or null. Reordering these calls reorders the output but does not change
        // its meaning.
        private void AttemptRequestDtoSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto? value)
        {
            // A null DTO becomes the single token null. The method returns before
            // WriteStartObject, so no braces are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // AttemptIndex, UserId, ETheoryExamStatus and EExamKind go through WriteNumber, so
            // each is written as a bare JSON number, not a quoted string.
            writer.WriteNumber(PropName_attemptIndex, value.AttemptIndex);
            // WriteString has overloads for strings, Guids and dates, so the property's own type
            // decides the text format. A null string is written as JSON null.
            writer.WriteString(PropName_examId, value.ExamId);
            writer.WriteString(PropName_attemptDate, value.AttemptDate);
            writer.WriteNumber(PropName_userId, value.UserId);
            writer.WriteNumber(PropName_eTheoryExamStatus, value.ETheoryExamStatus);
            // The property name and the Serialize call after it must stay paired. A name with no
            // value after it leaves the writer in an invalid state for the next WritePropertyName.
            writer.WritePropertyName(PropName_tenantId);
            // NullableGuid writes a Guid as a quoted string, or writes null when TenantId has no
            // value.
            JsonSerializer.Serialize(writer, value.TenantId, NullableGuid);
            writer.WriteString(PropName_id, value.Id);
            writer.WritePropertyName(PropName_activationId);
            // NullableInt32 writes the number itself, for example 5, or null when ActivationId has
            // no value.
            JsonSerializer.Serialize(writer, value.ActivationId, NullableInt32);
            writer.WriteString(PropName_serialkey, value.Serialkey);
            writer.WriteNumber(PropName_eExamKind, value.EExamKind);
            writer.WritePropertyName(PropName_attemptCount);
            // AttemptCount follows the same nullable-int path, so a missing count is sent as null,
            // not 0.
            JsonSerializer.Serialize(writer, value.AttemptCount, NullableInt32);
            writer.WritePropertyName(PropName_playlistId);
            // PlaylistId uses the nullable Guid path, the same as TenantId.
            JsonSerializer.Serialize(writer, value.PlaylistId, NullableGuid);
            writer.WritePropertyName(PropName_playlistMediaId);
            JsonSerializer.Serialize(writer, value.PlaylistMediaId, NullableInt32);
            writer.WriteString(PropName_examName, value.ExamName);
            writer.WritePropertyName(PropName_maxMarks);
            // MaxMarks is a nullable float. For example, 7.5 is written as 7.5, and a missing
            // value is written as null.
            JsonSerializer.Serialize(writer, value.MaxMarks, NullableSingle);
            writer.WritePropertyName(PropName_examDurationInSeconds);
            // ExamDurationInSeconds is written as a whole number of seconds, or as null.
            JsonSerializer.Serialize(writer, value.ExamDurationInSeconds, NullableInt32);
            writer.WritePropertyName(PropName_eExamTypes);
            // EExamTypes goes through the nullable Int16 info, so it is written as a number within
            // the short range, or as null.
            JsonSerializer.Serialize(writer, value.EExamTypes, NullableInt16);
            writer.WritePropertyName(PropName_examTemplateId);
            // ExamTemplateId is the last property written before the object closes.
            JsonSerializer.Serialize(writer, value.ExamTemplateId, NullableInt32);
            // Closes the object opened by WriteStartObject. Without this call, the writer would
            // reject any later sibling value.
            writer.WriteEndObject();
        }
        // The first access asks the options for the ChangeStatusRequest metadata, casts it to the
        // generic form and stores it in the backing field. Later accesses return the stored
        // instance without going back to the options.
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest> ChangeStatusRequest => _ChangeStatusRequest ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest));

        // Builds the metadata for ChangeStatusRequest. When the options carry a custom converter
        // for the type, the info built around that converter is used as it is. Otherwise, object
        // metadata is assembled from a creator, lazily loaded property metadata and a serialize
        // handler. Both paths end by recording this context as the resolver that produced the
        // info.
        private JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest> Create_ChangeStatusRequest(JsonSerializerOptions options)
        {
            // The check runs first, so a converter registered in the options at runtime takes
            // priority over the object metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest> jsonTypeInfo))
            {
                // Only the parameterless-constructor path is filled in. Deserialization creates an
                // empty object and then sets its properties one by one.
                JsonObjectInfoValues<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest> objectInfo = new JsonObjectInfoValues<global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest>
                {
                    // The parameterized creator is null, so deserialization always goes through
                    // this parameterless constructor.
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ChangeStatusRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = ChangeStatusRequestSerializeHandler
                };

                // Turns the collected values into a JsonTypeInfo bound to these options.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null setting means this type sets no number handling of its own, so the
                // behaviour from the options applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // This runs on both the converter path and the object path, so whichever info is
            // returned is tagged with this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
