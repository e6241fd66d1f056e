/*
 * Describes the LiveSessionInfo type to Entity Framework Core as a ready-built runtime entity
 * type, so the offline context can map it without running the model-building conventions. Create
 * adds the type with its eight properties, makes LocalId the primary key and returns the entity
 * type. CreateAnnotations must then be called on that returned object to attach the relational
 * mapping to the LiveSessionInfos table. Neither method keeps state of its own; everything they
 * add is owned by the RuntimeModel that is passed in.
 */
#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// Marked as an EF Core internal API, so application code is not meant to call it directly and
    /// its shape follows the EF Core package rather than the application.
    /// </summary>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.EntityFrameworkInternal]
    public class LiveSessionInfoEntityType
    {
        /// <summary>
        /// The one call site shown passes only the model, so baseEntityType stays null and
        /// LiveSessionInfo is registered with no base type in any inheritance hierarchy.
        /// </summary>
        public static global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType Create(global::Microsoft.EntityFrameworkCore.Metadata.RuntimeModel model, global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType baseEntityType = null)
        {
            // propertyCount 8 and keyCount 1 presize the entity's collections and match the eight
            // AddProperty calls and the single AddKey below. Adding or removing a property means
            // changing these counts as well.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo",
                typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo),
                baseEntityType,
                propertyCount: 8,
                keyCount: 1);

            // LocalId is the store-generated key. ValueGenerated.OnAdd with sentinel 0 means an
            // entity whose LocalId is still 0 is treated as new and gets its value from the
            // database on insert. PropertySaveBehavior.Throw makes any change to it after saving
            // throw. The backing-field lookup lets EF read and write the auto-property's field
            // directly instead of going through the setter.
            var localId = runtimeEntityType.AddProperty("LocalId", typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("LocalId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<LocalId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                valueGenerated: global::Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.OnAdd,
                afterSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw,
                sentinel: 0);
            // ExpiryDate, PlaylistId, PlaylistName and ReleaseDate pass nullable: true and so map
            // to columns that accept NULL. Properties without it, such as LiveSessionName, are
            // treated as required.
            var expiryDate = runtimeEntityType.AddProperty("ExpiryDate", typeof(global::System.Nullable<global::System.DateTime>),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("ExpiryDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<ExpiryDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            // LiveSessionId is a required Guid with no value generation, so its value must be
            // supplied by the application; it is not part of the key.
            var liveSessionId = runtimeEntityType.AddProperty("LiveSessionId", typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("LiveSessionId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<LiveSessionId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: new global::System.Guid("00000000-0000-0000-0000-000000000000"));
            var liveSessionName = runtimeEntityType.AddProperty("LiveSessionName", typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("LiveSessionName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<LiveSessionName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly));
            // LocalUserId is an ordinary int column with sentinel 0 and no value generation; no
            // foreign key is attached to it anywhere in this model.
            var localUserId = runtimeEntityType.AddProperty("LocalUserId", typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("LocalUserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<LocalUserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                sentinel: 0);
            var playlistId = runtimeEntityType.AddProperty("PlaylistId", typeof(global::System.Nullable<global::System.Guid>),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("PlaylistId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<PlaylistId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            var playlistName = runtimeEntityType.AddProperty("PlaylistName", typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("PlaylistName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<PlaylistName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);
            var releaseDate = runtimeEntityType.AddProperty("ReleaseDate", typeof(global::System.Nullable<global::System.DateTime>),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetProperty("ReleaseDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo).GetField("<ReleaseDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // The key is built from LocalId alone and then promoted to primary key, which is why
            // it must come after the LocalId property has been added.
            var key = runtimeEntityType.AddKey(
                new[] { localId });
            runtimeEntityType.SetPrimaryKey(key);

            // The caller keeps this object and later passes it to CreateAnnotations, so both steps
            // act on the same entity type.
            return runtimeEntityType;
        }

        public static void CreateAnnotations(global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType runtimeEntityType)
        {
            // Null function name, schema, SQL query, view name and view schema leave the type
            // mapped only to a table, in the provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Rows are read from and written to the LiveSessionInfos table. Changing this name
            // without a matching database change would point every query at a table that does not
            // exist.
            runtimeEntityType.AddAnnotation("Relational:TableName", "LiveSessionInfos");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
