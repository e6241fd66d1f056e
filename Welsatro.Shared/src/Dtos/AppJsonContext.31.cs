/*
 * Supplies System.Text.Json metadata for two dashboard DTOs on the AppJsonContext partial class.
 * For OverallAnalyticsStatsDataResponseDto it builds the four int property descriptors used by
 * metadata-driven serialization. It also has a direct writer that emits the same four values
 * without consulting those descriptors. For ProductPercentagePerCategoryResponseDto it exposes a
 * cached type-info property backed by Options.GetTypeInfo, plus a factory that builds object
 * metadata when no runtime converter takes over. In every case the metadata is bound to the
 * JsonSerializerOptions passed in.
 */
#pragma warning disable

namespace Welsatro.Shared.Dtos;

using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public partial class AppJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Returns one descriptor per DTO property, in declaration order, bound to the given options.
    /// The array length of 4 must match the four slots filled below, or an index will fail or a
    /// slot will stay null. Adding a property to the DTO means growing this array and also adding a
    /// write to the serialize handler.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] OverallAnalyticsStatsDataResponseDtoPropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

        // Converter, NumberHandling and JsonPropertyName are null, so the options' default int
        // converter, number handling and naming policy apply to the CLR name given in
        // PropertyName.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            // The getter and setter cast the untyped instance to the DTO, so they fail on any
            // other object. AttributeProviderFactory looks up the public or non-public instance
            // property by name, with type int and no index parameters, only when attributes are
            // requested.
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto),
            Converter = null,
            Getter = static obj => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).TotalCategories,
            Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).TotalCategories = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TotalCategories",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto).GetProperty("TotalCategories", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        // CreatePropertyInfo turns the plain values into a JsonPropertyInfo tied to these options.
        // The slot index fixes this property's position in the returned array.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

        // Same shape as slot 0, for TotalProducts.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto),
            Converter = null,
            Getter = static obj => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).TotalProducts,
            Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).TotalProducts = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "TotalProducts",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto).GetProperty("TotalProducts", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

        // Same shape, for CategoriesWithProductCount.
        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto),
            Converter = null,
            Getter = static obj => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).CategoriesWithProductCount,
            Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).CategoriesWithProductCount = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "CategoriesWithProductCount",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto).GetProperty("CategoriesWithProductCount", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

        // Same shape, for Last30DaysProductCount.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto),
            Converter = null,
            Getter = static obj => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).Last30DaysProductCount,
            Setter = static (obj, value) => ((global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto)obj).Last30DaysProductCount = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Last30DaysProductCount",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto).GetProperty("Last30DaysProductCount", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
        };
        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

        return properties;
    }

    /// <summary>
    /// Writes the DTO straight to the writer instead of walking the property descriptors. The JSON
    /// names come from the PropName_ fields, not from PropertyName above. A null DTO becomes a JSON
    /// null, not an object.
    /// </summary>
    private void OverallAnalyticsStatsDataResponseDtoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            // Returning here skips WriteStartObject, so a null value never produces a half-open
            // object.
            return;
        }

        // The write order below sets the JSON property order. For example, a DTO with counts 3,
        // 40, 2, 5 is written as four numbers in that sequence.
        writer.WriteStartObject();
        writer.WriteNumber(PropName_totalCategories, value.TotalCategories);
        writer.WriteNumber(PropName_totalProducts, value.TotalProducts);
        writer.WriteNumber(PropName_categoriesWithProductCount, value.CategoriesWithProductCount);
        writer.WriteNumber(PropName_last30DaysProductCount, value.Last30DaysProductCount);
        writer.WriteEndObject();
    }
    /// <summary>
    /// The first read calls Options.GetTypeInfo and stores the result in
    /// _ProductPercentagePerCategoryResponseDto, and later reads return the stored value. Because
    /// ??= does no locking, concurrent first reads may each call GetTypeInfo.
    /// </summary>
    public JsonTypeInfo<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto> ProductPercentagePerCategoryResponseDto
    {
        get => _ProductPercentagePerCategoryResponseDto ??= (JsonTypeInfo<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>)Options.GetTypeInfo(typeof(global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto));
    }

    /// <summary>
    /// Builds type info for ProductPercentagePerCategoryResponseDto against the given options.
    /// </summary>
    private JsonTypeInfo<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto> Create_ProductPercentagePerCategoryResponseDto(global::System.Text.Json.JsonSerializerOptions options)
    {
        // When this call returns true, the type info it returns is used as is and the object
        // metadata below is never built. When it returns false, the metadata is built here.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>(options, out JsonTypeInfo<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto> jsonTypeInfo))
        {
            // The property initializer ignores its argument and captures options, so the
            // descriptors come from ProductPercentagePerCategoryResponseDtoPropInit for these same
            // options. SerializeHandler supplies the direct writer for this DTO.
            var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>
            {
                // Deserialization creates instances through the parameterless constructor. The
                // parameterized creator and constructor parameter metadata are null, so no JSON
                // values are bound through constructor arguments.
                ObjectCreator = () => new global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto(),
                ObjectWithParameterizedConstructorCreator = null,
                PropertyMetadataInitializer = _ => ProductPercentagePerCategoryResponseDtoPropInit(options),
                ConstructorParameterMetadataInitializer = null,
                ConstructorAttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                SerializeHandler = ProductPercentagePerCategoryResponseDtoSerializeHandler
            };

            // CreateObjectInfo combines the creator, property initializer and handler into typed
            // metadata for these options.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>(options, objectInfo);
            // Null leaves the options' own number handling in effect for this type.
            jsonTypeInfo.NumberHandling = null;
        }

        // Set on both paths, so even converter-based type info records this context as its source.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
#pragma warning restore
