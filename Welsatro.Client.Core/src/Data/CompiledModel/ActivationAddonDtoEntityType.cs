/*
 * Describes the ActivationAddonDto type to Entity Framework Core as ready-made runtime metadata,
 * so the model does not have to be built by convention at startup. Create registers the entity
 * type on a RuntimeModel with its twenty scalar properties and a composite primary key of Id and
 * PlaylistId. CreateAnnotations then maps it to the ActivationAddons table and hands it to an
 * optional Customize hook. The two methods must run in that order on the same RuntimeEntityType,
 * since the annotations apply to the type that Create returned. Each property is bound by
 * reflection to the DTO's public instance property and to that auto-property's backing field.
 */
namespace Welsatro.Client.Core.Data.CompiledModel
{
    using System;
    using System.Reflection;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

    [global::Microsoft.EntityFrameworkCore.Infrastructure.EntityFrameworkInternal]
    public partial class ActivationAddonDtoEntityType
    {
        /// <summary>
        /// Adds the entity type to the model and returns it. baseEntityType is passed straight
        /// through, so null registers a root type with no inheritance parent. The caller keeps the
        /// returned object so it can pass it to CreateAnnotations.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // propertyCount and keyCount size the type's storage ahead of time and must match the
            // calls below: 20 AddProperty calls, from Id through WatchTime, and 1 AddKey. Adding
            // or removing a DTO property means changing both the call and the count.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto",
                typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto),
                baseEntityType,
                propertyCount: 20,
                keyCount: 1);

            // Id is half of the key. PropertySaveBehavior.Throw makes EF Core throw if a tracked
            // entity's Id is changed after it has been saved. Sentinel 0 is the value EF Core
            // reads as "not set" when it checks whether a key value was supplied. DeclaredOnly
            // limits the reflection lookup to members declared on ActivationAddonDto itself, so an
            // inherited member with the same name is not found.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<Id>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);

            // PlaylistId is the other half of the composite key and also uses Throw, so neither
            // key part may change once a row is saved. Two rows may share an Id as long as their
            // PlaylistId differs, and two rows may share a PlaylistId as long as their Id differs.
            var playlistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("PlaylistId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<PlaylistId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Nullable CLR types such as int? are declared nullable: true with no sentinel, so
            // null is both allowed in the column and treated as the unset value.
            var additionalViews = runtimeEntityType.AddProperty(
                "AdditionalViews",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("AdditionalViews", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<AdditionalViews>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // ContentId is a non-nullable Guid that is not part of the key. It has no
            // afterSaveBehavior, so it can be changed after saving, and its sentinel is given the
            // same way as for PlaylistId.
            var contentId = runtimeEntityType.AddProperty(
                "ContentId",
                typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("ContentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<ContentId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Strings are reference types, so nullable: true lets this column accept null. Nothing
            // in this metadata sets a maximum length.
            var contentMediaName = runtimeEntityType.AddProperty(
                "ContentMediaName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("ContentMediaName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<ContentMediaName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // EContentType is mapped as a plain int rather than an enum. The column holds whatever
            // integer the DTO carries, and no value conversion is configured.
            var eContentType = runtimeEntityType.AddProperty(
                "EContentType",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("EContentType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<EContentType>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: 0);

            var examAttempt = runtimeEntityType.AddProperty(
                "ExamAttempt",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("ExamAttempt", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<ExamAttempt>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // ExamId is required in the same way as ContentId: a non-nullable Guid outside the key
            // that can still be edited after saving.
            var examId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("ExamId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<ExamId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            var examName = runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("ExamName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<ExamName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // Both date properties are DateTime? with no value converter here. Their storage
            // format therefore follows the database provider's default DateTime mapping.
            var insertDate = runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("InsertDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<InsertDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            var insertUserId = runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("InsertUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<InsertUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // IsActive is an int? rather than a bool, so it can hold null or any integer, not just
            // two states.
            var isActive = runtimeEntityType.AddProperty(
                "IsActive",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("IsActive", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<IsActive>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // LocalId is a non-nullable int outside the key. Unlike Id, it may be changed after
            // saving, and sentinel 0 marks it as unset.
            var localId = runtimeEntityType.AddProperty(
                "LocalId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("LocalId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<LocalId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: 0);

            var playlistName = runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("PlaylistName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<PlaylistName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // SerialKey and SerialKeysName are separate optional strings, and SerialKeyId is an
            // optional int. This type declares no foreign key, so none of them is tied to another
            // entity.
            var serialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("SerialKey", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<SerialKey>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            var serialKeyId = runtimeEntityType.AddProperty(
                "SerialKeyId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("SerialKeyId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<SerialKeyId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            var serialKeysName = runtimeEntityType.AddProperty(
                "SerialKeysName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("SerialKeysName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<SerialKeysName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            var updateDate = runtimeEntityType.AddProperty(
                "UpdateDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("UpdateDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<UpdateDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            var updateUserId = runtimeEntityType.AddProperty(
                "UpdateUserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("UpdateUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<UpdateUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // WatchTime is stored as a nullable double, so fractional values are kept as floating
            // point.
            var watchTime = runtimeEntityType.AddProperty(
                "WatchTime",
                typeof(double?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetProperty("WatchTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto).GetField("<WatchTime>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // Listing Id before PlaylistId fixes the order of the composite key. A lookup by key
            // must supply values in this order, for example Find(5, playlistGuid).
            var key = runtimeEntityType.AddKey(
                new[] { id, playlistId });
            // Making this key primary makes it the identity EF Core uses to track entities. Two
            // DTO instances with equal Id and PlaylistId cannot both be tracked in one context.
            runtimeEntityType.SetPrimaryKey(key);

            // The returned type has its properties and key but no table mapping yet. The mapping
            // is added only when CreateAnnotations runs on this same object.
            return runtimeEntityType;
        }

        /// <summary>
        /// Attaches the relational mapping first and runs the Customize hook last. Any
        /// customization therefore sees the annotations set here and can override them.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // Null function name, SQL query, view name and view schema state outright that the
            // type uses none of those sources, which leaves the table as its only mapping.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema leaves the table in the database provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // All queries and saves for this type target the ActivationAddons table.
            runtimeEntityType.AddAnnotation("Relational:TableName", "ActivationAddons");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);

            // Customize runs after every annotation is in place, so it has the final say over the
            // mapping.
            Customize(runtimeEntityType);
        }

        /// <summary>
        /// A void partial method with no access modifier. If no other part of the class implements
        /// it, the call in CreateAnnotations is removed and that method ends after the annotations.
        /// </summary>
        static partial void Customize(RuntimeEntityType runtimeEntityType);
    }
}
