/*
 * Builds the Entity Framework Core runtime metadata for the DailyUsage DTO and adds it to a
 * RuntimeModel passed in, so the model does not need to be built by reflection over configuration
 * at startup. Create registers the entity type, its eleven properties and a primary key on
 * UsageId, then returns the new RuntimeEntityType. CreateAnnotations then attaches the relational
 * mapping to that same instance. CreateAnnotations only works on an entity type that already
 * exists, so Create has to run first. Neither method keeps any state of its own.
 */
namespace Welsatro.Client.Core.Data.CompiledModel {
    #pragma warning disable 219, 612, 618
    #nullable enable

    /// <summary>
    /// The class has only static members and no fields, so each call works solely on the model or
    /// entity type it is given.
    /// </summary>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.EntityFrameworkInternal]
    public class DailyUsageEntityType
    {
        /// <summary>
        /// Adds the entity type under its full CLR name, with an optional base type, and returns it
        /// once its key is set. The propertyCount of 11 and keyCount of 1 size the metadata up
        /// front and match the eleven AddProperty calls and the single AddKey below. They need to
        /// change together if a property or key is added or removed.
        /// </summary>
        public static Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType Create(Microsoft.EntityFrameworkCore.Metadata.RuntimeModel model, Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType? baseEntityType = null)
        {
            // Every property lookup below uses DeclaredOnly, so it finds only members declared
            // directly on DailyUsage and not inherited ones. It also relies on the compiler-named
            // backing field of each auto-property; renaming a property on the DTO breaks both
            // lookups.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Dashboard.DailyUsage",
                typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage),
                baseEntityType,
                propertyCount: 11,
                keyCount: 1);

            // The handle is kept in a variable because it is needed again to build the key. With
            // OnAdd and a sentinel of 0, an entity whose UsageId is still 0 counts as unsaved and
            // gets a generated value on insert. Any other value is sent as is. Throw as the
            // after-save behavior makes EF raise an exception if the key is changed once the row
            // is saved.
            var usageId = runtimeEntityType.AddProperty(
                "UsageId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UsageId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UsageId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: false,
                valueGenerated: global::Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.OnAdd,
                beforeSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw,
                sentinel: 0);
            // Id is a nullable int separate from UsageId. It is not part of the key and has no
            // value generation, so a null here is stored as null.
            runtimeEntityType.AddProperty(
                "Id",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<Id>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            // PreferField, as on every property, makes EF read and write the backing field
            // directly, bypassing any logic in the property's getter or setter.
            runtimeEntityType.AddProperty(
                "Opens",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("Opens", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<Opens>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("PlaylistId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<PlaylistId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("PlaylistName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<PlaylistName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            // DateTimeOffsetToBinaryConverter stores the value as a 64-bit integer column instead
            // of a native date type, and this is the only property here with a converter. Null
            // values are not passed to the converter and are stored as null.
            runtimeEntityType.AddProperty(
                "UsageDate",
                typeof(global::System.DateTimeOffset?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UsageDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UsageDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new global::Microsoft.EntityFrameworkCore.Storage.ValueConversion.DateTimeOffsetToBinaryConverter());
            // UsageDay is a plain nullable int with no link to UsageDate in this mapping; nothing
            // here keeps the two consistent.
            runtimeEntityType.AddProperty(
                "UsageDay",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UsageDay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UsageDay>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "UserDisplayName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UserDisplayName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UserDisplayName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            runtimeEntityType.AddProperty(
                "UserEmail",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UserEmail", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UserEmail>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            // UserId is only a nullable int column. No foreign key or navigation is declared in
            // this type, so EF does not tie it to any other entity.
            runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("UserId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<UserId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);
            // WatchTime is the last of the eleven properties. Its int? type means a missing value
            // is stored as null rather than as 0.
            runtimeEntityType.AddProperty(
                "WatchTime",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetProperty("WatchTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Dashboard.DailyUsage).GetField("<WatchTime>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly)!,
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);

            // The key is built from the UsageId handle captured earlier, not looked up by name, so
            // it refers to exactly that property object.
            var key = runtimeEntityType.AddKey(
                new[] { usageId });
            // Marking the key as primary is what lets the change tracker identify DailyUsage rows
            // by UsageId when attaching, updating or deleting them.
            runtimeEntityType.SetPrimaryKey(key);
            return runtimeEntityType;
        }

        /// <summary>
        /// Sets the relational annotations that decide where DailyUsage is stored. The null
        /// function, SQL query, view and view-schema annotations leave those mappings unset. The
        /// entity therefore maps only to a table, and with a null schema that table is in the
        /// provider's default schema.
        /// </summary>
        public static void CreateAnnotations(Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name DailyUsageData differs from the CLR type name. SQL generated for this
            // entity targets DailyUsageData, and any hand-written queries have to use that name.
            runtimeEntityType.AddAnnotation("Relational:TableName", "DailyUsageData");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
