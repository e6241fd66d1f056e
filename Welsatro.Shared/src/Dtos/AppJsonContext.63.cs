/*
 * Supplies System.Text.Json source-generated metadata for two live-session DTOs,
 * LiveSessionStatusResponse and StatusLiveSession, as part of the AppJsonContext resolver. Each
 * Create_ method first lets a converter registered on the options take over the type. Otherwise it
 * builds object metadata that creates instances through the parameterless constructor and hands
 * property metadata to the matching PropInit method, which the serializer calls only when it needs
 * member-level detail. PropInit methods describe each member with static getter and setter
 * lambdas. LiveSessionStatusResponseSerializeHandler writes the three response members straight to
 * a Utf8JsonWriter without going through that metadata.
 */
#pragma warning disable

namespace Welsatro.Shared.Dtos
{
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using Welsatro.Shared.Dtos;
    using Welsatro.Shared.Dtos.Analytics;
    using Welsatro.Shared.Dtos.Categories;
    using Welsatro.Shared.Dtos.Content;
    using Welsatro.Shared.Dtos.ContentSpace;
    using Welsatro.Shared.Dtos.Dashboard;
    using Welsatro.Shared.Dtos.ExamSpace;
    using Welsatro.Shared.Dtos.Exams;
    using Welsatro.Shared.Dtos.LiveSessions;
    using Welsatro.Shared.Dtos.Playlists;
    using Welsatro.Shared.Dtos.Products;
    using Welsatro.Shared.Dtos.PushNotification;
    using Welsatro.Shared.Dtos.SerialKeyActivation;
    using Welsatro.Shared.Dtos.Statistics;
    using Welsatro.Shared.Exceptions;

    public partial class AppJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the contract for LiveSessionStatusResponse from the given options; the result is
        /// stamped with this context as its resolver on both paths.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse> Create_LiveSessionStatusResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the options already carry a custom converter for this type, jsonTypeInfo comes
            // back filled in and the whole generated object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse>? jsonTypeInfo))
            {
                // Object description used only when no runtime converter applies; it pairs lazy
                // property metadata with a fast-path serialize handler.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse>
                {
                    // Deserialization needs a public or accessible parameterless constructor,
                    // because no parameterized creator or constructor parameter metadata is
                    // supplied.
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LiveSessionStatusResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                    SerializeHandler = LiveSessionStatusResponseSerializeHandler
                };

                // CreateObjectInfo combines the options and the description into the typed
                // contract that the serializer caches per options instance.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse>(options, objectInfo);
                // Null means no type-level number handling override, so the options' own
                // NumberHandling applies to numeric members.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set after either branch so that code inspecting the contract can tell it came from
            // this context, including when a runtime converter was used.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Produces the member list for LiveSessionStatusResponse in declaration order: statusId,
        /// statusName, livesessionlogId; the array size must match the number of entries filled in.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] LiveSessionStatusResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).statusId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).statusId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "statusId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse).GetProperty("statusId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Each JsonPropertyInfo is created against the same options instance so its converter
            // comes from those options.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).statusName,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).statusName = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "statusName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse).GetProperty("statusName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // Marks statusName as non-nullable for both reading and writing, so options that
            // enforce nullable annotations reject a null value instead of passing it through.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Guid member; with no converter override the default Guid converter reads and writes
            // it as a string.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).livesessionlogId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse)obj).livesessionlogId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "livesessionlogId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse).GetProperty("livesessionlogId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Guid), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Guid and int are value types, so no nullability flags are set for properties 0 and
            // 2.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Guid>(options, info2);

            return properties;
        }

        /// <summary>
        /// Fast-path writer used when the serializer can bypass per-property metadata; member order
        /// here fixes the order in the output JSON.
        /// </summary>
        private void LiveSessionStatusResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse? value)
        {
            // A null instance serializes as the JSON literal null rather than an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Member names come from the pre-encoded PropName_ fields, so no escaping or policy
            // lookup happens per write.
            writer.WriteStartObject();
            // Example: statusId 3 is written as "statusId":3 when the encoded name matches the
            // property name.
            writer.WriteNumber(PropName_statusId, value.statusId);
            // A null statusName is written by Utf8JsonWriter as a JSON null value here, regardless
            // of the non-nullable flags set in the metadata.
            writer.WriteString(PropName_statusName, value.statusName);
            // The Guid overload writes the standard hyphenated form, e.g.
            // "00000000-0000-0000-0000-000000000000" style text with 36 characters.
            writer.WriteString(PropName_livesessionlogId, value.livesessionlogId);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession> StatusLiveSession
        {
            // Resolves the contract through the context's Options on first access and caches it in
            // _StatusLiveSession; the cast holds because the lookup is made for this exact type.
            get => _StatusLiveSession ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession));
        }

        /// <summary>
        /// Same construction pattern as Create_LiveSessionStatusResponse, applied to
        /// StatusLiveSession with its two members.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession> Create_StatusLiveSession(global::System.Text.Json.JsonSerializerOptions options)
        {
            // A custom converter on the options wins here too, and the generated description is
            // then never created.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>? jsonTypeInfo))
            {
                // Instances are created through the parameterless constructor, so deserialization
                // fills LiveSessionId and EStatus through their setters.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>
                {
                    ObjectCreator = () => new global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => StatusLiveSessionPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                    SerializeHandler = StatusLiveSessionSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>(options, objectInfo);
                // No per-type number handling, so EStatus follows the options' setting: by default
                // it must appear as a JSON number, not a quoted string.
                jsonTypeInfo.NumberHandling = null;
            }

            // Assigned after either branch, as in Create_LiveSessionStatusResponse.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the two-member list for StatusLiveSession: LiveSessionId, then EStatus.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] StatusLiveSessionPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Array length two matches the two entries assigned below; adding a member means
            // growing this size.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Guid>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession)obj).LiveSessionId,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession)obj).LiveSessionId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LiveSessionId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession).GetProperty("LiveSessionId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Guid), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Guid>(options, info0);

            // EStatus is a short, so a JSON number outside -32768..32767 fails to deserialize
            // instead of wrapping.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<short>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession)obj).EStatus,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession)obj).EStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "EStatus",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession).GetProperty("EStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(short), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // No nullability flags are needed because both members are value types.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<short>(options, info1);

            // Returned array order sets the order in which metadata-driven serialization writes
            // the members.
            return properties;
        }
    }
}
