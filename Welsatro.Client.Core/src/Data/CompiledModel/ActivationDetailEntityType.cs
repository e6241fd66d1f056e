/*
 * Registers the ActivationDetail class as an Entity Framework Core runtime entity type, so that
 * the model is available prebuilt rather than discovered through conventions when a context
 * starts. Create adds the type to a RuntimeModel and binds eighteen properties to the class's
 * auto-properties through reflection. It then makes SerialKey the single primary key.
 * CreateAnnotations is given the RuntimeEntityType that Create returned and attaches the
 * relational mapping that sends the entity to the Activations table.
 */
namespace Welsatro.Client.Core.Data.CompiledModel
{
    using System;
    using System.Reflection;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Storage;
    using Microsoft.EntityFrameworkCore.ValueGeneration;
    using Welsatro.Shared.Dtos.SerialKeyActivation;

    /// <summary>
    /// Holds no state; both members are static and work only on the model objects passed in.
    /// </summary>
    [EntityFrameworkInternal]
    public class ActivationDetailEntityType
    {
        /// <summary>
        /// Called once per RuntimeModel build with the model being assembled. The optional base
        /// type is handed straight to AddEntityType, so passing null registers ActivationDetail as
        /// a root type.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType? baseEntityType = null)
        {
            // The name string must match the full name of the CLR type, because EF looks entity
            // types up by that name. The count arguments size the entity type's collections up
            // front: propertyCount equals the eighteen AddProperty calls below, and keyCount
            // equals the single AddKey call.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail",
                typeof(ActivationDetail),
                baseEntityType,
                propertyCount: 18,
                navigationCount: 3,
                keyCount: 1);

            // The result is kept in a variable because the key built at the end needs the property
            // object. Each property is bound both to its public getter/setter and to the
            // auto-property's backing field, looked up by the "<Name>k__BackingField" naming
            // pattern. A rename on ActivationDetail makes GetProperty or GetField return null, and
            // the ! only suppresses the nullability warning. nullable false makes a row without a
            // serial key invalid. PropertySaveBehavior.Throw makes EF throw if the key value is
            // changed on an entity after it has been saved.
            var serialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(ActivationDetail).GetProperty("SerialKey", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<SerialKey>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: false,
                afterSaveBehavior: PropertySaveBehavior.Throw);

            // Every property from here on is a nullable value type or a string with nullable true,
            // so only SerialKey is required in a row.
            runtimeEntityType.AddProperty(
                "ActivationId",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("ActivationId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<ActivationId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "AllowAutoRenew",
                typeof(bool?),
                propertyInfo: typeof(ActivationDetail).GetProperty("AllowAutoRenew", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<AllowAutoRenew>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "AllowedDevices",
                typeof(string),
                propertyInfo: typeof(ActivationDetail).GetProperty("AllowedDevices", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<AllowedDevices>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "AllowedSecondScreen",
                typeof(bool?),
                propertyInfo: typeof(ActivationDetail).GetProperty("AllowedSecondScreen", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<AllowedSecondScreen>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            // Stored as a nullable DateTime. A missing expiry is kept as null rather than as
            // DateTime.MinValue.
            runtimeEntityType.AddProperty(
                "DateOfExpiry",
                typeof(DateTime?),
                propertyInfo: typeof(ActivationDetail).GetProperty("DateOfExpiry", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<DateOfExpiry>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            // The property type is the nullable ESerialKeyStatus enum itself, unlike EViewsType
            // and EWatchTimetype below, which are declared as plain int?. Converting the enum to a
            // column type is left to EF's usual handling, since no converter is set here.
            runtimeEntityType.AddProperty(
                "EStatus",
                typeof(Welsatro.Shared.Enums.ESerialKeyStatus?),
                propertyInfo: typeof(ActivationDetail).GetProperty("EStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<EStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "EViewsType",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("EViewsType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<EViewsType>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "EWatchTimetype",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("EWatchTimetype", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<EWatchTimetype>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "KeyGenAsId",
                typeof(string),
                propertyInfo: typeof(ActivationDetail).GetProperty("KeyGenAsId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<KeyGenAsId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "ParallelusageAllowed",
                typeof(bool?),
                propertyInfo: typeof(ActivationDetail).GetProperty("ParallelusageAllowed", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<ParallelusageAllowed>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            // Nullable Guid, so an activation can exist with no PlaylistId.
            runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid?),
                propertyInfo: typeof(ActivationDetail).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "SwitchCount",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("SwitchCount", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<SwitchCount>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "TenantName",
                typeof(string),
                propertyInfo: typeof(ActivationDetail).GetProperty("TenantName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<TenantName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "TotalAllowedDuration",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("TotalAllowedDuration", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<TotalAllowedDuration>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "ValidityInDays",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("ValidityInDays", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<ValidityInDays>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            runtimeEntityType.AddProperty(
                "ViewsPerContent",
                typeof(int?),
                propertyInfo: typeof(ActivationDetail).GetProperty("ViewsPerContent", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<ViewsPerContent>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            // Declared as float?, so WatchTime holds single-precision values and fractional
            // amounts are possible.
            runtimeEntityType.AddProperty(
                "WatchTime",
                typeof(float?),
                propertyInfo: typeof(ActivationDetail).GetProperty("WatchTime", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(ActivationDetail).GetField("<WatchTime>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                nullable: true);

            // Builds the key from the one SerialKey property captured above. Any other property
            // would have to be captured in a variable the same way before it could join a
            // composite key.
            var key = runtimeEntityType.AddKey(
                new[] { serialKey });
            // Promotes that key to the primary key, which is what identity tracking uses. Two
            // tracked ActivationDetail instances with the same SerialKey therefore clash in one
            // context.
            runtimeEntityType.SetPrimaryKey(key);

            return runtimeEntityType;
        }

        /// <summary>
        /// Must run on the object Create returned. The annotation keys are the relational
        /// provider's names for mapping targets, so a typo in a key string would mean the mapping
        /// is simply not read.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // Null for FunctionName and SqlQuery means the entity is not mapped to a database
            // function or a raw SQL query.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema leaves the table in the database's default schema.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Maps the entity to a table named Activations, which differs from the class name
            // ActivationDetail. Queries and saves target this table name.
            runtimeEntityType.AddAnnotation("Relational:TableName", "Activations");
            // Null view name and view schema mean reads come from the Activations table, not from
            // a separate view.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
