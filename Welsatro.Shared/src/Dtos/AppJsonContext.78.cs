/*
 * Writes ProductDto objects and ProductDto arrays as JSON through a Utf8JsonWriter, and supplies
 * cached type metadata for ProductDto[] and PushNotificationSubscriptionDto. Each public metadata
 * property fetches its JsonTypeInfo from the context's Options once and keeps it in a backing
 * field. The Create_ methods build that metadata unless the options hold a runtime custom
 * converter for the type. They mark the result with this context as its resolver. The array
 * handler writes each element by calling the single-object handler.
 */
using Welsatro.Shared.Dtos.Categories;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.LiveSessions;
using Welsatro.Shared.Dtos.Products;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos.Analytics;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Exceptions;
using Welsatro.Shared.Dtos.Statistics;
using Welsatro.Shared.Dtos.Dashboard;
using Welsatro.Shared.Dtos.PushNotification;
using System.CodeDom.Compiler;
namespace Welsatro.Shared.Dtos;

public partial class AppJsonContext : JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
    private void ProductDtoSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.Products.ProductDto value)
    {
        // A null DTO becomes a JSON null literal instead of an object, and this also covers null
        // elements passed in by ProductDtoArraySerializeHandler.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        // Properties are always written in this fixed order, and every name comes from a PropName_
        // field of the context.
        writer.WriteStartObject();
        writer.WriteString(PropName_id, value.Id);
        writer.WriteNumber(PropName_shortId, value.ShortId);
        writer.WriteString(PropName_name, value.Name);
        writer.WriteNumber(PropName_price, value.Price);
        writer.WriteString(PropName_description, value.Description);
        // CategoryId is written through the NullableGuid metadata rather than WriteString, so a
        // missing category id comes out as JSON null.
        writer.WritePropertyName(PropName_categoryId);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.CategoryId, NullableGuid);
        writer.WriteString(PropName_categoryName, value.CategoryName);
        // ConcurrencyStamp is a byte array, so it appears in the JSON as Base64 text that readers
        // must decode back to bytes.
        writer.WriteBase64String(PropName_concurrencyStamp, value.ConcurrencyStamp);
        writer.WriteString(PropName_imageFileName, value.ImageFileName);
        writer.WriteString(PropName_formattedPrice, value.FormattedPrice);
        writer.WriteEndObject();
    }

    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.Products.ProductDto[]> ProductDtoArray
    {
        get
        {
            // The metadata is looked up from Options on first access and cached in
            // _ProductDtoArray, so later reads skip the lookup.
            return _ProductDtoArray ?? (_ProductDtoArray = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.Products.ProductDto[]>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.Products.ProductDto[])));
        }
    }

    private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.Products.ProductDto[]> Create_ProductDtoArray(global::System.Text.Json.JsonSerializerOptions options)
    {
        // A converter registered at runtime in the options takes precedence, and the handlers in
        // this class are then not used for the type.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.Products.ProductDto[]>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.Products.ProductDto[]> jsonTypeInfo))
        {
            System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::Welsatro.Shared.Dtos.Products.ProductDto[]> objectInfo = new System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::Welsatro.Shared.Dtos.Products.ProductDto[]>
            {
                // There is no parameterless creator for an array, so only the serialize handler is
                // supplied.
                ObjectCreator = null,
                SerializeHandler = ProductDtoArraySerializeHandler
            };

            jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateArrayInfo<global::Welsatro.Shared.Dtos.Products.ProductDto>(options, objectInfo);
            // A null NumberHandling leaves number handling to the JsonSerializerOptions setting.
            jsonTypeInfo.NumberHandling = null;
        }
        // The originating resolver is set on both paths, including when a runtime converter
        // supplied the metadata.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void ProductDtoArraySerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.Products.ProductDto[] value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // Elements are written in index order, so for example an array of three with a null in the
        // middle becomes [{...}, null, {...}], and an empty array becomes [].
        for (int i = 0; i < value.Length; i++)
        {
            ProductDtoSerializeHandler(writer, value[i]);
        }

        writer.WriteEndArray();
    }
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto> PushNotificationSubscriptionDto
    {
        get
        {
            return _PushNotificationSubscriptionDto ?? (_PushNotificationSubscriptionDto = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto)));
        }
    }

    private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto> Create_PushNotificationSubscriptionDto(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto> jsonTypeInfo))
        {
            System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto> objectInfo = new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto>
            {
                // Deserialization creates the DTO through its parameterless constructor and then
                // fills its properties.
                ObjectCreator = () => new global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => PushNotificationSubscriptionDtoPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = () => typeof(Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                SerializeHandler = PushNotificationSubscriptionDtoSerializeHandler
            };

            jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        // Marking this context as the resolver lets the options tie the returned metadata back to
        // this context.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

}
