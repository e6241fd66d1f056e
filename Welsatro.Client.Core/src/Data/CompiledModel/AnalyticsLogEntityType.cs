/*
 * Registers the AnalyticsLog class with an Entity Framework Core RuntimeModel. Create adds the
 * entity type with 33 scalar columns and a primary key on Id. CreateAnnotations then adds the
 * relational mapping that puts it in the AnalyticsLogs table. CreateAnnotations works on the
 * RuntimeEntityType that Create returns, so Create has to run first. Each property is bound to its
 * public property and its auto-property backing field, and EF reads and writes through the field.
 * Every DateTimeOffset? value goes through a binary converter, while ids, names, counts, flags and
 * the enum keep their own types.
 */
namespace Welsatro.Client.Core.Data.CompiledModel
{
    using System;
    using System.Reflection;
    using Welsatro.Shared.Dtos.Analytics;
    using Welsatro.Shared.Enums;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Storage;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

    /// <summary>
    /// Marks the class as part of EF Core's internal API surface, so referring to it directly from
    /// application code raises an analyzer warning.
    /// </summary>
    [EntityFrameworkInternal]
    public class AnalyticsLogEntityType
    {
        /// <summary>
        /// Builds the AnalyticsLog entity inside the given model and returns it. Id is added first
        /// and the other properties follow in alphabetical order of name. The key is built last
        /// because it needs the id property object. baseEntityType goes straight to AddEntityType,
        /// and the default null makes AnalyticsLog a root type with no base in the model.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType? baseEntityType = null)
        {
            // The string is the entity's name in the model, which here is the full CLR type name.
            // The counts presize the entity's storage and describe what this method adds: 33
            // AddProperty calls, one AddKey, and no indexes, foreign keys, service or complex
            // properties. derivedTypesCount of 0 means no other entity inherits from this one.
            // Keep propertyCount equal to the number of AddProperty calls when adding or removing
            // a column.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Analytics.AnalyticsLog",
                typeof(AnalyticsLog),
                baseEntityType,
                derivedTypesCount: 0,
                propertyCount: 33,
                namedIndexCount: 0,
                servicePropertyCount: 0,
                complexPropertyCount : 0,
                foreignKeyCount: 0,
                unnamedIndexCount: 0,
                keyCount: 1);

            // This is the key column. Its CLR type is Guid?, but nullable: false makes the column
            // required. ValueGenerated.OnAdd lets EF supply a value when an entity is added
            // without one. afterSaveBehavior Throw makes SaveChanges fail if Id is changed on a
            // row that already exists. The DeclaredOnly lookups find only members declared on
            // AnalyticsLog itself, so the property and its <Id>k__BackingField must not move to a
            // base class. PreferField makes EF read and write the field directly and skip the
            // property accessors.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(Guid?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: false,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.OnAdd,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Throw);

