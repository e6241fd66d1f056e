/*
 * Part of a JSON serializer context that writes ActivationDetail objects and arrays of them, and
 * builds the type metadata for ActivationDetail[] and SerialkeyMedium. The object handler writes
 * every property in a fixed order and hands nested objects, lists and nullable values to other
 * handlers or type infos on the same context. The array handler passes each element to the object
 * handler. The public properties cache their metadata on first use. The Create_ methods first take
 * any custom converter registered in the options and otherwise build the metadata themselves.
 */
namespace Welsatro.Shared.Dtos
{
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using Welsatro.Shared.Dtos.SerialKeyActivation;
    using Welsatro.Shared.Enums;

    public partial class AppJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes all properties in a fixed order, even null ones, so the output always has the
        /// same keys. Strings go through WriteString, where a null string becomes JSON null.
        /// Nullable value types go through JsonSerializer with their nullable type info, so an
        /// empty value becomes null rather than a default such as 0 or false.
        /// </summary>
        private void ActivationDetailSerializeHandler(Utf8JsonWriter writer, ActivationDetail? value)
        {
            // A null instance becomes the JSON null literal, not an empty object, so a caller
            // passing a null array element also gets null.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            writer.WritePropertyName(PropName_activation);
            // The nested Activation and the two lists use their own handlers on this context
            // rather than a general serializer lookup.
            ActivationSerializeHandler(writer, value.Activation);
            writer.WritePropertyName(PropName_serialkeyMedia);
            ListSerialkeyMediumSerializeHandler(writer, value.SerialkeyMedia);
            writer.WritePropertyName(PropName_serialkeyPlaylist);
            ListSerialkeyPlaylistSerializeHandler(writer, value.SerialkeyPlaylist);
            writer.WriteString(PropName_serialKey, value.SerialKey);
            writer.WritePropertyName(PropName_switchCount);
            JsonSerializer.Serialize(writer, value.SwitchCount, NullableInt32);
            writer.WritePropertyName(PropName_allowAutoRenew);
            JsonSerializer.Serialize(writer, value.AllowAutoRenew, NullableBoolean);
            writer.WriteString(PropName_keyGenAsId, value.KeyGenAsId);
            writer.WritePropertyName(PropName_dateOfExpiry);
            JsonSerializer.Serialize(writer, value.DateOfExpiry, NullableDateTime);
            writer.WritePropertyName(PropName_validityInDays);
            JsonSerializer.Serialize(writer, value.ValidityInDays, NullableInt32);
            writer.WritePropertyName(PropName_eViewsType);
            JsonSerializer.Serialize(writer, value.EViewsType, NullableInt32);
            writer.WritePropertyName(PropName_viewsPerContent);
            JsonSerializer.Serialize(writer, value.ViewsPerContent, NullableInt32);
            writer.WritePropertyName(PropName_eWatchTimetype);
            JsonSerializer.Serialize(writer, value.EWatchTimetype, NullableInt32);
            writer.WritePropertyName(PropName_watchTime);
            JsonSerializer.Serialize(writer, value.WatchTime, NullableSingle);
            writer.WriteString(PropName_allowedDevices, value.AllowedDevices);
            writer.WritePropertyName(PropName_allowedSecondScreen);
            JsonSerializer.Serialize(writer, value.AllowedSecondScreen, NullableBoolean);
            writer.WritePropertyName(PropName_parallelusageAllowed);
            JsonSerializer.Serialize(writer, value.ParallelusageAllowed, NullableBoolean);
            writer.WritePropertyName(PropName_totalAllowedDuration);
            JsonSerializer.Serialize(writer, value.TotalAllowedDuration, NullableInt32);
            writer.WritePropertyName(PropName_playlistId);
            JsonSerializer.Serialize(writer, value.PlaylistId, NullableGuid);
            writer.WriteString(PropName_tenantName, value.TenantName);
            writer.WritePropertyName(PropName_eStatus);
            // The status enum is written through its own nullable type info, so whether it appears
            // as a number or a name depends on that metadata.
            JsonSerializer.Serialize(writer, value.EStatus, NullableESerialKeyStatus);
            writer.WritePropertyName(PropName_activationId);
            JsonSerializer.Serialize(writer, value.ActivationId, NullableInt32);

            writer.WriteEndObject();
        }

        public JsonTypeInfo<ActivationDetail[]> ActivationDetailArray
        {
            // The first read resolves the info through Options and stores it in the backing field.
            // Later reads return the cached instance.
            get => _ActivationDetailArray ??= (JsonTypeInfo<ActivationDetail[]>)Options.GetTypeInfo(typeof(ActivationDetail[]));
        }

        private JsonTypeInfo<ActivationDetail[]> Create_ActivationDetailArray(JsonSerializerOptions options)
        {
            // A custom converter for the array type in the options takes precedence, and the
            // metadata below is then never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<ActivationDetail[]>(options, out JsonTypeInfo<ActivationDetail[]> jsonTypeInfo))
            {
                // Only a serialize handler is supplied here, and the creator is left null.
                var objectInfo = new JsonCollectionInfoValues<ActivationDetail[]>
                {
                    ObjectCreator = null,
                    SerializeHandler = ActivationDetailArraySerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateArrayInfo(options, objectInfo);
                // Default number handling: numbers are read and written as plain JSON numbers, not
                // as strings.
                jsonTypeInfo.NumberHandling = default;

            }
            // Set in both branches, so even converter-based info records this context as its
            // origin.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private void ActivationDetailArraySerializeHandler(Utf8JsonWriter writer, ActivationDetail[]? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartArray();

            // Elements are written in index order. A null element is written as null, and an empty
            // array gives [].
            for (int i = 0; i < value.Length; i++)
            {
                ActivationDetailSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        public JsonTypeInfo<SerialkeyMedium> SerialkeyMedium
        {
            get => _SerialkeyMedium ??= (JsonTypeInfo<SerialkeyMedium>)Options.GetTypeInfo(typeof(SerialkeyMedium));
        }

        private JsonTypeInfo<SerialkeyMedium> Create_SerialkeyMedium(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<SerialkeyMedium>(options, out JsonTypeInfo<SerialkeyMedium> jsonTypeInfo))
            {
                // Metadata built from a parameterless constructor, with no constructor-parameter
                // metadata. Property metadata comes from SerialkeyMediumPropInit using the same
                // options, supplied through a callback.
                var objectInfo = new JsonObjectInfoValues<SerialkeyMedium>
                {
                    ObjectCreator = () => new SerialkeyMedium(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => SerialkeyMediumPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof (SerialkeyMedium).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, [], null),
                    SerializeHandler = SerialkeyMediumSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;

            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
