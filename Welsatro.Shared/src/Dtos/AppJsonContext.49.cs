/*
 * Turns question DTOs into JSON by writing each property in a fixed order, and supplies the cached
 * metadata that describes option DTOs. Nested DTOs and string arrays go to their own write
 * handlers, while nullable numbers, flags, GUIDs and the question type go through JsonSerializer
 * with this context's type info. Option metadata comes from a custom converter in the options when
 * one exists; otherwise it is built from a parameterless constructor, lazily built property
 * metadata and a direct write handler.
 */
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.EmailSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.Products;
using Welsatro.Shared.Dtos.PushNotification;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Sms;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Exceptions;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Welsatro.Shared.Dtos;

public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    private void QuestionDtoSerializeHandler(Utf8JsonWriter writer, QuestionDto? value)
    {
        // A null question becomes a JSON null, which keeps output valid when a parent has already
        // written this property's name.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        // Every property is written whether or not it holds a value, so absent values appear as
        // explicit nulls rather than being left out.
        writer.WriteStartObject();
        writer.WriteNumber(PropName_id, value.Id);
        writer.WriteNumber(PropName_questionId, value.QuestionId);
        writer.WriteString(PropName_examId, value.ExamId);
        writer.WritePropertyName(PropName_exam);
        // The nested exam goes to its own handler, which writes null itself when the exam is
        // missing.
        ExamDtoSerializeHandler(writer, value.Exam);
        writer.WritePropertyName(PropName_examSectionId);
        // Nullable values go through their type info, so null becomes a JSON null and a value
        // becomes a bare number; an ExamSectionId of 7 is written as "examSectionId":7.
        JsonSerializer.Serialize(writer, value.ExamSectionId, NullableInt32);
        writer.WritePropertyName(PropName_examSection);
        ExamSectionDtoSerializeHandler(writer, value.ExamSection);
        writer.WritePropertyName(PropName_questionCommonDataId);
        JsonSerializer.Serialize(writer, value.QuestionCommonDataId, NullableInt32);
        writer.WritePropertyName(PropName_questionCommonData);
        QuestionCommonDataDtoSerializeHandler(writer, value.QuestionCommonData);
        writer.WritePropertyName(PropName_groupQuestionId);
        JsonSerializer.Serialize(writer, value.GroupQuestionId, NullableInt32);
        writer.WritePropertyName(PropName_sortOrder);
        JsonSerializer.Serialize(writer, value.SortOrder, NullableSingle);
        writer.WritePropertyName(PropName_marks);
        JsonSerializer.Serialize(writer, value.Marks, NullableSingle);
        writer.WritePropertyName(PropName_hasNegativeMarking);
        JsonSerializer.Serialize(writer, value.HasNegativeMarking, NullableBoolean);
        writer.WritePropertyName(PropName_tenantId);
        JsonSerializer.Serialize(writer, value.TenantId, NullableGuid);
        writer.WriteString(PropName_questionText, value.QuestionText);
        writer.WritePropertyName(PropName_questionType);
        // How the question type is written, as a name or a number, depends on the
        // NullableQuestionTypes metadata.
        JsonSerializer.Serialize(writer, value.QuestionType, NullableQuestionTypes);
        writer.WriteString(PropName_difficultyLevel, value.DifficultyLevel);
        writer.WriteString(PropName_explaination, value.Explaination);
        writer.WritePropertyName(PropName_correctOptions);
        // The string array handler writes the CorrectOptions array.
        StringArraySerializeHandler(writer, value.CorrectOptions);
        writer.WritePropertyName(PropName_contentCategoryId);
        JsonSerializer.Serialize(writer, value.ContentCategoryId, NullableInt32);
        writer.WritePropertyName(PropName_contentTagId);
        JsonSerializer.Serialize(writer, value.ContentTagId, NullableInt32);
        writer.WriteString(PropName_bloomIndex, value.BloomIndex);
        writer.WriteString(PropName_index, value.Index);
        writer.WriteString(PropName_commonData, value.CommonData);
        writer.WritePropertyName(PropName_isTemplateExam);
        JsonSerializer.Serialize(writer, value.IsTemplateExam, NullableBoolean);
        writer.WriteString(PropName_questionNumber, value.QuestionNumber);
        writer.WriteEndObject();
    }

    public JsonTypeInfo<QuestionOptionDto> QuestionOptionDto
    {
        // The first read resolves the metadata through the options and caches it, and later reads
        // reuse the cached instance.
        get => _QuestionOptionDto ??= (JsonTypeInfo<QuestionOptionDto>)Options.GetTypeInfo(typeof(QuestionOptionDto));
    }

    private JsonTypeInfo<QuestionOptionDto> Create_QuestionOptionDto(JsonSerializerOptions options)
    {
        // A converter registered in the options for this type takes precedence, and object
        // metadata is then not built.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>(
            options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>? jsonTypeInfo))
        {
            var objectInfo = new JsonObjectInfoValues<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>
            {
                ObjectCreator = static () => new global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => QuestionOptionDtoPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto).GetConstructor(
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                    Type.EmptyTypes),
                SerializeHandler = QuestionOptionDtoSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>(options, objectInfo);
            // Default number handling means numbers are neither read from nor written as quoted
            // strings.
            jsonTypeInfo.NumberHandling = default;
        }

        // Both branches mark this context as the source of the returned metadata.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