            // DateTimeOffsetToBinaryConverter stores the value as one 64-bit integer that packs
            // the ticks together with the offset, so the offset survives a round trip. A null
            // value is not passed to the converter and is stored as NULL. This property and all
            // the ones after it are nullable and never generated. They use Save for both save
            // behaviors, so they can be set on insert and changed on later updates.
            var activationDate = runtimeEntityType.AddProperty(
                "ActivationDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ActivationDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ActivationDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // A plain int? with no converter, so it maps straight to a nullable integer column.
            var activationId = runtimeEntityType.AddProperty(
                "ActivationId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ActivationId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ActivationId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // CategoryId and CategoryName are separate columns. foreignKeyCount is 0 and no
            // navigation is declared, so nothing here checks the id against another table or keeps
            // the name in step with it. Collection, Content, Playlist and Tenant follow the same
            // id-and-name pattern.
            var categoryId = runtimeEntityType.AddProperty(
                "CategoryId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("CategoryId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<CategoryId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // String properties here carry no length, unicode or column-type settings, so the
            // database provider's defaults decide how the text column is typed.
            var categoryName = runtimeEntityType.AddProperty(
                "CategoryName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("CategoryName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<CategoryName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // Like CategoryId, this is a plain int? column with its name kept beside it in
            // CollectionName.
            var collectionId = runtimeEntityType.AddProperty(
                "CollectionId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("CollectionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<CollectionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var collectionName = runtimeEntityType.AddProperty(
                "CollectionName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("CollectionName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<CollectionName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // Unlike CategoryId and CollectionId, ContentId is a Guid?, so it maps to a GUID
            // column and not an integer one. PlaylistId and TenantId use the same Guid? type.
            var contentId = runtimeEntityType.AddProperty(
                "ContentId",
                typeof(Guid?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ContentId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ContentId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var contentName = runtimeEntityType.AddProperty(
                "ContentName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ContentName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ContentName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // The EMediaType? enum has no converter, so EF stores it as its underlying integer
            // value. Renumbering the enum's members would change how rows already stored are read
            // back.
            var contentType = runtimeEntityType.AddProperty(
                "ContentType",
                typeof(EMediaType?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ContentType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ContentType>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A separate text column stored alongside ContentType. No converter or rule in this
            // mapping derives one from the other, so each holds whatever the entity had when it
            // was saved.
            var contentTypeText = runtimeEntityType.AddProperty(
                "ContentTypeText",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ContentTypeText", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ContentTypeText>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // DeviceId is a string, while DeviceSessionId below is an int?, so the two
            // device-related ids go to different column types.
            var deviceId = runtimeEntityType.AddProperty(
                "DeviceId",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("DeviceId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<DeviceId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var deviceKey = runtimeEntityType.AddProperty(
                "DeviceKey",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("DeviceKey", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<DeviceKey>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A nullable integer column with no relationship declared. Null means no session value
            // was recorded.
            var deviceSessionId = runtimeEntityType.AddProperty(
                "DeviceSessionId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("DeviceSessionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<DeviceSessionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // Uses the same binary converter as ActivationDate. The stored integer is the
            // converter's encoding and not a readable date, so queries outside EF must decode it.
            var endAt = runtimeEntityType.AddProperty(
                "EndAt",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("EndAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<EndAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // Also converted to a 64-bit integer. A null ExpiryDate is stored as NULL and never
            // becomes a default date.
            var expiryDate = runtimeEntityType.AddProperty(
                "ExpiryDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("ExpiryDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<ExpiryDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // Because InsertDate is ValueGenerated.Never, EF does not fill it on insert. The
            // entity's own value, including null, is written as it stands.
            var insertDate = runtimeEntityType.AddProperty(
                "InsertDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("InsertDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<InsertDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // A plain nullable int that is separate from UserId further down. The mapping does not
            // link the two columns.
            var insertUserId = runtimeEntityType.AddProperty(
                "InsertUserId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("InsertUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<InsertUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // Stored as free text with no format check in the mapping.
            var ipAddress = runtimeEntityType.AddProperty(
                "IpAddress",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("IpAddress", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<IpAddress>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A bool? maps to a nullable boolean column, so it can hold three states: true, false
            // or unset.
            var isLocal = runtimeEntityType.AddProperty(
                "IsLocal",
                typeof(bool?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("IsLocal", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<IsLocal>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // The last of the converted timestamps. Its after-save behavior is Save, so later
            // SaveChanges calls can overwrite it on a row that already exists.
            var lastSyncedAt = runtimeEntityType.AddProperty(
                "LastSyncedAt",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("LastSyncedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<LastSyncedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // A nullable integer count. The mapping sets no default, so a new row stores NULL
            // unless the entity sets a value.
            var opens = runtimeEntityType.AddProperty(
                "Opens",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("Opens", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<Opens>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A Guid? id paired with PlaylistName, in the same id-and-name pattern as Category,
            // with no relationship declared.
            var playlistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var playlistName = runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("PlaylistName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<PlaylistName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A nullable text column with the same defaults as the other strings here.
            var serialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("SerialKey", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<SerialKey>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // StartAt and EndAt both go through DateTimeOffsetToBinaryConverter, so their stored
            // values are integers that encode both the moment and the offset.
            var startAt = runtimeEntityType.AddProperty(
                "StartAt",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("StartAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<StartAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // Tenant is stored as a Guid? id plus TenantName. No query filter or relationship on
            // TenantId is set up by this mapping.
            var tenantId = runtimeEntityType.AddProperty(
                "TenantId",
                typeof(Guid?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("TenantId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<TenantId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var tenantName = runtimeEntityType.AddProperty(
                "TenantName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("TenantName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<TenantName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A plain int? column. Nothing in this mapping computes it from StartAt and EndAt;
            // whatever the entity holds is stored.
            var timeSpentInSeconds = runtimeEntityType.AddProperty(
                "TimeSpentInSeconds",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("TimeSpentInSeconds", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<TimeSpentInSeconds>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // UserDisplayName, UserEmail and UserMobileNumber are plain nullable strings stored
            // with each log row. They are copied values and not looked up through UserId.
            var userDisplayName = runtimeEntityType.AddProperty(
                "UserDisplayName",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("UserDisplayName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<UserDisplayName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            var userEmail = runtimeEntityType.AddProperty(
                "UserEmail",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("UserEmail", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<UserEmail>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // A nullable int with no foreign key, so a user id is stored even if no matching user
            // row exists.
            var userId = runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(AnalyticsLog).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // The last of the 33 properties, which brings the count in line with propertyCount.
            var userMobileNumber = runtimeEntityType.AddProperty(
                "UserMobileNumber",
                typeof(string),
                propertyInfo: typeof(AnalyticsLog).GetProperty("UserMobileNumber", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)!,
                fieldInfo: typeof(AnalyticsLog).GetField("<UserMobileNumber>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                PropertyAccessMode.PreferField,
                nullable: true,
                concurrencyToken: false,
                valueGenerated: ValueGenerated.Never,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                afterSaveBehavior: PropertySaveBehavior.Save);

            // The key is built from the id property object returned by its AddProperty call, so
            // that call must come before this one. A single key here matches keyCount: 1.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            // AddKey only registers the key. SetPrimaryKey makes it the primary key, which change
            // tracking then uses to identify each AnalyticsLog row by its Id.
            runtimeEntityType.SetPrimaryKey(key);
            // Returned so the caller can pass the same object to CreateAnnotations.
            return runtimeEntityType;
        }

        /// <summary>
        /// Adds the relational mapping to an entity type that Create has already built. It has
        /// nothing to apply to until Create has returned the entity.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // With no function name, the entity is not mapped to a database function.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema lets the database provider's default schema hold the table.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            // No SQL query is set, so reads come from the table and not from raw SQL.
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name, AnalyticsLogs, differs from the entity's CLR name, AnalyticsLog.
            // Renaming the table means changing this string.
            runtimeEntityType.AddAnnotation("Relational:TableName", "AnalyticsLogs");
            // A null view name keeps the entity mapped to the table alone, with no view used for
            // reads.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            // With no view, the view schema is null as well.
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
