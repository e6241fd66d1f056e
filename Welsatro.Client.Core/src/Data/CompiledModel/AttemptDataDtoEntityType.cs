/*
 * Registers the AttemptDataDto class as an entity in an Entity Framework Core runtime model.
 * Create declares its 34 properties, a primary key on AttemptDataId and two indexes, and returns
 * the entity type. CreateForeignKey1 and CreateForeignKey2 then tie two shadow Guid columns to
 * keys on AttemptDto and UserExamAttemptDto, and CreateAnnotations maps the entity to the
 * AttemptsData table. Create must run before the foreign-key methods, because they look up
 * properties by name on the entity type it returns. Values reach the DTO through its auto-property
 * backing fields, and three string array properties are stored as comma-joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Shared.Dtos.Exams;

#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// The attribute marks this class as Entity Framework Core internal API, so it is meant to be
    /// called while the runtime model is assembled, not from application code.
    /// </summary>
    [EntityFrameworkInternal]
    public class AttemptDataDtoEntityType
    {
        /// <summary>
        /// Builds the entity type in a fixed order: properties first, then the key and indexes,
        /// because AddKey and AddIndex take the property objects that were just created. If
        /// baseEntityType is null, the entity has no base type in the model.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The counts are the expected totals for this type. Create adds 34 properties, one key
            // and two unnamed indexes, and the two foreign keys come from CreateForeignKey1 and
            // CreateForeignKey2.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Exams.AttemptDataDto",
                typeof(AttemptDataDto),
                baseEntityType,
                propertyCount: 34,
                foreignKeyCount: 2,
                unnamedIndexCount: 2,
                keyCount: 1);

            // Store-generated identity. ValueGenerated.OnAdd with sentinel 0 means that an entity
            // added with AttemptDataId == 0 counts as unset and gets its value on insert.
            // PropertySaveBehavior.Throw makes any change to the value after saving throw instead
            // of being written.
            var AttemptDataId = runtimeEntityType.AddProperty(
                "AttemptDataId",
                typeof(int),
                propertyInfo: typeof(AttemptDataDto).GetProperty("AttemptDataId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<AttemptDataId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);
            // Shadow property: no propertyInfo or fieldInfo is given, so the value exists only in
            // the change tracker and the table, never on the DTO. It is the foreign key column
            // used by CreateForeignKey1 and by the first index below.
            var AttemptDtoAttemptId = runtimeEntityType.AddProperty(
                "AttemptDtoAttemptId",
                typeof(Guid?),
                nullable: true,
                propertyAccessMode: PropertyAccessMode.PreferField);
            // A plain non-nullable Guid on the DTO, distinct from the shadow AttemptDtoAttemptId.
            // No key, index or foreign key in this file uses it.
            var AttemptId = runtimeEntityType.AddProperty(
                "AttemptId",
                typeof(Guid),
                propertyInfo: typeof(AttemptDataDto).GetProperty("AttemptId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<AttemptId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));
            // Records examAttemptId as this property's JSON property name. This is a separate
            // annotation from any column name.
            AttemptId.AddAnnotation("Relational:JsonPropertyName", "examAttemptId");
            var AttemptNotes = runtimeEntityType.AddProperty(
                "AttemptNotes",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("AttemptNotes", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<AttemptNotes>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Nullable, so a row can hold no status at all. This is different from a stored 0.
            var AttemptedStatus = runtimeEntityType.AddProperty(
                "AttemptedStatus",
                typeof(int?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("AttemptedStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<AttemptedStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // JSON name for AttemptedStatus.
            AttemptedStatus.AddAnnotation("Relational:JsonPropertyName", "questionAttemptStatus");
            var BloomIndex = runtimeEntityType.AddProperty(
                "BloomIndex",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("BloomIndex", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<BloomIndex>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            var ContentCategoryId = runtimeEntityType.AddProperty(
                "ContentCategoryId",
                typeof(int?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("ContentCategoryId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<ContentCategoryId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Free-form nullable text. The model applies no length limit or converter to it.
            var Data = runtimeEntityType.AddProperty(
                "Data",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("Data", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<Data>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            var DifficultyLevel = runtimeEntityType.AddProperty(
                "DifficultyLevel",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("DifficultyLevel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<DifficultyLevel>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Nullable exam reference held as a plain value. No foreign key in this file points it
            // at another entity.
            var ExamId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(Guid?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("ExamId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<ExamId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            var ExamName = runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("ExamName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<ExamName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Nullable section number. Like ExamId, it is not part of any relationship declared
            // here.
            var ExamSectionId = runtimeEntityType.AddProperty(
                "ExamSectionId",
                typeof(int?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("ExamSectionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<ExamSectionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // JSON name for ExamSectionId.
            ExamSectionId.AddAnnotation("Relational:JsonPropertyName", "sectionID");
            var GroupName = runtimeEntityType.AddProperty(
                "GroupName",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("GroupName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<GroupName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Nullable group number, stored as a plain column.
            var GroupQuestionId = runtimeEntityType.AddProperty(
                "GroupQuestionId",
                typeof(int?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("GroupQuestionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<GroupQuestionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // JSON name for GroupQuestionId.
            GroupQuestionId.AddAnnotation("Relational:JsonPropertyName", "groupId");
            var Index = runtimeEntityType.AddProperty(
                "Index",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("Index", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<Index>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Nullable float, while TotalMarks further down is a non-nullable int. Code comparing
            // the two has to handle null here and the type difference.
            var MarksObtained = runtimeEntityType.AddProperty(
                "MarksObtained",
                typeof(float?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("MarksObtained", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<MarksObtained>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Stored as given. Nothing in the model derives it from QuestionAttemptedStart and
            // QuestionAttemptedEnd, so the three values can disagree.
            var QuestionAttemptedDurationInSeconds = runtimeEntityType.AddProperty(
                "QuestionAttemptedDurationInSeconds",
                typeof(long?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("QuestionAttemptedDurationInSeconds", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<QuestionAttemptedDurationInSeconds>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // DateTimeOffsetToBinaryConverter stores the value as a 64-bit integer that packs the
            // ticks and the offset, so the offset survives a round trip. Null stays a null column
            // and never reaches the converter.
            var QuestionAttemptedEnd = runtimeEntityType.AddProperty(
                "QuestionAttemptedEnd",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("QuestionAttemptedEnd", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<QuestionAttemptedEnd>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            // Same binary encoding as QuestionAttemptedEnd. Both endpoints must use one converter,
            // or comparisons between them in queries would mix formats.
            var QuestionAttemptedStart = runtimeEntityType.AddProperty(
                "QuestionAttemptedStart",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("QuestionAttemptedStart", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<QuestionAttemptedStart>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            // Non-nullable question number with sentinel 0. It is not generated, so 0 is stored as
            // an ordinary value.
            var QuestionId = runtimeEntityType.AddProperty(
                "QuestionId",
                typeof(int),
                propertyInfo: typeof(AttemptDataDto).GetProperty("QuestionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<QuestionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0);
            // JSON name for QuestionId.
            QuestionId.AddAnnotation("Relational:JsonPropertyName", "examQuestionID");
            var QuestionIndex = runtimeEntityType.AddProperty(
                "QuestionIndex",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("QuestionIndex", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<QuestionIndex>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // A string array has no column type of its own, so it needs the converter and comparer
            // set right after it.
            var RightAnswer = runtimeEntityType.AddProperty(
                "RightAnswer",
                typeof(string[]),
                propertyInfo: typeof(AttemptDataDto).GetProperty("RightAnswer", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<RightAnswer>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Writes the array as one comma-separated string and splits it back on read. For
            // example, ["A","C"] becomes "A,C" and returns as ["A","C"]. A null array is written
            // as an empty string and read back as an empty array, not null. Empty elements are
            // dropped: ["A","","C"] becomes "A,,C" and comes back as ["A","C"].
            RightAnswer.SetValueConverter(new ValueConverter<string[], string>(
        (string[] values) => string.Join(",", values ?? new string[0]),
        (string values) => values.Split(",", StringSplitOptions.RemoveEmptyEntries)));
            // The change tracker compares arrays element by element in order, not by reference, so
            // editing one element in place is seen as a change. The hash folds each element's hash
            // into the running value in sequence. The snapshot is a copy made with ToArray, so
            // later edits to the live array do not alter it.
            RightAnswer.SetComparer(new ValueComparer<string[]>(
    (string[] c1, string[] c2) => c1.SequenceEqual(c2),
    (string[] c) => c.Aggregate(0, (a, v) => HashCode.Combine(a, v.GetHashCode())),
    (string[] c) => c.ToArray()));
            // Section-level counterpart of QuestionAttemptedDurationInSeconds. It is stored
            // independently of the section start and end times.
            var SectionAttemptedDurationInSeconds = runtimeEntityType.AddProperty(
                "SectionAttemptedDurationInSeconds",
                typeof(long?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SectionAttemptedDurationInSeconds", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SectionAttemptedDurationInSeconds>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Same binary DateTimeOffset encoding as the question timestamps.
            var SectionAttemptedEnd = runtimeEntityType.AddProperty(
                "SectionAttemptedEnd",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SectionAttemptedEnd", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SectionAttemptedEnd>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            // Section start, encoded the same way as SectionAttemptedEnd so both ends compare
            // consistently.
            var SectionAttemptedStart = runtimeEntityType.AddProperty(
                "SectionAttemptedStart",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SectionAttemptedStart", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SectionAttemptedStart>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());
            var SectionName = runtimeEntityType.AddProperty(
                "SectionName",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SectionName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SectionName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Another string array, stored with the same comma-joined text form as RightAnswer.
            var SelectedOptionIndex = runtimeEntityType.AddProperty(
                "SelectedOptionIndex",
                typeof(string[]),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SelectedOptionIndex", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SelectedOptionIndex>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Same encoding as RightAnswer: a null array is written as an empty string and read
            // back as an empty array, and empty elements are lost.
            SelectedOptionIndex.SetValueConverter(new ValueConverter<string[], string>(
        (string[] values) => string.Join(",", values ?? new string[0]),
        (string values) => values.Split(",", StringSplitOptions.RemoveEmptyEntries)));
            // Sequence-based equality and a snapshot copy, as for RightAnswer, so in-place element
            // changes are detected on save.
            SelectedOptionIndex.SetComparer(new ValueComparer<string[]>(
    (string[] c1, string[] c2) => c1.SequenceEqual(c2),
    (string[] c) => c.Aggregate(0, (a, v) => HashCode.Combine(a, v.GetHashCode())),
    (string[] c) => c.ToArray()));
            // The third comma-joined string array. Its JSON name is set after its converter and
            // comparer.
            var SelectedOptions = runtimeEntityType.AddProperty(
                "SelectedOptions",
                typeof(string[]),
                propertyInfo: typeof(AttemptDataDto).GetProperty("SelectedOptions", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<SelectedOptions>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Joins on write and splits on read, dropping empty entries. For example, "B,,D" reads
            // back as ["B","D"].
            SelectedOptions.SetValueConverter(new ValueConverter<string[], string>(
        (string[] values) => string.Join(",", values ?? new string[0]),
        (string values) => values.Split(",", StringSplitOptions.RemoveEmptyEntries)));
            // Same element-wise comparison, hash and copy as the other two arrays.
            SelectedOptions.SetComparer(new ValueComparer<string[]>(
    (string[] c1, string[] c2) => c1.SequenceEqual(c2),
    (string[] c) => c.Aggregate(0, (a, v) => HashCode.Combine(a, v.GetHashCode())),
    (string[] c) => c.ToArray()));
            // JSON name for SelectedOptions.
            SelectedOptions.AddAnnotation("Relational:JsonPropertyName", "optionSelected");
            var TeacherNote = runtimeEntityType.AddProperty(
                "TeacherNote",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("TeacherNote", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<TeacherNote>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Non-nullable int with sentinel 0. It is not generated, so a stored 0 is a real
            // value.
            var TotalMarks = runtimeEntityType.AddProperty(
                "TotalMarks",
                typeof(int),
                propertyInfo: typeof(AttemptDataDto).GetProperty("TotalMarks", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<TotalMarks>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0);
            // Nullable display text, kept alongside UserName as a separate column.
            var UserDisplayName = runtimeEntityType.AddProperty(
                "UserDisplayName",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("UserDisplayName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<UserDisplayName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            // Second shadow foreign key, absent from the DTO like AttemptDtoAttemptId. It links
            // rows to UserExamAttemptDto in CreateForeignKey2 and is indexed below.
            var UserExamAttemptDtoAttemptGuid = runtimeEntityType.AddProperty(
                "UserExamAttemptDtoAttemptGuid",
                typeof(Guid?),
                nullable: true,
                propertyAccessMode: PropertyAccessMode.PreferField);
            // Nullable user number with no relationship declared in this file.
            var UserId = runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(AttemptDataDto).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);
            var UserName = runtimeEntityType.AddProperty(
                "UserName",
                typeof(string),
                propertyInfo: typeof(AttemptDataDto).GetProperty("UserName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDataDto).GetField("<UserName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true);

            // Single-column key on the generated AttemptDataId. It becomes the primary key on the
            // next line.
            var key = runtimeEntityType.AddKey(
                new[] { AttemptDataId });
            runtimeEntityType.SetPrimaryKey(key);

            // Unnamed index on the first shadow foreign key. It serves lookups of a parent's
            // AttemptData rows through CreateForeignKey1.
            var index = runtimeEntityType.AddIndex(
                new[] { AttemptDtoAttemptId });

            // Unnamed index on the second shadow foreign key, serving the relationship that
            // CreateForeignKey2 adds.
            var index0 = runtimeEntityType.AddIndex(
                new[] { UserExamAttemptDtoAttemptGuid });

            // The caller passes this object to both foreign-key methods and to CreateAnnotations.
            return runtimeEntityType;
        }

        /// <summary>
        /// Links AttemptDataDto rows to the principal through the shadow AttemptDtoAttemptId. The
        /// principal must already have a key on its AttemptId property for FindKey to locate. The
        /// navigation below reads the AttemptDto type, so principalEntityType is expected to be
        /// AttemptDto's entity type.
        /// </summary>
        public static RuntimeForeignKey CreateForeignKey1(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            // ClientSetNull means that deleting a parent sets AttemptDtoAttemptId to null on
            // dependents that are loaded in the context. The database itself is not asked to null
            // or cascade. Because the shadow key is nullable, a row can also exist with no parent.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("AttemptDtoAttemptId") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("AttemptId") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.ClientSetNull);

            // Adds the collection only on the principal side (onDependent: false). AttemptDataDto
            // has no reference back to its parent, and the parent's AttemptData list is filled
            // through its backing field.
            var attemptData = principalEntityType.AddNavigation("AttemptData",
                runtimeForeignKey,
                onDependent: false,
                typeof(List<AttemptDataDto>),
                propertyInfo: typeof(AttemptDto).GetProperty("AttemptData", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(AttemptDto).GetField("<AttemptData>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField);

            return runtimeForeignKey;
        }

        /// <summary>
        /// Same pattern as CreateForeignKey1, but through UserExamAttemptDtoAttemptGuid to a key on
        /// the principal's AttemptGuid. A single row can carry either shadow key, both, or neither.
        /// </summary>
        public static RuntimeForeignKey CreateForeignKey2(RuntimeEntityType declaringEntityType, RuntimeEntityType principalEntityType)
        {
            // ClientSetNull again. Deleting a UserExamAttemptDto clears this key only on tracked
            // dependents.
            var runtimeForeignKey = declaringEntityType.AddForeignKey(new[] { declaringEntityType.FindProperty("UserExamAttemptDtoAttemptGuid") },
                principalEntityType.FindKey(new[] { principalEntityType.FindProperty("AttemptGuid") }),
                principalEntityType,
                deleteBehavior: DeleteBehavior.ClientSetNull);

            // UserExamAttemptDto also exposes a collection named AttemptData. Each navigation is
            // attached to its own principal type, so the shared name does not collide.
            var attemptData = principalEntityType.AddNavigation("AttemptData",
                runtimeForeignKey,
                onDependent: false,
                typeof(List<AttemptDataDto>),
                propertyInfo: typeof(Shared.Dtos.ExamSpace.UserExamAttemptDto).GetProperty("AttemptData", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(Shared.Dtos.ExamSpace.UserExamAttemptDto).GetField("<AttemptData>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField);

            return runtimeForeignKey;
        }

        /// <summary>
        /// Maps the entity to a relational table. The null values state that it has no schema,
        /// view, view schema, table-valued function or SQL query mapping, so the AttemptsData table
        /// in the default schema is its only mapping.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Table name, which differs from the class name AttemptDataDto.
            runtimeEntityType.AddAnnotation("Relational:TableName", "AttemptsData");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
