/*
 * Describes to Entity Framework Core, as a prebuilt runtime model, how the nested
 * OfflineLiveSessionAttendance class of PlaylistReport is stored. Create adds the entity type to
 * the given RuntimeModel and registers seven properties, each bound to its public property and its
 * auto-property backing field, then makes Id the primary key. CreateAnnotations is a separate step
 * that attaches the relational mapping, naming the table and leaving schema, view, function and
 * SQL-query mappings unset. Create must run first, because CreateAnnotations works on the
 * RuntimeEntityType that Create returns.
 */
#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    using System;
    using System.Reflection;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

    [EntityFrameworkInternal]
    public class OfflineLiveSessionAttendanceEntityType
    {
        /// <summary>
        /// Pass a baseEntityType only when this entity inherits from another mapped type; with the
        /// default null it is a root type. The propertyCount of 7 and keyCount of 1 size the type
        /// up front, so they must match the AddProperty and AddKey calls below if a property or key
        /// is added or removed.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The entity name is the CLR full name, where '+' separates the nested class from its
            // containing PlaylistReport class.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport+OfflineLiveSessionAttendance",
                typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance),
                baseEntityType,
                propertyCount: 7,
                keyCount: 1);

            // PreferField makes EF read and write the backing field directly instead of going
            // through the property's getter and setter. With ValueGenerated.OnAdd, EF can supply
            // the key when an entity is added with an unset Id, and afterSaveBehavior Throw makes
            // changing Id on an already saved entity fail.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(Guid),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: false,
                valueGenerated: ValueGenerated.OnAdd,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Date is the only property here declared nullable, so an attendance row may have no
            // date.
            var date = runtimeEntityType.AddProperty(
                "Date",
                typeof(DateTime?),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("Date", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<Date>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);

            // LocalUserId is a non-nullable int and is kept apart from UserId below; both are
            // stored as independent columns.
            var localUserId = runtimeEntityType.AddProperty(
                "LocalUserId",
                typeof(int),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("LocalUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<LocalUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0);

            // Unlike Id, PlaylistId is never generated and stays writable after save, so it can be
            // reassigned and then persisted as an ordinary value.
            var playlistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // SessionName and Status are strings with no nullability or length set here, so both
            // follow the provider's defaults for string columns.
            var sessionName = runtimeEntityType.AddProperty(
                "SessionName",
                typeof(string),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("SessionName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<SessionName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: null);

            var status = runtimeEntityType.AddProperty(
                "Status",
                typeof(string),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("Status", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<Status>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: null);

            var userId = runtimeEntityType.AddProperty(
                "UserId",
                typeof(int),
                propertyInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineLiveSessionAttendance).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0);

            // The key contains only Id, so two rows with the same Id conflict even when their
            // other values differ.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);

            return runtimeEntityType;
        }

        /// <summary>
        /// Adds the relational annotations that the provider reads when it builds the table mapping
        /// and SQL.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // The null FunctionName, Schema, SqlQuery, ViewName and ViewSchema annotations mean
            // the entity is not mapped to a function, SQL query or view, and its table uses the
            // default schema.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Queries and saves go against the OfflineLiveSessionAttendance table, so renaming
            // that table requires changing this value.
            runtimeEntityType.AddAnnotation("Relational:TableName", "OfflineLiveSessionAttendance");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
