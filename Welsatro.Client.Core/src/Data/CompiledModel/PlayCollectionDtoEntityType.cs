/*
 * Describes the PlayCollectionDto class to Entity Framework Core as a prebuilt runtime model
 * entry, so a context using this model can map the class without running its model-building
 * conventions. Create adds the entity type to a RuntimeModel, registers its 17 scalar properties
 * with both the public property and the auto-property backing field, and makes LocalId the primary
 * key. CreateAnnotations then attaches relational settings that map the type to the
 * PlayCollections table. The caller has to run Create first and pass its returned instance to
 * CreateAnnotations, because the annotations are stored on that same entity type object.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// The EntityFrameworkInternal attribute marks this class as part of the EF Core internal
    /// surface, so the Runtime* APIs it calls can change shape between EF Core releases and this
    /// class may need rebuilding to match.
    /// </summary>
    [EntityFrameworkInternal]
    public class PlayCollectionDtoEntityType
    {
        /// <summary>
        /// Registers the entity on the given model and returns it. A non-null baseEntityType would
        /// make PlayCollectionDto a derived type in an inheritance hierarchy; the default null
        /// makes it a root type with its own key.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The string is the entity type name the model looks the type up by, and the CLR type
            // ties it to the DTO class. The counts tell the model to expect 17 properties and one
            // key, which matches the AddProperty and AddKey calls below; keep them in step when a
            // property or key is added or removed.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Playlists.PlayCollectionDto",
                typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto),
                baseEntityType,
                propertyCount: 17,
                keyCount: 1);

            // LocalId is kept in a variable because the key below needs the property object. With
            // ValueGenerated.OnAdd and a sentinel of 0, a new entity whose LocalId is 0 counts as
            // unset and gets a generated value on insert, while one set to 5 is inserted as 5
            // (beforeSaveBehavior Save). Once saved, afterSaveBehavior Throw makes any change to
            // LocalId raise an exception instead of updating the row.
            var localId = runtimeEntityType.AddProperty(
                "LocalId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("LocalId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<LocalId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                valueGenerated: ValueGenerated.OnAdd,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);
            // Each property passes both the PropertyInfo and the compiler-named backing field, so
            // EF Core can read and write the field directly instead of going through the setter.
            // DeclaredOnly means the lookups find only members declared on PlayCollectionDto
            // itself, not ones inherited from a base class.
            runtimeEntityType.AddProperty(
                "CollectionCount",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("CollectionCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<CollectionCount>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // DisplayName and Name are separate nullable string properties; neither carries a
            // length limit here, so the column size is left to the provider default.
            runtimeEntityType.AddProperty(
                "DisplayName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("DisplayName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<DisplayName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // Id is a required int but, unlike LocalId, has no value generation and is not part of
            // the key, so whatever value the object holds, 0 included, is written as is.
            runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<Id>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                sentinel: 0);
            // InsertDate, InsertUserId, UpdateDate and UpdateUserId are all nullable and have no
            // value generation, so nothing in this mapping fills them; they are saved with
            // whatever the object holds.
            runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("InsertDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<InsertDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("InsertUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<InsertUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // IsActive is mapped as a nullable int, not a bool, so the column holds integer values
            // and null is allowed.
            runtimeEntityType.AddProperty(
                "IsActive",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("IsActive", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<IsActive>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // LocalPlaylistId is a required Guid. A sentinel is set for it, but because no value
            // generation is configured, the sentinel only matters where EF Core checks whether the
            // property holds its unset value.
            runtimeEntityType.AddProperty(
                "LocalPlaylistId",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("LocalPlaylistId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<LocalPlaylistId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            // LocalUserId is a required int with sentinel 0 and no value generation, so a 0 is
            // stored as a plain 0 rather than triggering a generated value.
            runtimeEntityType.AddProperty(
                "LocalUserId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("LocalUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<LocalUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                sentinel: 0);
            runtimeEntityType.AddProperty(
                "Name",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<Name>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // ParentId and SortOrder are plain nullable ints. No relationship is declared for
            // ParentId in this type, so the mapping does not enforce that it points at another
            // row.
            runtimeEntityType.AddProperty(
                "ParentId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("ParentId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<ParentId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            runtimeEntityType.AddProperty(
                "SortOrder",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("SortOrder", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<SortOrder>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // TenantId is a nullable Guid, so rows may be stored without a tenant value.
            runtimeEntityType.AddProperty(
                "TenantId",
                typeof(Guid?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("TenantId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<TenantId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // TotalContentInCollection and CollectionCount are stored columns like any other here;
            // the mapping does not compute or keep them in sync with anything.
            runtimeEntityType.AddProperty(
                "TotalContentInCollection",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("TotalContentInCollection", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<TotalContentInCollection>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            runtimeEntityType.AddProperty(
                "UpdateDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("UpdateDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<UpdateDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            runtimeEntityType.AddProperty(
                "UpdateUserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("UpdateUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<UpdateUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // UserId is nullable and separate from the required LocalUserId above; the two are
            // mapped as independent columns.
            runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetProperty("UserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayCollectionDto).GetField("<UserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // The key holds only LocalId. A key has to exist on the entity type before it can be
            // made primary, which is why AddKey comes before SetPrimaryKey.
            var key = runtimeEntityType.AddKey(
                new[] { localId });
            // Setting the primary key is what lets the change tracker identify instances. Two
            // tracked objects with the same LocalId clash, and the afterSaveBehavior Throw on
            // LocalId keeps the key from changing after the row is saved.
            runtimeEntityType.SetPrimaryKey(key);

            // The returned instance is the one CreateAnnotations expects, so callers keep it and
            // pass it on instead of looking the type up again.
            return runtimeEntityType;
        }

        /// <summary>
        /// Adds relational mapping metadata to an entity type already built by Create; calling it
        /// on a different entity type would map that type to the same table.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // A null function name means the type is not read through a database function.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema leaves the table in the provider's default schema instead of a named
            // one.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            // A null SQL query means rows come from the table itself, not from a raw SQL
            // definition.
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // This is the only annotation with a value: reads and writes for PlayCollectionDto go
            // to the PlayCollections table, and renaming the table in the database needs this
            // string changed to match.
            runtimeEntityType.AddAnnotation("Relational:TableName", "PlayCollections");
            // With no view name, the type is mapped to the table for queries as well as for saves.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            // The view schema is null to go with the null view name, since there is no view to
            // place in a schema.
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
