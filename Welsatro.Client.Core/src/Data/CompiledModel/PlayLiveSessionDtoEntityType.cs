/*
 * Describes the shape of PlayLiveSessionDto to Entity Framework Core as a prebuilt runtime model,
 * so the mapping is not built by convention at startup. Create registers the entity type on the
 * supplied RuntimeModel, adds its eighteen columns, and makes LocalId the primary key.
 * CreateAnnotations must then receive the RuntimeEntityType that Create returned, and it attaches
 * the relational mapping to the PlayLiveSessions table. Each column is bound through reflection to
 * a public auto-property and its compiler-named backing field, so renaming a DTO property means
 * updating the matching strings here.
 */
using Welsatro.Shared.Dtos.Playlists;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Reflection;

namespace Welsatro.Client.Core.Data.CompiledModel;

#pragma warning disable 219, 612, 618
#nullable disable

/// <summary>
/// Holds only static members that the owning compiled model calls while building itself. The
/// attribute marks the class as internal EF infrastructure rather than an API for application code.
/// </summary>
[EntityFrameworkInternal]
public class PlayLiveSessionDtoEntityType
{
    /// <summary>
    /// Passing a base entity type makes this type a derived type in an inheritance hierarchy, and
    /// null makes it a root type. The #nullable disable above is what lets the default of null
    /// compile without annotations.
    /// </summary>
    public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
    {
        // The propertyCount and keyCount values size the type's internal storage up front, so they
        // must match the eighteen AddProperty calls and the one AddKey call below. If a column is
        // added or removed, these counts must change with it.
        var runtimeEntityType = model.AddEntityType(
            "Welsatro.Shared.Dtos.Playlists.PlayLiveSessionDto",
            typeof(PlayLiveSessionDto),
            baseEntityType,
            propertyCount: 18,
            keyCount: 1);

        // LocalId is kept in a local because the key definition at the end needs the property
        // object. OnAdd with a sentinel of 0 means an entity whose LocalId is still 0 is treated
        // as new, and the database supplies the value. The Throw save behaviour makes EF raise an
        // error if code changes LocalId after the row has been saved.
        var localId = runtimeEntityType.AddProperty(
            "LocalId",
            typeof(int),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("LocalId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<LocalId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            valueGenerated: ValueGenerated.OnAdd,
            afterSaveBehavior: PropertySaveBehavior.Throw,
            sentinel: 0);

        runtimeEntityType.AddProperty(
            "CollectionId",
            typeof(int?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("CollectionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<CollectionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "ContentType",
            typeof(int?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("ContentType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<ContentType>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "DisplayName",
            typeof(string),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("DisplayName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<DisplayName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "EVisibility",
            typeof(Welsatro.Shared.Enums.EVisibility?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("EVisibility", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<EVisibility>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        // DateTimeOffsetToBinaryConverter stores the value as a long that encodes both the ticks
        // and the offset. The column therefore holds integers, and any comparison done in SQL
        // works on that encoded number rather than on a date type.
        runtimeEntityType.AddProperty(
            "ExpiryDate",
            typeof(DateTimeOffset?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("ExpiryDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<ExpiryDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true,
            valueConverter: new DateTimeOffsetToBinaryConverter());

        // Id is an ordinary column with no value generation and no key. Only LocalId is made
        // unique by this model, so two local rows may carry the same Id.
        runtimeEntityType.AddProperty(
            "Id",
            typeof(int),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: 0);

        // A sentinel of false is the CLR default for bool. It is the value EF uses to decide
        // whether IsLocked was explicitly set.
        runtimeEntityType.AddProperty(
            "IsLocked",
            typeof(bool),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("IsLocked", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<IsLocked>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: false);

        // The Guid sentinel is the type's default value, following the same rule as the int and
        // bool sentinels.
        runtimeEntityType.AddProperty(
            "LiveSessionId",
            typeof(Guid),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("LiveSessionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<LiveSessionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

        runtimeEntityType.AddProperty(
            "LiveSessionName",
            typeof(string),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("LiveSessionName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<LiveSessionName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "LocalUserId",
            typeof(int),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("LocalUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<LocalUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: 0);

        runtimeEntityType.AddProperty(
            "Ordering",
            typeof(int?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("Ordering", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<Ordering>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "PlaylistId",
            typeof(Guid),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

        runtimeEntityType.AddProperty(
            "PlaylistName",
            typeof(string),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("PlaylistName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<PlaylistName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        // ReleaseDate uses the same binary converter as ExpiryDate. Both date columns are
        // therefore stored and compared in the same encoded form.
        runtimeEntityType.AddProperty(
            "ReleaseDate",
            typeof(DateTimeOffset?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("ReleaseDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<ReleaseDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true,
            valueConverter: new DateTimeOffsetToBinaryConverter());

        runtimeEntityType.AddProperty(
            "TenantId",
            typeof(Guid),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("TenantId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<TenantId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

        runtimeEntityType.AddProperty(
            "TenantName",
            typeof(string),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("TenantName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<TenantName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        runtimeEntityType.AddProperty(
            "UserId",
            typeof(int?),
            propertyInfo: typeof(PlayLiveSessionDto).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            fieldInfo: typeof(PlayLiveSessionDto).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
            nullable: true);

        // The key is built from the single LocalId property captured above. SetPrimaryKey then
        // promotes that key to the primary key EF uses for identity tracking and for updates.
        var key = runtimeEntityType.AddKey(
            new[] { localId });
        runtimeEntityType.SetPrimaryKey(key);

        return runtimeEntityType;
    }

    /// <summary>
    /// This must run after Create, because it annotates the type that Create returned.
    /// </summary>
    public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
    {
        // A null function name, schema, SQL query, view name and view schema tell the relational
        // provider that the type maps to a plain table. With a null schema, the provider's default
        // schema is used.
        runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
        runtimeEntityType.AddAnnotation("Relational:Schema", null);
        runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
        // This table name is the one the relational provider uses in SQL for this entity. It has
        // to match the table that actually exists in the store.
        runtimeEntityType.AddAnnotation("Relational:TableName", "PlayLiveSessions");
        runtimeEntityType.AddAnnotation("Relational:ViewName", null);
        runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
    }
}
