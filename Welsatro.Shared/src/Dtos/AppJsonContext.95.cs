/*
 * Gives System.Text.Json ready-made contract metadata for the platform's shared payload types, so
 * values are read and written without reflecting over them at runtime, and class property names
 * come out camel-cased. Every type follows the same route. A public property caches its
 * JsonTypeInfo on first read by asking Options. Options calls back into the matching Create_
 * method, which either takes a custom converter registered on the options or builds the metadata
 * itself. Where a serialize handler is attached, writing goes straight to a Utf8JsonWriter, and
 * handlers for outer types call the handlers for their element types. PropInit methods build the
 * per-property descriptors that the metadata-driven path uses.
 */
#pragma warning disable CS8669, CS9264
#nullable disable annotations
#nullable enable warnings

namespace Welsatro.Shared.Dtos
{
    using global::System;
    using global::System.Text.Json.Serialization;
    using global::System.Collections.Generic;
    
    /// <summary>
    /// Source-generated JSON type information.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(
        PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase)]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.String[]))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.GitHubStats))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Statistics.NugetStatsDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Exceptions.AppProblemDetails))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.PushNotification.PushNotificationSubscriptionDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductsCountPerCategoryResponseDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Dashboard.OverallAnalyticsStatsDataResponseDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Dashboard.ProductPercentagePerCategoryResponseDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Products.ProductDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Products.ProductDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Categories.CategoryDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Categories.CategoryDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PlaylistDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ExamDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ExamSectionDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.ExamSectionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionStatusResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Exams.QuestionOptionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.AttemptRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.UpdateAttemptDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.EndAttemptDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.UpdateAttemptStatusDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.EndAttemptStatusDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationLogDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SerialKeyActivationDtoWithTenantId))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.LiveSessions.TenantDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.UserExamAttemptSingleTenant>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Playlists.ActivationTenantDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.StatusLiveSession>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.SendNotifactionInfo>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.PushNotificationsDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.Activation>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Analytics.AnalyticsList))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.VodResponseDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptCountDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.UserReportDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.AnalyticsLog>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.QuizRetrieveDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentListRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeResponseDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.Content.CommentListEntity>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EmptyClass))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.EntityDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfoDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameterDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionParameter))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Text.Json.Nodes.JsonNode))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.ContentSpace.SessionLocker))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendnceResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.LivesessionAttendanceRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.LikeDislikeListRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentCreateRequestDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Content.CommentCreateResponseDto))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.LiveSessions.UpdateLiveSessionAttendanceRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.ChangeStatusRequest))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.ContentSpace.UserWiseDailyPlaylistUsageDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ContentSpace.LiveSessionStatus>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(WithinDevice))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.LiveSessions.TeacherLiveSessionInfo>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto>))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Welsatro.Shared.Dtos.Exams.TemplateExamResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(PagedResult<global::Welsatro.Shared.Dtos.Exams.PublisherWiseExamAttempt>))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "9.0.14.26416")]
    public partial class AppJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Builds the two property descriptors for PropertyErrorResourceCollection, Name and
        // Errors, in the order the metadata path walks them. JsonPropertyName is null on both, so
        // the camel-case naming policy derives the wire names from the CLR names. The array size
        // must match the number of descriptors filled in below, because an unfilled slot would
        // stay null.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PropertyErrorResourceCollectionPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];
    
            // Descriptor for Name, a public non-virtual string property. It is read and written
            // through strongly typed lambdas, so no reflective GetValue or SetValue call happens
            // per object.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.String>
            {
                // Converter null leaves the string to the serializer's built-in handling, and
                // IgnoreCondition null means no per-property ignore rule. AttributeProviderFactory
                // looks up the reflected property only when something asks for its attributes. The
                // setter's value! only silences a nullable warning, so a JSON null for name is
                // still stored as null.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection)obj).Name,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Name",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
    
            // CreatePropertyInfo turns the value bag into a live JsonPropertyInfo bound to these
            // options, and this is where option settings such as the naming policy are applied to
            // the descriptor.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info0);
    
            // Descriptor for Errors, typed as List<ErrorResource>. Its element metadata is
            // resolved through the same options, so each ErrorResource is handled by whatever
            // contract those options return for it.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::Welsatro.Shared.Exceptions.ErrorResource>>
            {
                // Same getter and setter pattern as Name. When reading, the setter assigns the
                // whole deserialized list, replacing any list already on the object rather than
                // adding entries to it.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection),
                Converter = null,
                Getter = static obj => ((global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection)obj).Errors,
                Setter = static (obj, value) => ((global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection)obj).Errors = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Errors",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Exceptions.ErrorResource>), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
    
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::Welsatro.Shared.Exceptions.ErrorResource>>(options, info1);
            // Marks Errors as non-nullable for both getting and setting. These flags are enforced
            // only when the options enable nullable-annotation checks; then writing a null Errors
            // or reading "errors": null throws instead of passing null through. Name carries no
            // such flags, so it may be null in either direction.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;
    
            // The array order fixes the order in which the metadata path writes the properties:
            // Name first, then Errors.
            return properties;
        }
        // Writes a PropertyErrorResourceCollection directly, mirroring the descriptors above. Null
        // becomes JSON null; anything else becomes an object holding the name key and then the
        // errors key, with the array text coming from ListErrorResourceSerializeHandler. This
        // method does not consult the descriptors, so a change to the property set has to be made
        // both here and in PropertyErrorResourceCollectionPropInit to keep writing and reading in
        // step.
        private void PropertyErrorResourceCollectionSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Welsatro.Shared.Exceptions.PropertyErrorResourceCollection? value)
        {
            // A null object must still produce a value token, because the caller has already
            // written whatever property name or array separator comes before this value.
            if (value == null)
            {
                writer.WriteNullValue();
                // Returning here keeps the start-object and end-object calls from running for a
                // null input.
                return;
            }
            writer.WriteStartObject();
            // PropName_name holds the precomputed key for Name, so no naming policy runs per call.
            // A null Name is written as the JSON null literal rather than being skipped.
            writer.WriteString(PropName_name, value.Name);
            // Writing the key on its own lets the list handler emit the value itself, so one
            // routine writes every List<ErrorResource> in the contract.
            writer.WritePropertyName(PropName_errors);
            ListErrorResourceSerializeHandler(writer, value.Errors);
            // Closes the object, so both paths through this method leave the writer at the depth
            // it started from.
            writer.WriteEndObject();
        }
    

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>> DictionaryStringJsonElement
        {
            // The first read asks Options for the metadata, which routes back into
            // Create_DictionaryStringJsonElement through this context, and stores the result in
            // _DictionaryStringJsonElement. Later reads return the cached instance without
            // touching Options. The cast is needed because GetTypeInfo returns the non-generic
            // JsonTypeInfo.
            get => _DictionaryStringJsonElement ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>));
        }
    
        // Builds metadata for a string-keyed dictionary of raw JsonElement values, which lets
        // arbitrary JSON pass through under named keys without a fixed shape.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>> Create_DictionaryStringJsonElement(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the options carry a custom converter for this exact dictionary type, the helper
            // supplies metadata built around that converter and the block below is skipped, so the
            // direct-write handler is never attached.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>> jsonTypeInfo))
            {
                // Otherwise the collection metadata is assembled from two parts: a factory for
                // empty dictionaries, used when reading, and a direct-write handler, used when
                // writing.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>>()
                {
                    // Creates a fresh, empty Dictionary for each JSON object that is read, and
                    // entries are added to it as each property is parsed.
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>(),
                    SerializeHandler = DictionaryStringJsonElementSerializeHandler
                };
    
                // CreateDictionaryInfo wires in string as the key type and JsonElement as the
                // value type. Keys are therefore read from property names, and each value is
                // whatever JSON sits under its key.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>, global::System.String, global::System.Text.Json.JsonElement>(options, objectInfo);
                // Default number handling is strict: numeric values must be JSON numbers, and
                // quoted numbers are not converted.
                jsonTypeInfo.NumberHandling = default;
            }
    
            // Records this context as the resolver that produced the metadata, in both branches.
            // The serializer consults this before choosing the direct-write handler over the
            // converter path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        // Writes each entry as a property whose key is the dictionary key exactly as stored,
        // because the camel-case policy applies to class properties and not to dictionary keys, so
        // a key "UserId" keeps its capital U. An empty dictionary yields {} and a null one yields
        // null. For example, entries a → 5 and b → [true] give {"a":5,"b":[true]}.
        private void DictionaryStringJsonElementSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.Dictionary<global::System.String, global::System.Text.Json.JsonElement>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // Entries are written in the dictionary's own enumeration order, and nothing sorts the
            // keys.
            foreach (global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.Text.Json.JsonElement> item in value)
            {
                // WritePropertyName escapes the key where needed. Because the source is a
                // Dictionary, the same key cannot be written twice within one object.
                writer.WritePropertyName(item.Key);
                // Each value goes through the context's JsonElement metadata, which copies the
                // element's JSON as it is, so nested objects and arrays keep their shape and
                // numbers keep their original text.
                global::System.Text.Json.JsonSerializer.Serialize(writer, item.Value, JsonElement);
            }
            writer.WriteEndObject();
        }
    

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>> DictionaryStringObject
        {
            // Same lazy caching as the other properties, here for dictionaries whose values are
            // typed as object.
            get => _DictionaryStringObject ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>));
        }
    
        // Builds metadata for Dictionary<string, object>. Unlike its two sibling dictionaries it
        // gets no direct-write handler.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>> Create_DictionaryStringObject(global::System.Text.Json.JsonSerializerOptions options)
        {
            // A custom converter registered on the options wins here as well, replacing the
            // metadata built below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>> jsonTypeInfo))
            {
                // Leaving SerializeHandler null forces writing through the converter path. An
                // object value's runtime type is only known per entry, so each value is dispatched
                // on what it actually is when it is written.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>>()
                {
                    // When reading, values typed as object arrive as JsonElement instances under
                    // default options, because the declared value type gives no concrete target.
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>(),
                    SerializeHandler = null
                };
    
                // The value type passed here is object, so reading does not turn values into
                // primitive CLR types.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>, global::System.String, global::System.Object>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }
    
            // Set in both branches so converter-based metadata is also tied to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>> DictionaryStringString
        {
            // Same lazy caching, here for flat string-to-string maps.
            get => _DictionaryStringString ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>));
        }
    
        // Builds metadata for Dictionary<string, string>, a flat map where every value is text.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>> Create_DictionaryStringString(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Custom converter check as in the other Create_ methods; a registered converter
            // replaces everything below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>>()
                {
                    // Creates a new empty map for each JSON object that is read.
                    ObjectCreator = static () => new global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>(),
                    SerializeHandler = DictionaryStringStringSerializeHandler
                };
    
                // Both the key type and the value type are string, so a non-string JSON value such
                // as 3 or true under a key fails to read instead of being turned into text.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateDictionaryInfo<global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>, global::System.String, global::System.String>(options, objectInfo);
                // Strict number handling; it matters little here because values are read as
                // strings.
                jsonTypeInfo.NumberHandling = default;
            }
    
            // Marks this context as the origin, which lets the serializer use the direct-write
            // handler below.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        // Writes the map as one flat JSON object without looking up any value metadata, because
        // each value is a plain string that the writer handles by itself. Keys are written
        // verbatim, so a key "Locale" mapped to "en" is written as {"Locale":"en"}.
        private void DictionaryStringStringSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.Dictionary<global::System.String, global::System.String>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            foreach (global::System.Collections.Generic.KeyValuePair<global::System.String, global::System.String> item in value)
            {
                // WriteString writes the key and the value in one call. A null value is written as
                // the JSON null literal, so the entry is kept rather than dropped.
                writer.WriteString(item.Key, item.Value);
            }
            writer.WriteEndObject();
        }
    

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>> IReadOnlyListDatum
        {
            // Same lazy caching, here for read-only lists of Datum.
            get => _IReadOnlyListDatum ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>));
        }
    
        // Builds metadata for a read-only list of Datum items, written as a JSON array.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>> Create_IReadOnlyListDatum(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Custom converter check; when a converter for this list type is registered, none of
            // the metadata below is built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>>()
                {
                    // No object creator is given because an interface cannot be constructed. When
                    // reading, the library picks a concrete list that implements
                    // IReadOnlyList<Datum>, so callers should not depend on getting a particular
                    // list class back.
                    ObjectCreator = null,
                    SerializeHandler = IReadOnlyListDatumSerializeHandler
                };
    
                // CreateIEnumerableInfo treats the type as an enumerable of Datum, and Datum's own
                // metadata from these options handles each element.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateIEnumerableInfo<global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>, global::Welsatro.Shared.Dtos.Statistics.Datum>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }
    
            // Ties the list metadata to this context so the array handler below can be chosen for
            // writing.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        // Writes the list as an array and hands each element to DatumSerializeHandler, so a Datum
        // is written the same way inside a list as on its own. An empty list produces [] and a
        // null list produces null. Three items produce three objects in the order the list
        // enumerates them.
        private void IReadOnlyListDatumSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::System.Collections.Generic.IReadOnlyList<global::Welsatro.Shared.Dtos.Statistics.Datum>? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartArray();
            foreach (global::Welsatro.Shared.Dtos.Statistics.Datum item in value)
            {
                // Every element, a null one included, is passed to the element handler as it is.
                // This loop filters nothing, so the element handler decides what each item turns
                // into.
                DatumSerializeHandler(writer, item);
            }
            writer.WriteEndArray();
        }
    

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.Analytics>> ListAnalytics
        {
            // Lazy caching for List<Analytics>: the first access resolves the metadata through
            // Options and stores it in _ListAnalytics, and later accesses return that stored
            // instance.
            get => _ListAnalytics ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.Analytics>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<global::Welsatro.Shared.Dtos.Analytics.Analytics>));
        }
    }
}
