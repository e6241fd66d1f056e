/*
 * Builds Entity Framework Core runtime metadata for the SerialkeyPlaylist class. Create registers
 * the entity type with its eleven columns, a composite primary key of PlaylistId and SerialKey,
 * and an index on SerialKey. CreateForeignKey1 ties SerialKey to the principal type's SerialKey
 * key and gives the principal a collection navigation. CreateAnnotations maps the type to the
 * SerialkeyPlaylists table. Create must run for both this type and the principal before
 * CreateForeignKey1, because that method looks up properties and the principal's key by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Shared.Dtos.SerialKeyActivation;

namespace Welsatro.Client.Core.Data.CompiledModel
{
    [EntityFrameworkInternal]
    public class SerialkeyPlaylistEntityType
    {
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // These counts reserve space and must match what is added. There are eleven
            // AddProperty calls below, one key, one unnamed index, and one foreign key from
            // CreateForeignKey1. The navigation count is zero because the only navigation is added
            // to the principal type. Adding or removing a property means updating propertyCount.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist",
                typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist),
                baseEntityType,
                propertyCount: 11,
                navigationCount: 0,
                foreignKeyCount: 1,
                unnamedIndexCount: 1,
                keyCount: 1);

            // PlaylistId is kept in a variable because it forms the primary key below.
            // PropertySaveBehavior.Throw makes changing it on an already saved entity raise an
            // error instead of rewriting the key.
            var PlaylistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            // SerialKey has no nullable argument, so it is required. It is the second key column,
            // the indexed column, and the foreign key column that CreateForeignKey1 finds by name.
            // Like PlaylistId, it throws if modified after saving.
            var SerialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("SerialKey", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<SerialKey>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                afterSaveBehavior: PropertySaveBehavior.Throw);
            // PreferField makes the context read and write the auto-property's backing field
            // directly, so any logic in the property accessors is bypassed during materialization
            // and change tracking.
            runtimeEntityType.AddProperty(
                "Id",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // The converter stores the DateTimeOffset as a single long in the database and
            // converts it back on read. A null value stays null.
            runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("InsertDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<InsertDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("InsertUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<InsertUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // IsActive is a nullable int, not a bool, so the column holds whatever integer is
            // assigned and is not limited to 0 and 1.
            runtimeEntityType.AddProperty(
                "IsActive",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("IsActive", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<IsActive>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "KeyGenAsAllowedDevices",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("KeyGenAsAllowedDevices", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<KeyGenAsAllowedDevices>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "KeyGenAsId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("KeyGenAsId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<KeyGenAsId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("PlaylistName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<PlaylistName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "SerialKeyId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("SerialKeyId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<SerialKeyId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "TotalAllowedDuration",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetProperty("TotalAllowedDuration", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist).GetField("<TotalAllowedDuration>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);

            // Key column order is PlaylistId, then SerialKey. The same playlist id may appear
            // under different serial keys, but a repeated pair is a duplicate key.
            var key = runtimeEntityType.AddKey(
                new[] { PlaylistId, SerialKey });
            runtimeEntityType.SetPrimaryKey(key);

            // The primary key starts with PlaylistId, so this separate index on SerialKey alone
            // serves lookups and cascades that go through the foreign key column.
            var index = runtimeEntityType.AddIndex(
                new[] { SerialKey });

            return runtimeEntityType;
        }

        /// <summary>
        /// The principal must already have a key made of its SerialKey property alone, because
        /// FindKey matches that exact property list. Cascade with required set means deleting a
        /// principal row also deletes every playlist row carrying its serial key.
        /// </summary>
        public static RuntimeForeignKey CreateForeignKey1(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("SerialKey") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("SerialKey") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.Cascade,
                required: true);

            // The navigation lives on the principal (onDependent is false) as a List of playlists,
            // read through the SerialkeyPlaylist property declared on ActivationDetail. The
            // playlist side has no navigation back to the principal.
            var SerialkeyPlaylist = principalEntityType.AddNavigation("SerialkeyPlaylist",
                runtimeForeignKey,
                onDependent: false,
                typeof(List<Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist>),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail).GetProperty("SerialkeyPlaylist", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail).GetField("<SerialkeyPlaylist>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));

            return runtimeForeignKey;
        }

        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // Null annotations mark that the type maps to no function, schema, SQL query or view.
            // That leaves the SerialkeyPlaylists table, with no explicit schema, as its only
            // mapping.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            runtimeEntityType.AddAnnotation("Relational:TableName", "SerialkeyPlaylists");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
