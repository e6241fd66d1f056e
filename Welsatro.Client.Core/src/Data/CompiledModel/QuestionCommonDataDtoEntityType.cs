#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <remarks>
    ///     <para>
    ///         This API supports the Entity Framework Core infrastructure and is not intended to be used
    ///         directly from your code. This API may change or be removed in future releases.
    ///     </para>
    /// </remarks>
    [global::Microsoft.EntityFrameworkCore.Infrastructure.EntityFrameworkInternal]
    public class QuestionCommonDataDtoEntityType
    {
        /// <summary>
        /// Adds the entity type to the given model and returns it. A null baseEntityType registers
        /// it as a root type with no inherited properties.
        /// </summary>
        public static global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType Create(global::Microsoft.EntityFrameworkCore.Metadata.RuntimeModel model, global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType baseEntityType = null)
        {
            // The counts passed here must match the calls that follow: seven AddProperty calls,
            // one AddKey, and no navigations or complex properties.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto",
                typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto),
                baseEntityType,
                sharedClrType: false,
                indexerPropertyInfo: null,
                propertyCount: 7,
                complexPropertyCount: 0,
                navigationCount: 0,
                keyCount: 1);

            // The Id property is kept in a local because it forms the first part of the key. With
            // PreferField, values are read and written through the auto-property backing field
            // rather than the setter. ValueGenerated.Never means the caller must always supply Id.
            // afterSaveBehavior Throw makes any change to Id after the row is saved fail. A
            // sentinel of 0 marks the value as unset.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<Id>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: false,
                concurrencyToken: false,
                valueGenerated: global::Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.Never,
                beforeSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw,
                sentinel: 0);

            // ExamId is the second part of the composite key, so it follows the same rules as Id.
            // It is never generated, and changing it after a save throws.
            var examId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("ExamId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<ExamId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: false,
                concurrencyToken: false,
                valueGenerated: global::Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.Never,
                beforeSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Throw,
                sentinel: new global::System.Guid("00000000-0000-0000-0000-000000000000"));

            // CommonData, IsTemplateExam, Name and Tags are nullable, non-key properties. Only
            // their type, accessors and nullability are set here, so every other property setting
            // keeps its default.
            runtimeEntityType.AddProperty(
                "CommonData",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("CommonData", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<CommonData>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);

            // Because the type is bool?, a row can store true, false or no value at all.
            runtimeEntityType.AddProperty(
                "IsTemplateExam",
                typeof(bool?),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("IsTemplateExam", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<IsTemplateExam>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);

            runtimeEntityType.AddProperty(
                "Name",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<Name>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);

            runtimeEntityType.AddProperty(
                "Tags",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("Tags", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<Tags>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: true);

            // TenantId is required but not part of the key. Unlike Id and ExamId, its
            // afterSaveBehavior is Save, so an update to an existing row is allowed to change it.
            runtimeEntityType.AddProperty(
                "TenantId",
                typeof(global::System.Guid),
                propertyInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetProperty("TenantId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto).GetField("<TenantId>k__BackingField", global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly),
                propertyAccessMode: global::Microsoft.EntityFrameworkCore.PropertyAccessMode.PreferField,
                nullable: false,
                concurrencyToken: false,
                valueGenerated: global::Microsoft.EntityFrameworkCore.Metadata.ValueGenerated.Never,
                beforeSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                afterSaveBehavior: global::Microsoft.EntityFrameworkCore.Metadata.PropertySaveBehavior.Save,
                sentinel: new global::System.Guid("00000000-0000-0000-0000-000000000000"));

            // The key is built from Id followed by ExamId. Two rows with the same Id are therefore
            // distinct as long as their ExamId values differ, for example Id 5 with two different
            // ExamId values.
            var key = runtimeEntityType.AddKey(
                new[] { id, examId });
            // Setting this key as primary is what makes Id and ExamId the entity's identity, which
            // is why their settings above forbid changes after save.
            runtimeEntityType.SetPrimaryKey(key);

            return runtimeEntityType;
        }

        /// <summary>
        /// Attaches the relational mapping to the entity type from Create. Every annotation here is
        /// set explicitly, including the ones that are null.
        /// </summary>
        public static void CreateAnnotations(global::Microsoft.EntityFrameworkCore.Metadata.RuntimeEntityType runtimeEntityType)
        {
            // A null FunctionName, SqlQuery and ViewName mean the entity is not mapped to a
            // function, a raw query or a view.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            // A null Schema leaves the table in the model's default schema.
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name is QuestionCommonData rather than the class name, so queries and
            // saves for this DTO use that table.
            runtimeEntityType.AddAnnotation("Relational:TableName", "QuestionCommonData");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            // A null ViewSchema goes with the null ViewName, so no view mapping is set.
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
