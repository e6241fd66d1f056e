/*
 * Builds Entity Framework Core runtime metadata that maps QuestionOptionDto onto a relational
 * table, without discovering the mapping from the class at startup. Create registers the entity
 * type, its ten scalar properties and a composite primary key, then returns the type.
 * CreateAnnotations takes that returned type and attaches the relational naming, so Create has to
 * run first. The property names, CLR types and nullability written here have to match
 * QuestionOptionDto, because every lookup is by name on that class.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Shared.Dtos.Exams;

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// Marked as Entity Framework internal infrastructure and holds no state; both methods are
    /// static and act only on the objects passed in.
    /// </summary>
    [EntityFrameworkInternal]
    public class QuestionOptionDtoEntityType
    {
        /// <summary>
        /// Passing a non-null baseEntityType would make this type derive from it; with the default
        /// null it stands alone.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType? baseEntityType = null)
        {
            // The declared counts describe exactly what this method adds: ten scalar properties,
            // no navigations or complex properties, and one key.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Exams.QuestionOptionDto",
                typeof(QuestionOptionDto),
                baseEntityType,
                sharedClrType: false,
                indexerPropertyInfo: (System.Reflection.PropertyInfo?)null,
                propertyCount: 10,
                navigationCount: 0,
                complexPropertyCount: 0,
                keyCount: 1);

            // DeclaredOnly limits the reflection lookup to members declared on QuestionOptionDto
            // itself, so an Id inherited from a base class would not be found. PreferField has EF
            // read and write the auto-property's backing field rather than its setter.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("Id", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<Id>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: 0);

            // Throw as the after-save behaviour makes EF raise an error if ExamId is changed on an
            // entity that is already saved, as with Id. Both are kept in locals because they form
            // the key below.
            var examId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(Guid),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("ExamId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<ExamId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Unlike the two key columns, ExamQuestionId has no after-save restriction, so it may
            // be updated freely. Its sentinel 0L is the default of long.
            runtimeEntityType.AddProperty(
                "ExamQuestionId",
                typeof(long),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("ExamQuestionId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<ExamQuestionId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0L);

            // Nullable bool, so this column accepts null as well as true or false, and null is
            // also its sentinel.
            runtimeEntityType.AddProperty(
                "IsCorrect",
                typeof(bool?),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("IsCorrect", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<IsCorrect>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                sentinel: null);

            runtimeEntityType.AddProperty(
                "IsTemplateExam",
                typeof(bool?),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("IsTemplateExam", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<IsTemplateExam>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                sentinel: null);

            // Strings are reference types, so Notes is declared nullable; the same holds for
            // QuestionOptionText below.
            runtimeEntityType.AddProperty(
                "Notes",
                typeof(string),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("Notes", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<Notes>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                sentinel: null);

            runtimeEntityType.AddProperty(
                "QuestionId",
                typeof(int),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("QuestionId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<QuestionId>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0);

            runtimeEntityType.AddProperty(
                "QuestionOptionText",
                typeof(string),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("QuestionOptionText", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<QuestionOptionText>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                sentinel: null);

            // SortOrder is a non-nullable float, so a row always carries a value; 0f is the type
            // default used as the sentinel.
            runtimeEntityType.AddProperty(
                "SortOrder",
                typeof(float),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("SortOrder", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<SortOrder>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                sentinel: 0f);

            // Weightage, unlike SortOrder, is nullable, so an option may have no weight at all.
            runtimeEntityType.AddProperty(
                "Weightage",
                typeof(float?),
                propertyInfo: typeof(QuestionOptionDto).GetProperty("Weightage", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(QuestionOptionDto).GetField("<Weightage>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.PreferField,
                nullable: true,
                sentinel: null);

            // The key is composite and ordered: Id first, then ExamId. An option is identified by
            // the pair, so the same Id may appear under two different ExamId values.
            var key = runtimeEntityType.AddKey(
                new[] { id, examId });
            // Only this key is registered, which matches keyCount: 1 given to AddEntityType.
            runtimeEntityType.SetPrimaryKey(key);

            // The caller receives the configured type, and it is this instance that
            // CreateAnnotations expects.
            return runtimeEntityType;
        }

        /// <summary>
        /// Adds relational naming to a type that Create has already built and does not touch its
        /// properties or key.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // Null function name, SQL query, view name and view schema mean the entity is not
            // mapped to a table-valued function, a raw query or a view.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", (object?)null);
            runtimeEntityType.AddAnnotation("Relational:Schema", (object?)null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", (object?)null);
            // The table name is set explicitly as QuestionOptions, so renaming the DTO class
            // leaves the table name unchanged.
            runtimeEntityType.AddAnnotation("Relational:TableName", "QuestionOptions");
            runtimeEntityType.AddAnnotation("Relational:ViewName", (object?)null);
            // View schema is also null, matching the null view name: no view is involved, and
            // reads and writes both go through the QuestionOptions table.
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", (object?)null);
        }
    }
}
