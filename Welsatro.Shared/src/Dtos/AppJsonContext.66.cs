/*
 * Supplies System.Text.Json metadata and direct writers for TeacherLiveSessionInfo, arrays of it,
 * TenantDto and UpdateLiveSessionAttendanceRequest inside the AppJsonContext resolver. Each public
 * JsonTypeInfo property resolves its type once through Options.GetTypeInfo and caches the result
 * in a backing field. Each Create_ method builds the metadata when no runtime custom converter
 * claims the type, attaching a property initializer for reading and a serialize handler for
 * writing. The handlers write straight to a Utf8JsonWriter using the PropName_ name fields, and
 * the array handler hands each element to the single-object handler.
 */
#pragma warning disable CS8618 // Non-nullable field must contain a non-null value when exiting constructor.
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS8765 // Nullability of type of parameter doesn't match overridden member (possibly because of nullability attributes).
namespace Welsatro.Shared.Dtos
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes a TeacherLiveSessionInfo as one JSON object with eleven members in a fixed order,
        /// bypassing per-property metadata. Plain values go through the writer's typed Write
        /// methods. Values with a Nullable type info are serialized through JsonSerializer, so an
        /// absent value comes out as JSON null rather than a default.
        /// </summary>
        private void TeacherLiveSessionInfoSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo value)
        {
            // A null instance becomes the JSON literal null instead of an empty object. This also
            // covers null elements passed in by the array handler.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // The cast writes the enum as its underlying integer. A member whose value is 2 is
            // written as 2, never as its name, because this writer does not consult any enum
            // converter in the options.
            writer.WriteNumber(PropName_eStatus, (int)value.EStatus);
            // The name must be written before the value, because JsonSerializer.Serialize emits
            // only a value at the writer's current position.
            writer.WritePropertyName(PropName_logStatus);
            JsonSerializer.Serialize(writer, value.LogStatus, NullableETLiveStatus);
            writer.WritePropertyName(PropName_playlistId);
            JsonSerializer.Serialize(writer, value.PlaylistId, NullableGuid);
            writer.WriteString(PropName_liveSessionId, value.LiveSessionId);
            writer.WriteString(PropName_playlistName, value.PlaylistName);
            writer.WriteString(PropName_liveSessionName, value.LiveSessionName);
            writer.WriteNumber(PropName_localUserId, value.LocalUserId);
            writer.WriteNumber(PropName_localId, value.LocalId);
            writer.WriteString(PropName_thumbnail, value.Thumbnail);
            // Both dates go through the NullableDateTime info, so a missing date is written as
            // null and a present one in the library's standard date format.
            writer.WritePropertyName(PropName_releaseDate);
            JsonSerializer.Serialize(writer, value.ReleaseDate, NullableDateTime);
            writer.WritePropertyName(PropName_expiryDate);
            JsonSerializer.Serialize(writer, value.ExpiryDate, NullableDateTime);
            writer.WriteEndObject();
        }
        /// <summary>
        /// The associated <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}" />.
        /// </summary>
        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]> TeacherLiveSessionInfoArray
        {
            // The ??= assignment stores the first lookup in the backing field, so later reads skip
            // the options lookup.
            get => _TeacherLiveSessionInfoArray ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]> Create_TeacherLiveSessionInfoArray(JsonSerializerOptions options)
        {
            // If the options supply a custom converter for the array type, that converter-backed
            // info is returned and none of the fast-path setup below runs.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]> jsonTypeInfo))
            {
                // Only a serialize handler is given for the collection; no creator delegate is set
                // for the array type.
                JsonCollectionInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[]> objectInfo = new()
                {
                    ObjectCreator = null,
                    SerializeHandler = TeacherLiveSessionInfoArraySerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo(options, objectInfo);
                // A null NumberHandling leaves number handling to the JsonSerializerOptions
                // setting.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, so every info returned here records this context as its
            // source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        #region Property TeacherLiveSessionInfoArray array serialize methods
        /// <summary>
        /// A null array writes null, and an empty array writes []. Elements are written in index
        /// order, each through the object handler, so an array of one item followed by null becomes
        /// [{...},null].
        /// </summary>
        private void TeacherLiveSessionInfoArraySerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo[] value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            for (int i = 0; i < value.Length; i++)
            {
                TeacherLiveSessionInfoSerializeHandler(writer, value[i]);
            }
            writer.WriteEndArray();
        }
        #endregion
        /// <summary>
        /// The associated <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}" />.
        /// </summary>
        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto> TenantDto
        {
            get => _TenantDto ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.TenantDto));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto> Create_TenantDto(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto> jsonTypeInfo))
            {
                // Reading builds the object with its parameterless constructor and then fills
                // properties through the setters from TenantDtoPropInit.
                JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto> objectInfo = new()
                {
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.LiveSessions.TenantDto(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TenantDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.TenantDto).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = TenantDtoSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        #region Type TenantDto serialize methods
        /// <summary>
        /// Describes the single Guid property TennatId. The getter and setter lambdas cast the
        /// boxed object back to TenantDto to read or assign it.
        /// </summary>
        private static JsonPropertyInfo[] TenantDtoPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];

            var info0 = new JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.TenantDto),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.TenantDto)obj).TennatId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.TenantDto)obj).TennatId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TennatId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.TenantDto).GetProperty("TennatId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Guid), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // The property info is built against the same options object that created the type
            // info, so both follow the same settings.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// Writes a one-member object. WriteString formats the Guid as 36 characters with hyphens,
        /// in the 8-4-4-4-12 pattern.
        /// </summary>
        private void TenantDtoSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.TenantDto value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_tennatId, value.TennatId);
            writer.WriteEndObject();
        }
        #endregion
        /// <summary>
        /// The associated <see cref="global::System.Text.Json.Serialization.Metadata.JsonTypeInfo{T}" />.
        /// </summary>
        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest> UpdateLiveSessionAttendanceRequest
        {
            get => _UpdateLiveSessionAttendanceRequest ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest> Create_UpdateLiveSessionAttendanceRequest(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest> jsonTypeInfo))
            {
                // This is the same object-metadata shape used for TenantDto: parameterless
                // construction, a lazily run property initializer and the direct serialize
                // handler.
                JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest> objectInfo = new()
                {
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => UpdateLiveSessionAttendanceRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = UpdateLiveSessionAttendanceRequestSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        #region Type UpdateLiveSessionAttendanceRequest serialize methods
        /// <summary>
        /// Describes the single Guid property LiveSessionAttendanceId, read and assigned through
        /// lambdas that cast the boxed object to UpdateLiveSessionAttendanceRequest.
        /// </summary>
        private static JsonPropertyInfo[] UpdateLiveSessionAttendanceRequestPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];

            var info0 = new JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest)obj).LiveSessionAttendanceId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest)obj).LiveSessionAttendanceId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LiveSessionAttendanceId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest).GetProperty("LiveSessionAttendanceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Guid), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            return properties;
        }

        /// <summary>
        /// A null request writes null. Otherwise the handler writes an object holding only the
        /// attendance id as a hyphenated Guid string under PropName_liveSessionAttendanceId.
        /// </summary>
        private void UpdateLiveSessionAttendanceRequestSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            writer.WriteString(PropName_liveSessionAttendanceId, value.LiveSessionAttendanceId);
            writer.WriteEndObject();
        }
        #endregion
    }
}
#pragma warning restore CS8765 // Nullability of type of parameter doesn't match overridden member (possibly because of nullability attributes).
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore CS8618 // Non-nullable field must contain a non-null value when exiting constructor.
