/*
 * Writes AttemptDataDto objects as JSON by putting each property straight onto a Utf8JsonWriter,
 * and builds and caches the contract metadata for AttemptRequestDto. Serialization emits a fixed
 * set of properties in a fixed order, and nullable values go through the matching nullable
 * metadata. For AttemptRequestDto, the first read of the public property asks Options for the type
 * info and keeps the result. Create_AttemptRequestDto builds that info, preferring a runtime
 * custom converter when one resolves, and then records this context as the info's resolver.
 */
#nullable enable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IL2026, IL2111, CA1507 // Workaround for https://github.com/dotnet/linker/issues/2715
#pragma warning disable IL3050 // The native code for this instantiation might not be available at runtime.

namespace Welsatro.Shared.Dtos
{

    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        #region AttemptDataDto
        /// <summary>
        /// Writes one AttemptDataDto as a single JSON object whose property names come from the
        /// PropName_ fields, with no per-property omission, so readers always see every key.
        /// </summary>
        private void AttemptDataDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.Exams.AttemptDataDto? value)
        {
            // A null DTO becomes the JSON literal null instead of an object, and nothing else is
            // written for it.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Properties are written in this exact order every time; anything that reads them
            // positionally depends on it.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_attemptDataId, value.AttemptDataId);
            writer.WriteString(PropName_examAttemptId, value.AttemptId);
            writer.WritePropertyName(PropName_examId);
            // Nullable structs are passed through their nullable metadata, so a missing value is
            // written as null under its key rather than being dropped.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ExamId, NullableGuid);
            writer.WritePropertyName(PropName_sectionID);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ExamSectionId, NullableInt32);
            writer.WriteNumber(PropName_examQuestionID, value.QuestionId);
            writer.WritePropertyName(PropName_groupId);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.GroupQuestionId, NullableInt32);
            writer.WritePropertyName(PropName_optionSelected);
            // String array properties are delegated to StringArraySerializeHandler, the same way
            // at each of the three array properties.
            StringArraySerializeHandler(writer, value.SelectedOptions);
            writer.WritePropertyName(PropName_questionAttemptStatus);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.AttemptedStatus, NullableInt32);
            // The string-overload WriteString writes a JSON null when the string value is null, so
            // the key stays present.
            writer.WriteString(PropName_attemptNotes, value.AttemptNotes);
            writer.WritePropertyName(PropName_sectionAttemptedStart);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.SectionAttemptedStart, NullableDateTimeOffset);
            writer.WritePropertyName(PropName_sectionAttemptedEnd);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.SectionAttemptedEnd, NullableDateTimeOffset);
            writer.WritePropertyName(PropName_sectionAttemptedDurationInSeconds);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.SectionAttemptedDurationInSeconds, NullableInt64);
            writer.WritePropertyName(PropName_questionAttemptedStart);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.QuestionAttemptedStart, NullableDateTimeOffset);
            writer.WritePropertyName(PropName_questionAttemptedEnd);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.QuestionAttemptedEnd, NullableDateTimeOffset);
            writer.WritePropertyName(PropName_questionAttemptedDurationInSeconds);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.QuestionAttemptedDurationInSeconds, NullableInt64);
            writer.WritePropertyName(PropName_marksObtained);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.MarksObtained, NullableSingle);
            writer.WritePropertyName(PropName_userId);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.UserId, NullableInt32);
            writer.WritePropertyName(PropName_rightAnswer);
            StringArraySerializeHandler(writer, value.RightAnswer);
            writer.WriteString(PropName_groupName, value.GroupName);
            writer.WriteString(PropName_examName, value.ExamName);
            writer.WriteString(PropName_sectionName, value.SectionName);
            writer.WriteString(PropName_userName, value.UserName);
            writer.WriteString(PropName_userDisplayName, value.UserDisplayName);
            writer.WriteString(PropName_questionIndex, value.QuestionIndex);
            writer.WritePropertyName(PropName_selectedOptionIndex);
            StringArraySerializeHandler(writer, value.SelectedOptionIndex);
            writer.WriteString(PropName_data, value.Data);
            writer.WriteString(PropName_teacherNote, value.TeacherNote);
            // TotalMarks and AttemptDataId are written with WriteNumber, so they are never emitted
            // as null.
            writer.WriteNumber(PropName_totalMarks, value.TotalMarks);
            writer.WriteString(PropName_difficultyLevel, value.DifficultyLevel);
            writer.WriteString(PropName_bloomIndex, value.BloomIndex);
            writer.WritePropertyName(PropName_contentCategoryId);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.ContentCategoryId, NullableInt32);
            writer.WriteBoolean(PropName_isEnabled, value.IsEnabled);
            // Closes the object opened by WriteStartObject; every path that does not return early
            // must reach this call.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto> AttemptRequestDto
        {
            // The ??= caches the first result in _AttemptRequestDto, so Options.GetTypeInfo runs
            // only while the field is still null.
            get => _AttemptRequestDto ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto> Create_AttemptRequestDto(JsonSerializerOptions options)
        {
            // When a runtime custom converter supplies the type info, that info is used as-is and
            // the object-info branch below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto>
                {
                    // With no parameterized constructor creator, reading JSON creates the object
                    // through this parameterless constructor and then sets its properties.
                    ObjectCreator = static () => new global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AttemptRequestDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = AttemptRequestDtoSerializeHandler
                };

                // Combines the object info with the options to produce the typed JsonTypeInfo used
                // for both writing and reading.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling means the type sets no rule of its own, so the
                // options-level number handling applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Runs on both the converter path and the object-info path, so either kind of info
            // reports this context as its origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        #endregion
    }
}
