/*
 * Serializes live-session DTOs for System.Text.Json through this context, without reflection on
 * the write path. Each public type-info property looks its metadata up once through Options and
 * caches it in a backing field. The matching Create_ method builds that metadata, unless a runtime
 * custom converter covers the type, and wires in the hand-written serialize handlers. The array
 * handler delegates each element to the single-DTO handler, which in turn calls the list handler
 * for its entities.
 */
#pragma warning disable

namespace Welsatro.Shared.Dtos
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one DTO as a JSON object whose keys always appear in the fixed order entities,
        /// totalCount, skip, take, taken from the PropName_ fields.
        /// </summary>
        private void LiveSessionInfoDtoSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto value)
        {
            // A null DTO becomes a bare JSON null rather than an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WritePropertyName(PropName_entities);
            // Entities is passed as is, so how a null list is written depends entirely on
            // ListLiveSessionInfoSerializeHandler.
            ListLiveSessionInfoSerializeHandler(writer, value.Entities);

            writer.WritePropertyName(PropName_totalCount);
            // Going through the NullableInt32 type info writes a null count as JSON null; for
            // example TotalCount = 42 writes "totalCount":42.
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.TotalCount, NullableInt32);

            writer.WritePropertyName(PropName_skip);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Skip, NullableInt32);

            writer.WritePropertyName(PropName_take);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.Take, NullableInt32);

            writer.WriteEndObject();
        }

        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]> LiveSessionInfoDtoArray
        {
            // The first read resolves the type info through Options and stores it in the field;
            // later reads return that same cached instance.
            get => _LiveSessionInfoDtoArray ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]> Create_LiveSessionInfoDtoArray(JsonSerializerOptions options)
        {
            // When the helper returns type info for a converter registered at run time, that info
            // is used and the handler-based metadata below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]> jsonTypeInfo))
            {
                JsonCollectionInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]> objectInfo = new JsonCollectionInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[]>
                {
                    // No creator is set for the array; only the serialize handler is supplied
                    // here.
                    ObjectCreator = null,
                    SerializeHandler = LiveSessionInfoDtoArraySerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // The originating resolver is set on both paths, including converter-provided info.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void LiveSessionInfoDtoArraySerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto[] value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();
            foreach (global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto element in value)
            {
                // Each element goes through the object handler, so [a, null] writes as [{...},
                // null].
                LiveSessionInfoDtoSerializeHandler(writer, element);
            }

            writer.WriteEndArray();
        }

        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter> LiveSessionParameter
        {
            get => _LiveSessionParameter ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter));
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter> Create_LiveSessionParameter(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter> jsonTypeInfo))
            {
                JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter> objectInfo = new JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter>
                {
                    // Instances come from the parameterless constructor; no constructor parameters
                    // are bound.
                    ObjectCreator = static () => new global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LiveSessionParameterPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = LiveSessionParameterSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
