/*
 * Describes the SerialkeyMedium entity to an EF Core runtime model. Create builds the entity type
 * with its sixteen properties, a two-column primary key and an index on SerialKey.
 * CreateForeignKey1 links those rows to a principal entity through SerialKey and gives the
 * principal a collection navigation. CreateAnnotations maps the type to the "SerialkeyMedia"
 * table. Create must run first, because CreateForeignKey1 finds the SerialKey property by name on
 * the type that Create built and on the principal, and the principal must already have a key made
 * of SerialKey alone.
 */
namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// EF Core's analyzers flag any use of a type with this attribute from application code.
    /// Application code is expected to reach this class only through the model that holds it, not
    /// by calling it directly.
    /// </summary>
    [Microsoft.EntityFrameworkCore.Infrastructure.EntityFrameworkInternal]
    public class SerialkeyMediumEntityType
    {
        /// <summary>
        /// Registers the entity type and returns it, so the caller can pass the same instance to
        /// CreateForeignKey1 as the dependent and to CreateAnnotations. With baseEntityType left
        /// null, the type is a root with no inherited properties, and no discriminator is set.
        /// </summary>
        public static Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType Create(Microsoft.EntityFrameworkCore.Metadata.RuntimeModel model, Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType baseEntityType = null)
        {
            // The counts are sizing hints that match what this class adds: sixteen properties and
            // one key and one unnamed index in Create, and one foreign key in CreateForeignKey1.
            // Snapshot tracking means EF copies the original values when an entity is attached and
            // finds changes by comparing against that copy, so SerialkeyMedium does not have to
            // raise change notifications.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium",
                typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium),
                baseEntityType,
                sharedClrType: false,
                discriminatorProperty: null,
                changeTrackingStrategy: Microsoft.EntityFrameworkCore.ChangeTrackingStrategy.Snapshot,
                indexerPropertyInfo: (System.Reflection.PropertyInfo)null,
                propertyBag: false,
                discriminatorValue: null,
                propertyCount: 16,
                foreignKeyCount: 1,
                unnamedIndexCount: 1,
                namedIndexCount: 0,
                keyCount: 1,
                triggerCount: 0);

            // First half of the primary key. The CLR type is int? but nullable is false, so the
            // column is non-nullable. PreferField makes EF read and write the auto-property
            // backing field instead of the Id accessors. Because afterSaveBehavior is Throw,
            // changing Id on an entity that has already been saved and then saving again raises an
            // error rather than rewriting a key value.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("Id", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<Id>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw);

            // Second half of the primary key, and also the foreign key column that
            // CreateForeignKey1 uses. Like Id, it is required and cannot be modified after save.
            // That matters in two ways: moving a medium to another principal cannot be done by
            // editing SerialKey, and a null SerialKey fails both the key and the required
            // relationship.
            var serialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("SerialKey", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<SerialKey>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: false,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw);

            // Optional value. Its before-save and after-save behaviors are both Save, so later
            // edits are written on update, unlike the two key properties above. The properties
            // from here to SerialKeyId follow the same nullable, writable pattern.
            var contentId = runtimeEntityType.AddProperty(
                "ContentId",
                typeof(System.Guid?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("ContentId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<ContentId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var contentName = runtimeEntityType.AddProperty(
                "ContentName",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("ContentName", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<ContentName>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // Kept as a plain nullable int. No converter is attached, so the column holds the raw
            // integer that the CLR property carries.
            var eContentType = runtimeEntityType.AddProperty(
                "EContentType",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("EContentType", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<EContentType>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var examId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(System.Guid?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("ExamId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<ExamId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var examName = runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("ExamName", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<ExamName>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // The only property with a value converter. DateTimeOffsetToBinaryConverter packs the
            // UTC ticks and the offset into one long, so the column holds a 64-bit integer. A null
            // InsertDate stays null and is not converted. Raw SQL or tools that read this column
            // see the packed number, not a readable date.
            var insertDate = runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(System.DateTimeOffset?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("InsertDate", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<InsertDate>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                valueConverter: new Microsoft.EntityFrameworkCore.Storage.ValueConversion.DateTimeOffsetToBinaryConverter());

            var insertUserId = runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("InsertUserId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<InsertUserId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // An int? rather than a bool. This model does not check the value, so any integer or
            // null can be stored.
            var isActive = runtimeEntityType.AddProperty(
                "IsActive",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("IsActive", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<IsActive>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // A free-form string. This model imposes no format or length limit on it.
            var keyGenAsAllowedDevices = runtimeEntityType.AddProperty(
                "KeyGenAsAllowedDevices",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("KeyGenAsAllowedDevices", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<KeyGenAsAllowedDevices>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var keyGenAsId = runtimeEntityType.AddProperty(
                "KeyGenAsId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("KeyGenAsId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<KeyGenAsId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // A nullable Guid. No relationship in this class uses it, so nothing enforces that it
            // points to an existing row.
            var liveSessionId = runtimeEntityType.AddProperty(
                "LiveSessionId",
                typeof(System.Guid?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("LiveSessionId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<LiveSessionId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var liveSessionName = runtimeEntityType.AddProperty(
                "LiveSessionName",
                typeof(string),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("LiveSessionName", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<LiveSessionName>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            var order = runtimeEntityType.AddProperty(
                "Order",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("Order", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<Order>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // Despite its name, this is an ordinary nullable int and has no part in the
            // relationship. The foreign key in CreateForeignKey1 is built on the string SerialKey,
            // so keeping SerialKeyId in step with SerialKey is up to whatever code sets it.
            var serialKeyId = runtimeEntityType.AddProperty(
                "SerialKeyId",
                typeof(int?),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetProperty("SerialKeyId", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium).GetField("<SerialKeyId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                propertyAccessMode: Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                beforeSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save);

            // The key is the pair (Id, SerialKey), in that order. Uniqueness holds only for the
            // combination, so two rows may share an Id if their SerialKey values differ. Both
            // properties must already be added above, because AddKey takes the property objects
            // rather than names.
            var key = runtimeEntityType.AddKey(
                new[] { id, serialKey });
            // Marks this key as the primary key. It is the one key counted by keyCount, and change
            // tracking uses it to tell entity instances apart.
            runtimeEntityType.SetPrimaryKey(key);

            // The index is non-unique because many media rows can share one SerialKey. It is
            // needed because SerialKey is the second column of the primary key, so the key's index
            // cannot serve lookups by SerialKey alone. This index backs the foreign key joins from
            // CreateForeignKey1. Its one column makes up the unnamed index counted above.
            var index = runtimeEntityType.AddIndex(
                new[] { serialKey },
                unique: false);

            // Returns the type without a foreign key and without table annotations. Those are
            // added only when the caller goes on to run CreateForeignKey1 and CreateAnnotations on
            // it.
            return runtimeEntityType;
        }

        /// <summary>
        /// Sets up a one-to-many relationship. declaringEntityType must be the type returned by
        /// Create, and principalEntityType must have a key on exactly its own SerialKey property,
        /// or the FindKey lookup below will find nothing. The navigation's property info is taken
        /// from ActivationDetail, so principalEntityType is expected to be that type's entity.
        /// </summary>
        public static Microsoft.EntityFrameworkCore.Metadata.RuntimeForeignKey CreateForeignKey1(Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType declaringEntityType, Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType principalEntityType)
        {
            // Dependent SerialKey values point to the principal's SerialKey key. Cascade means
            // deleting a principal also deletes its SerialkeyMedium rows. unique false allows many
            // dependents per principal. required true means each dependent must have a non-null
            // SerialKey that matches a principal.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("SerialKey") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("SerialKey") }),
                principalEntityType,
                deleteBehavior: Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade,
                unique: false,
                required: true);

            // The navigation exists only on the principal side (onDependent false), as
            // ActivationDetail.SerialkeyMedia, typed as List<SerialkeyMedium>. No inverse
            // navigation is added to SerialkeyMedium here, so code holding a medium reaches its
            // principal only through SerialKey. Because eagerLoaded is false, queries do not fill
            // this list unless they use Include or lazy loading is turned on in the context.
            var serialkeyMedia = principalEntityType.AddNavigation("SerialkeyMedia",
                runtimeForeignKey,
                onDependent: false,
                typeof(System.Collections.Generic.List<Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium>),
                propertyInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail).GetProperty("SerialkeyMedia", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance),
                fieldInfo: typeof(Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail).GetField("<SerialkeyMedia>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                eagerLoaded: false,
                lazyLoadingEnabled: true);

            // Returns the foreign key. The navigation is already attached to the principal, so the
            // caller needs no further step to wire the relationship.
            return runtimeForeignKey;
        }

        /// <summary>
        /// Adds the relational annotations that providers read when they build SQL for this type.
        /// The only non-null one is the table name.
        /// </summary>
        public static void CreateAnnotations(Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType runtimeEntityType)
        {
            // A null FunctionName means the type is not mapped to a table-valued function.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema leaves the table in the provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            // A null SqlQuery means rows come from the table, not from a raw SQL query.
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name is the plural "SerialkeyMedia", not the class name SerialkeyMedium.
            // Hand-written SQL and migrations must use this name.
            runtimeEntityType.AddAnnotation("Relational:TableName", "SerialkeyMedia");
            // A null ViewName means no view is mapped, so reads and writes both go to the table
            // named above.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            // ViewSchema is also null, which matches the absence of a mapped view.
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
