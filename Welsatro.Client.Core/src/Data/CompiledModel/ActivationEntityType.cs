/*
 * Describes how the Activation class maps into Entity Framework Core's runtime model, built in
 * three steps that share one RuntimeEntityType. Create registers the entity with its 18
 * properties, a primary key on Id and a unique index on SerialKeyName, then returns the entity.
 * CreateForeignKey1 links SerialKeyName to the principal's key on SerialKey and adds an Activation
 * navigation to the principal. It finds properties by name, so Create must run first.
 * CreateAnnotations then sets the relational mapping, so the entity reads from and writes to the
 * "Activation" table.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.ChangeTracking.Internal;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Shared.Dtos.SerialKeyActivation;

#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// The attribute marks this class as Entity Framework Core infrastructure, not application API.
    /// The class holds no state, only static builders that change the model objects passed to them.
    /// </summary>
    [EntityFrameworkInternal]
    public class ActivationEntityType
    {
        /// <summary>
        /// A null baseEntityType leaves Activation without an inheritance parent. The returned
        /// entity is the one the caller passes as declaringEntityType to CreateForeignKey1 and to
        /// CreateAnnotations.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The counts describe what this entity will hold: 18 AddProperty calls below, one key,
            // one unnamed index, and the one foreign key that CreateForeignKey1 adds later. Keep
            // them in step whenever a property, key, index or relationship is added or removed.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.SerialKeyActivation.Activation",
                typeof(Activation),
                baseEntityType,
                propertyCount: 18,
                foreignKeyCount: 1,
                unnamedIndexCount: 1,
                keyCount: 1);

            // Id is kept in a variable because the primary key below is built from it. OnAdd means
            // the value is produced when the row is inserted, not set by the caller. The Throw
            // save behaviour makes any change to Id after saving fail. Unlike every other
            // property, it is not marked nullable, since a key cannot hold null.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                valueGenerated: ValueGenerated.OnAdd,
                valueGeneratorFactory: null,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                maxLength: null,
                valueConverter: null);
            // Each property binds to a public instance property declared on Activation itself,
            // because DeclaredOnly skips inherited members. It also binds to the auto-property
            // backing field, which lets EF set values without calling the setter. Renaming a
            // property or moving it to a base class makes these lookups return null.
            runtimeEntityType.AddProperty(
                "ActivationDate",
                typeof(DateTime?),
                propertyInfo: typeof(Activation).GetProperty("ActivationDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<ActivationDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // Strings are nullable and have no maxLength, so the column length is left to the
            // provider's default for unbounded text.
            runtimeEntityType.AddProperty(
                "DeviceId",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("DeviceId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<DeviceId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "DisplayName",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("DisplayName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<DisplayName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // EActivationType is an int? with no value converter, so whatever the class holds is
            // stored as a plain integer.
            runtimeEntityType.AddProperty(
                "EActivationType",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("EActivationType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<EActivationType>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // Like the other dates here, ExpiryDate is a nullable DateTime with no converter, so a
            // missing value is stored as NULL.
            runtimeEntityType.AddProperty(
                "ExpiryDate",
                typeof(DateTime?),
                propertyInfo: typeof(Activation).GetProperty("ExpiryDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<ExpiryDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(DateTime?),
                propertyInfo: typeof(Activation).GetProperty("InsertDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<InsertDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("InsertUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<InsertUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "IpAddress",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("IpAddress", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<IpAddress>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // IsActive is an int?, not a bool, so the stored values are integers and no boolean
            // conversion happens.
            runtimeEntityType.AddProperty(
                "IsActive",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("IsActive", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<IsActive>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "MobileNumber",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("MobileNumber", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<MobileNumber>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // SerialKeyId is a plain nullable integer here. The relationship in CreateForeignKey1
            // uses SerialKeyName, not this property.
            runtimeEntityType.AddProperty(
                "SerialKeyId",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("SerialKeyId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<SerialKeyId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            // serialKeyName is captured because the unique index below is built on it, and
            // CreateForeignKey1 later finds it by name for the relationship.
            var serialKeyName = runtimeEntityType.AddProperty(
                "SerialKeyName",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("SerialKeyName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<SerialKeyName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "TenantId",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("TenantId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<TenantId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "UpdateDate",
                typeof(DateTime?),
                propertyInfo: typeof(Activation).GetProperty("UpdateDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<UpdateDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "UpdateUserId",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("UpdateUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<UpdateUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(Activation).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);
            runtimeEntityType.AddProperty(
                "UserName",
                typeof(string),
                propertyInfo: typeof(Activation).GetProperty("UserName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Activation).GetField("<UserName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                maxLength: null,
                valueConverter: null);

            // The key covers Id alone. Registering it as primary is what ties entity identity and
            // change tracking to that one column.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);
            // Because the index is unique, no two Activation rows can share a SerialKeyName. This
            // matches the unique foreign key on that property, which makes the relationship
            // one-to-one.
            runtimeEntityType.AddIndex(
                new[] { serialKeyName },
                unique: true);

            return runtimeEntityType;
        }

        /// <summary>
        /// Preconditions: declaringEntityType must already hold SerialKeyName, added by Create.
        /// principalEntityType must define a key over its SerialKey property, or FindKey returns
        /// null and the relationship cannot form.
        /// </summary>
        public static RuntimeForeignKey CreateForeignKey1(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            // Cascade deletes the Activation row when its principal is deleted. unique: true
            // allows at most one Activation per principal key value.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("SerialKeyName") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("SerialKey") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.Cascade,
                unique: true);

            // The navigation is added on the principal, and onDependent: false marks it as the
            // principal-to-dependent direction. Its property and backing field are looked up on
            // ActivationDetail, so the principal passed in must be the entity type for that class.
            // No navigation back from Activation is added here.
            principalEntityType.AddNavigation("Activation",
                runtimeForeignKey,
                onDependent: false,
                typeof(Activation),
                propertyInfo: typeof(ActivationDetail).GetProperty("Activation", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(ActivationDetail).GetField("<Activation>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            // The foreign key is returned so the caller can keep using the same relationship
            // object.
            return runtimeForeignKey;
        }

        /// <summary>
        /// Only relational annotations are set here. They decide where the entity's rows live once
        /// a relational provider reads the model.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // The null function, SQL query and view entries mean Activation is mapped to none of
            // those sources. The null schema leaves the table in the provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name is the only mapping value given, so every query and save for
            // Activation targets the "Activation" table.
            runtimeEntityType.AddAnnotation("Relational:TableName", "Activation");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
