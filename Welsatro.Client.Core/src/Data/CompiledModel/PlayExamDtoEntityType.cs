/*
 * Builds the runtime Entity Framework Core metadata for PlayExamDto, so the model can be used
 * without being rebuilt from conventions on each start. Create registers the entity type on the
 * given RuntimeModel, adds its 38 scalar properties with their CLR types, reflection handles,
 * nullability and value generation settings, and makes LocalId the only primary key.
 * CreateAnnotations must then be called with the entity type that Create returned. It maps that
 * type to the PlayExams table and leaves schema, view, function and SQL query mappings empty. The
 * two methods share no state beyond the RuntimeEntityType passed between them.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Query.Internal;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// Marks the type as part of EF Core's internal surface, so the usual analyzer warnings about
    /// depending on internal APIs apply to callers outside the model setup.
    /// </summary>
    [EntityFrameworkInternal]
    public class PlayExamDtoEntityType
    {
        /// <summary>
        /// Registers PlayExamDto on the model and returns the new entity type so the caller can
        /// pass it on to CreateAnnotations. baseEntityType defaults to null, which registers
        /// PlayExamDto as a root type with no inherited properties or key.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The name string and the CLR type must name the same class, or lookups by name and by
            // type disagree. propertyCount and keyCount size the entity type's collections up
            // front, and 38 matches the AddProperty calls below. A property added or removed
            // without updating the count only costs resizing, but the two should be kept in step.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Playlists.PlayExamDto",
                typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto),
                baseEntityType,
                propertyCount: 38,
                keyCount: 1);

            // LocalId is added ahead of the alphabetical order the other properties follow, and
            // its handle is kept in a local because the key is built from it below.
            // ValueGenerated.OnAdd with sentinel 0 means an entity whose LocalId is still 0 gets
            // its value from the store on insert. For example, adding a new DTO with LocalId 0
            // leaves the column to the database, and after saving the property holds the assigned
            // number. PropertySaveBehavior.Throw makes any change to LocalId after the row is
            // saved an error, which keeps the key stable.
            var localId = runtimeEntityType.AddProperty(
                "LocalId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("LocalId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<LocalId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);
            // Every property passes both the public property and its compiler-named auto-property
            // backing field, found with DeclaredOnly so only members declared on PlayExamDto
            // itself are matched. With the field known, EF Core can read and write the value
            // without going through the property's accessors. Renaming a property on the DTO
            // without updating these strings leaves the reflection lookups pointing at a member
            // that no longer exists.
            runtimeEntityType.AddProperty(
                "CollectionId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("CollectionId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<CollectionId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // String properties are marked nullable explicitly, so a null CollectionName is stored
            // as a null column value rather than rejected.
            runtimeEntityType.AddProperty(
                "CollectionName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("CollectionName", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<CollectionName>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // Nullable int columns such as this one accept null. ValueGenerated.Never means the
            // application always supplies the value and the store never fills it in.
            runtimeEntityType.AddProperty(
                "ContentType",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ContentType", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ContentType>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // Stored as a plain nullable int; nothing in this mapping links the number to an enum
            // or checks its range.
            runtimeEntityType.AddProperty(
                "ESectionNavigation",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ESectionNavigation", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ESectionNavigation>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // Unlike the int-typed fields around it, this property has an enum CLR type. No
            // converter is given, so the provider's default enum handling decides how the value is
            // stored.
            runtimeEntityType.AddProperty(
                "EVisibility",
                typeof(global::Welsatro.Shared.Enums.EVisibility?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("EVisibility", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<EVisibility>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamAttemptCount",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamAttemptCount", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamAttemptCount>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamDurationInSeconds",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamDurationInSeconds", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamDurationInSeconds>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamEExamNavigation",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamEExamNavigation", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamEExamNavigation>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamEExamType",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamEExamType", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamEExamType>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamEOptionDisplayType",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamEOptionDisplayType", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamEOptionDisplayType>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamEQuestionNavigation",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamEQuestionNavigation", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamEQuestionNavigation>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamEResultType",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamEResultType", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamEResultType>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // ExamGiven is a non-nullable bool, so it is required and always has a value. Its
            // sentinel is false, the type's default, since it has no nullable flag.
            runtimeEntityType.AddProperty(
                "ExamGiven",
                typeof(bool),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamGiven", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamGiven>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: false);
            // ExamId is a non-nullable Guid that is never generated, so the application must set
            // it before saving. The store will not fill it in, and it plays no part in the key.
            runtimeEntityType.AddProperty(
                "ExamId",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            runtimeEntityType.AddProperty(
                "ExamInstructions",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamInstructions", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamInstructions>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // Marks are float? values, so fractional marks can be stored and a missing value stays
            // null rather than 0.
            runtimeEntityType.AddProperty(
                "ExamMaxMarks",
                typeof(float?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamMaxMarks", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamMaxMarks>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamName", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamName>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamNegativeMarks",
                typeof(float?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamNegativeMarks", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamNegativeMarks>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamQuestionPaperPath",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamQuestionPaperPath", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamQuestionPaperPath>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ExamTemplateId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExamTemplateId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExamTemplateId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // The DateTimeOffsetToBinaryConverter stores the offset-aware value as a long in the
            // store and turns it back into a DateTimeOffset on read. Because the stored form is a
            // number, queries can compare and sort on it. Nulls pass through the converter
            // unchanged, as null.
            runtimeEntityType.AddProperty(
                "ExpiryDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ExpiryDate", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ExpiryDate>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            // Id is an ordinary required int, separate from the LocalId key. ValueGenerated.Never
            // means a DTO saved with Id 0 keeps 0; the store assigns nothing here.
            runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("Id", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<Id>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: 0);
            // IsLocked is a required bool, unlike IsProctored and IsTemplateExam below, which are
            // bool? and can hold null for "not stated".
            runtimeEntityType.AddProperty(
                "IsLocked",
                typeof(bool),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("IsLocked", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<IsLocked>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: false);
            runtimeEntityType.AddProperty(
                "IsProctored",
                typeof(bool?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("IsProctored", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<IsProctored>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "IsTemplateExam",
                typeof(bool?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("IsTemplateExam", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<IsTemplateExam>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // LocalUserId is a required int that is never generated, so a missing value is stored
            // as 0. No foreign key or index is declared on it in this entity type.
            runtimeEntityType.AddProperty(
                "LocalUserId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("LocalUserId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<LocalUserId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: 0);
            runtimeEntityType.AddProperty(
                "Ordering",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("Ordering", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<Ordering>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // PlaylistId, like ExamId and TenantId, is a required Guid that the application
            // assigns. This mapping adds no relationship or index on it.
            runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("PlaylistId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<PlaylistId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("PlaylistName", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<PlaylistName>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "ProctoringType",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ProctoringType", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ProctoringType>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // ReleaseDate uses the same binary converter as ExpiryDate, so both can be compared in
            // queries on the same terms.
            runtimeEntityType.AddProperty(
                "ReleaseDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("ReleaseDate", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<ReleaseDate>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            // TenantId is stored as a plain required Guid column. Nothing in this metadata filters
            // queries by it.
            runtimeEntityType.AddProperty(
                "TenantId",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("TenantId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<TenantId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                valueGenerated: ValueGenerated.Never,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            runtimeEntityType.AddProperty(
                "TenantName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("TenantName", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<TenantName>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // This and UlpoadStartDate are DateTime? with no converter. Unlike the DateTimeOffset
            // properties, they are stored through the provider's default DateTime mapping, with no
            // offset kept.
            runtimeEntityType.AddProperty(
                "UlpoadEndDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("UlpoadEndDate", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<UlpoadEndDate>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "UlpoadStartDate",
                typeof(DateTime?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("UlpoadStartDate", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<UlpoadStartDate>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("UserId", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<UserId>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);
            // Username is the last of the 38 properties. Anything added after it has to be counted
            // in propertyCount above.
            runtimeEntityType.AddProperty(
                "Username",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetProperty("Username", BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Playlists.PlayExamDto).GetField("<Username>k__BackingField", BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance),
                nullable: true,
                valueGenerated: ValueGenerated.Never);

            // The key is made from the LocalId property handle alone, so LocalId by itself
            // identifies a row in the change tracker and in the PlayExams table. Two tracked DTOs
            // with the same non-zero LocalId conflict.
            var key = runtimeEntityType.AddKey(
                new[] { localId });
            // Naming the key as primary is what makes LocalId the identity used for tracking,
            // updates and deletes. AddKey alone would only declare an alternate key.
            runtimeEntityType.SetPrimaryKey(key);

            // The caller needs this same instance for CreateAnnotations. Calling CreateAnnotations
            // on a different entity type would leave this one without its table mapping.
            return runtimeEntityType;
        }

        /// <summary>
        /// Sets the relational mapping on an entity type that Create has already fully populated.
        /// It adds only annotations and no properties, so it must run after Create and before the
        /// model is used for queries.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // A null function name means the entity is not mapped to a database function.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null schema leaves the table in the provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            // A null SQL query means rows come from the table itself, not from a raw SQL query.
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // PlayExams is the table that reads and writes go to. Changing this string points the
            // entity at a different table without changing any column mapping.
            runtimeEntityType.AddAnnotation("Relational:TableName", "PlayExams");
            // Null view name and view schema mean no view is mapped, so queries use the PlayExams
            // table named above.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
