/*
 * Builds the runtime metadata that Entity Framework Core uses for UserDto, so the entity's shape
 * is set in code rather than found by scanning the class. Create registers the entity with ten
 * properties, each tied to its auto-property's backing field, then makes Id the single primary
 * key. CreateAnnotations then maps the entity to the "Users" table. Create must run before
 * CreateAnnotations, because CreateAnnotations annotates the RuntimeEntityType that Create
 * returns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Shared.Dtos.Identity;
using Welsatro.Shared.Enums;
namespace Welsatro.Client.Core.Data.CompiledModel
{
    [EntityFrameworkInternal]
    public class UserDtoEntityType
    {
        /// <summary>
        /// propertyCount 10 and keyCount 1 match the ten AddProperty calls and the single AddKey
        /// call below, so keep them in step when a member is added or removed.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Identity.UserDto",
                typeof(UserDto),
                baseEntityType,
                propertyCount: 10,
                keyCount: 1);

            // Id is kept in a variable because the key below is built from it. OnAdd with sentinel
            // 0 treats an Id of 0 as unset, so a new UserDto with Id 0 gets a generated value,
            // while one with Id 5 keeps 5. PropertySaveBehavior.Throw makes changing Id after it
            // is saved raise an exception.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(UserDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<Id>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);

            // DateTimeOffsetToBinaryConverter packs the date-time and its offset into a single
            // long for storage. Because the property is nullable, a missing birth date stays null
            // and is not converted.
            runtimeEntityType.AddProperty(
                "BirthDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(UserDto).GetProperty("BirthDate", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<BirthDate>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // ConcurrencyStamp is mapped here as an ordinary optional string, with no concurrency
            // setting in this entry.
            runtimeEntityType.AddProperty(
                "ConcurrencyStamp",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("ConcurrencyStamp", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<ConcurrencyStamp>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            runtimeEntityType.AddProperty(
                "Email",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("Email", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<Email>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // FullName has no nullable argument, unlike Email and PhoneNumber. The model therefore
            // treats it as required, and the same holds for Password and UserName.
            runtimeEntityType.AddProperty(
                "FullName",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("FullName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<FullName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly));

            // Gender is a nullable enum and no converter is set for it here, so its storage form
            // is left to EF's defaults.
            runtimeEntityType.AddProperty(
                "Gender",
                typeof(Gender?),
                propertyInfo: typeof(UserDto).GetProperty("Gender", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<Gender>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // Password is mapped as a plain required string, like FullName.
            runtimeEntityType.AddProperty(
                "Password",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("Password", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<Password>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly));

            runtimeEntityType.AddProperty(
                "PhoneNumber",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("PhoneNumber", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<PhoneNumber>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            runtimeEntityType.AddProperty(
                "ProfileImageName",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("ProfileImageName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<ProfileImageName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                nullable: true);

            // UserName is the last of the ten properties counted in propertyCount above.
            runtimeEntityType.AddProperty(
                "UserName",
                typeof(string),
                propertyInfo: typeof(UserDto).GetProperty("UserName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(UserDto).GetField("<UserName>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly));

            // The key holds only Id, and SetPrimaryKey makes it the primary key used to identify
            // and track each UserDto.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            runtimeEntityType.SetPrimaryKey(key);

            // The returned entity type is what CreateAnnotations expects as its argument.
            return runtimeEntityType;
        }

        /// <summary>
        /// Only TableName is given a value. The nulls for the function, SQL query and view
        /// annotations mean the entity maps to a table and not to a function, a raw query or a
        /// view, and the null schema leaves the table in the store's default schema.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Rows for UserDto are read from and written to the table named "Users".
            runtimeEntityType.AddAnnotation("Relational:TableName", "Users");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
