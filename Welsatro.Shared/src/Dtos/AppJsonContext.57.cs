/*
 * Supplies compile-time System.Text.Json metadata for two live-session DTOs inside a partial
 * serializer context. EntityDto gets a metadata array for its single EntityId string and a
 * fast-path writer that emits it without reflection. LivesessionAttendanceRequest gets a lazily
 * cached type-info accessor and a factory that builds its object metadata from a parameterless
 * constructor, a property initializer and a serialize handler.
 */
#pragma warning disable CS0618 // Suppress obsolete warnings for generated code 
#pragma warning disable CA1822 // Suppress mark members as static warnings for generated code 
#pragma warning disable CA1062 // Make parameter 'null' checks for generated code 
#pragma warning disable IL2006 // Suppress missing target framework warnings for generated code
#pragma warning disable IL2072 // Suppress reflection warnings for generated code

namespace Welsatro.Shared.Dtos
{
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    public partial class AppJsonContext
    {
        /// <summary>
        /// Builds the metadata the serializer uses to read and write EntityDto, so the array holds
        /// exactly one entry.
        /// </summary>
        private static JsonPropertyInfo[] EntityDtoPropInit(JsonSerializerOptions options)
        {
            // Getter and Setter are static casts of the boxed object, so property access needs no
            // reflection. AttributeProviderFactory uses reflection only when attributes on
            // EntityId are requested.
            var info0 = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.EntityDto),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.EntityDto)obj).EntityId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.EntityDto)obj).EntityId = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EntityId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.EntityDto).GetProperty("EntityId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });

            // This uses a collection expression, which creates a one-element array.
            return [info0];
        }


        /// <summary>
        /// Fast-path serializer that writes JSON straight to the writer instead of walking the
        /// property metadata.
        /// </summary>
        private void EntityDtoSerializeHandler(Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.EntityDto? value)
        {
            // A null DTO becomes a JSON null literal rather than an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The name comes from the PropName_entityId field, not from the PropertyName value in
            // the metadata above.
            writer.WriteString(PropName_entityId, value.EntityId);
            writer.WriteEndObject();
        }

        public JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest> LivesessionAttendanceRequest
        {
            // The null-coalescing assignment caches the first lookup in the backing field, so
            // later reads skip Options.GetTypeInfo. The cast assumes the options return metadata
            // of this exact generic type.
            get => _LivesessionAttendanceRequest ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest))!;
        }

        private JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest> Create_LivesessionAttendanceRequest(JsonSerializerOptions options)
        {
            // When the helper reports a runtime custom converter for the type, its type info is
            // used as is and no object metadata is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest>
                {
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LivesessionAttendanceRequestPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = LivesessionAttendanceRequestSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null here sets no per-type number handling on the new metadata.
                jsonTypeInfo.NumberHandling = null;
            }

            // Both branches stamp this context as the resolver that produced the metadata.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
