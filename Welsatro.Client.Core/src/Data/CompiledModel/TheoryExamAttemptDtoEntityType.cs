/*
 * Builds the runtime Entity Framework Core metadata for TheoryExamAttemptDto, so a context can use
 * this ready-made model rather than inspect the class to discover its mapping. Create registers
 * the entity type on the given RuntimeModel and adds 49 scalar properties. Each property is bound
 * by reflection to the DTO's public property and its auto-property backing field, and Id is made
 * the one and only key. CreateAnnotations then attaches the relational table mapping to the entity
 * type that Create returns, so Create must run first. Apart from the reflection lookups, nothing
 * here is read from the DTO at run time. Renaming, retyping, adding or removing a DTO property
 * therefore needs a matching change here.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Enums;

#pragma warning disable 219, 612, 618
#nullable disable

namespace Welsatro.Client.Core.Data.CompiledModel
{
    /// <summary>
    /// Holds no state. Its two static methods act only on the model or entity type passed to them,
    /// and the attribute marks it as Entity Framework Core internal API rather than application
    /// code.
    /// </summary>
    [EntityFrameworkInternal]
    public class TheoryExamAttemptDtoEntityType
    {
        /// <summary>
        /// Registers the entity type on model, adds every mapped property and the primary key, and
        /// returns the new entity type. baseEntityType defaults to null, which makes this a root
        /// type with no inheritance. A non-null argument would register it as deriving from that
        /// type.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The model finds the entity by the DTO's full CLR name string. With sharedClrType and
            // propertyBag both false, the class maps to exactly one entity type with real CLR
            // properties rather than a dictionary-backed bag. The counts state the shape up front:
            // 49 properties, matching the AddProperty calls below, no navigations or complex
            // properties, and one key. No relationships are mapped from this entity.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto",
                typeof(TheoryExamAttemptDto),
                baseEntityType,
                sharedClrType: false,
                indexerPropertyInfo: null,
                propertyBag: false,
                propertyCount: 49,
                navigationCount: 0,
                complexPropertyCount: 0,
                keyCount: 1);

            // Id is added first because it is the key. With ValueGenerated.OnAdd, EF can supply a
            // value when a new entity is added while Id still holds its sentinel.
            // beforeSaveBehavior Save sends a caller-set value on insert. afterSaveBehavior Throw
            // makes changing Id on an already saved entity an error when changes are saved.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(Guid),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                afterSaveBehavior: PropertySaveBehavior.Throw,
                beforeSaveBehavior: PropertySaveBehavior.Save,
                valueGenerated: ValueGenerated.OnAdd,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // The remaining properties follow the key in ordinal name order, uppercase before
            // lowercase, which is why EAttemptStatus and ETheoryExamStatus come before EndedAt.
            // The DeclaredOnly lookups require each property to be declared on
            // TheoryExamAttemptDto itself, so moving one to a base class makes GetProperty return
            // null. The field name is the one C# gives an auto-property's backing field, so giving
            // the property an explicit field makes GetField return null.
            var acptBtnName = runtimeEntityType.AddProperty(
                "AcptBtnName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("AcptBtnName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<AcptBtnName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // Nullable value types are mapped with nullable: true, so a row with no value reads
            // back as null rather than 0.
            var activationId = runtimeEntityType.AddProperty(
                "ActivationId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ActivationId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ActivationId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var attemptCount = runtimeEntityType.AddProperty(
                "AttemptCount",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("AttemptCount", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<AttemptCount>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // DateTimeOffsetToBinaryConverter stores the value as a binary-encoded 64-bit integer,
            // not as date text. Raw SQL or outside tools reading this column see that integer and
            // must decode it the same way. Null is not passed through the converter and stays
            // NULL.
            var attemptDate = runtimeEntityType.AddProperty(
                "AttemptDate",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("AttemptDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<AttemptDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            // Only Id is a key. AttemptId, ExamId, PlaylistId and TenantId are plain nullable Guid
            // columns with no key, index or relationship declared in this mapping. The mapping
            // itself therefore does not reject duplicate or unmatched values in them.
            var attemptId = runtimeEntityType.AddProperty(
                "AttemptId",
                typeof(Guid?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("AttemptId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<AttemptId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var attemptIndex = runtimeEntityType.AddProperty(
                "AttemptIndex",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("AttemptIndex", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<AttemptIndex>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var categoryId = runtimeEntityType.AddProperty(
                "CategoryId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("CategoryId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<CategoryId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var collectionId = runtimeEntityType.AddProperty(
                "CollectionId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("CollectionId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<CollectionId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // A bool? column holds three states, true, false and null, so an unset flag stays
            // distinct from false when stored and read back.
            var debitedFromDeposit = runtimeEntityType.AddProperty(
                "DebitedFromDeposit",
                typeof(bool?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("DebitedFromDeposit", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<DebitedFromDeposit>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // This field is typed int? on the DTO, not as an enum, so it maps straight to an
            // integer column with no conversion. The same holds for EExamKind and EExamType.
            // ETheoryExamStatus below differs.
            var eAttemptStatus = runtimeEntityType.AddProperty(
                "EAttemptStatus",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("EAttemptStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<EAttemptStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var eExamKind = runtimeEntityType.AddProperty(
                "EExamKind",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("EExamKind", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<EExamKind>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var eExamType = runtimeEntityType.AddProperty(
                "EExamType",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("EExamType", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<EExamType>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // This is the only property typed as an enum itself. With no converter given, EF
            // stores it as the enum's underlying integer. Renumbering ETheoryExamStatus members
            // therefore changes the meaning of rows already stored.
            var eTheoryExamStatus = runtimeEntityType.AddProperty(
                "ETheoryExamStatus",
                typeof(ETheoryExamStatus?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ETheoryExamStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ETheoryExamStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // Uses the same binary converter as AttemptDate. All three DateTimeOffset? properties
            // here (AttemptDate, EndedAt, StartedAt) share this encoding, so code reading them
            // outside EF must decode all three alike.
            var endedAt = runtimeEntityType.AddProperty(
                "EndedAt",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("EndedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<EndedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            var errorNote = runtimeEntityType.AddProperty(
                "ErrorNote",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ErrorNote", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ErrorNote>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // Mapped as plain nullable text. The mapping neither parses nor validates the content,
            // so whatever string the DTO holds is stored unchanged.
            var examAttemptJson = runtimeEntityType.AddProperty(
                "ExamAttemptJson",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamAttemptJson", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamAttemptJson>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var examDurationInSeconds = runtimeEntityType.AddProperty(
                "ExamDurationInSeconds",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamDurationInSeconds", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamDurationInSeconds>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var examId = runtimeEntityType.AddProperty(
                "ExamId",
                typeof(Guid?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var examName = runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var examQuestionPaperPath = runtimeEntityType.AddProperty(
                "ExamQuestionPaperPath",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamQuestionPaperPath", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamQuestionPaperPath>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // ExamStatus and ResultStatus are free-form strings in their own columns, separate
            // from the numeric status fields. Nothing in this mapping keeps the string and numeric
            // forms consistent.
            var examStatus = runtimeEntityType.AddProperty(
                "ExamStatus",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var examTemplateId = runtimeEntityType.AddProperty(
                "ExamTemplateId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ExamTemplateId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ExamTemplateId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // Like the other bool? flags, HasOmr, IsAcptBtnVisible and IsRejectBtnVisible keep
            // null as a third state beside true and false.
            var hasOmr = runtimeEntityType.AddProperty(
                "HasOmr",
                typeof(bool?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("HasOmr", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<HasOmr>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var isAcptBtnVisible = runtimeEntityType.AddProperty(
                "IsAcptBtnVisible",
                typeof(bool?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("IsAcptBtnVisible", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<IsAcptBtnVisible>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var isRejectBtnVisible = runtimeEntityType.AddProperty(
                "IsRejectBtnVisible",
                typeof(bool?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("IsRejectBtnVisible", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<IsRejectBtnVisible>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // MarksObtained, MaxMarks and Percentage are independent columns, and no value is
            // computed from another here. For example, 45 out of 60 is stored with a Percentage of
            // 75 only if the DTO already carries 75.
            var marksObtained = runtimeEntityType.AddProperty(
                "MarksObtained",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("MarksObtained", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<MarksObtained>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var maxMarks = runtimeEntityType.AddProperty(
                "MaxMarks",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("MaxMarks", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<MaxMarks>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var modelAnswerPaperPath = runtimeEntityType.AddProperty(
                "ModelAnswerPaperPath",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ModelAnswerPaperPath", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ModelAnswerPaperPath>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // A float? maps to a single-precision column, so values keep about seven significant
            // digits. For example, two thirds of 100 comes back near 66.66667, not exactly.
            var percentage = runtimeEntityType.AddProperty(
                "Percentage",
                typeof(float?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("Percentage", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<Percentage>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // PlaylistId is a Guid while PlaylistMediaId is an int. The two identifiers have
            // different types, and no relationship between them is declared.
            var playlistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var playlistMediaId = runtimeEntityType.AddProperty(
                "PlaylistMediaId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("PlaylistMediaId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<PlaylistMediaId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var playlistName = runtimeEntityType.AddProperty(
                "PlaylistName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("PlaylistName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<PlaylistName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var reportFilePath = runtimeEntityType.AddProperty(
                "ReportFilePath",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ReportFilePath", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ReportFilePath>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var resultStatus = runtimeEntityType.AddProperty(
                "ResultStatus",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("ResultStatus", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<ResultStatus>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var rightQuestion = runtimeEntityType.AddProperty(
                "RightQuestion",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("RightQuestion", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<RightQuestion>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var serialKey = runtimeEntityType.AddProperty(
                "SerialKey",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("SerialKey", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<SerialKey>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // Same binary converter as AttemptDate and EndedAt.
            var startedAt = runtimeEntityType.AddProperty(
                "StartedAt",
                typeof(DateTimeOffset?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("StartedAt", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<StartedAt>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true,
                valueConverter: new DateTimeOffsetToBinaryConverter());

            var studentSheet = runtimeEntityType.AddProperty(
                "StudentSheet",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("StudentSheet", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<StudentSheet>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var teacherId = runtimeEntityType.AddProperty(
                "TeacherId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TeacherId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TeacherId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var teacherNote = runtimeEntityType.AddProperty(
                "TeacherNote",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TeacherNote", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TeacherNote>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var teacherSheet = runtimeEntityType.AddProperty(
                "TeacherSheet",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TeacherSheet", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TeacherSheet>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // TenantId is an ordinary nullable column. No index, relationship or query annotation
            // is attached to it in this mapping.
            var tenantId = runtimeEntityType.AddProperty(
                "TenantId",
                typeof(Guid?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TenantId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TenantId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var tenantName = runtimeEntityType.AddProperty(
                "TenantName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TenantName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TenantName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var totalQuestion = runtimeEntityType.AddProperty(
                "TotalQuestion",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("TotalQuestion", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<TotalQuestion>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var userDisplayName = runtimeEntityType.AddProperty(
                "UserDisplayName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("UserDisplayName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<UserDisplayName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var userId = runtimeEntityType.AddProperty(
                "UserId",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var userName = runtimeEntityType.AddProperty(
                "UserName",
                typeof(string),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("UserName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<UserName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            var wrongQuestion = runtimeEntityType.AddProperty(
                "WrongQuestion",
                typeof(int?),
                propertyInfo: typeof(TheoryExamAttemptDto).GetProperty("WrongQuestion", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(TheoryExamAttemptDto).GetField("<WrongQuestion>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                nullable: true);

            // The key is built from the id object that AddProperty returned, so it refers to the
            // exact property registered above. This single key matches keyCount 1.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            // Promoting the key to primary makes Id the identity EF uses to track instances. Two
            // tracked TheoryExamAttemptDto objects with the same Id conflict in one context.
            runtimeEntityType.SetPrimaryKey(key);

            // The returned entity type is the object CreateAnnotations takes, so callers pass it
            // on after Create finishes.
            return runtimeEntityType;
        }

        /// <summary>
        /// Adds only relational annotations to the entity type Create returned. It touches no
        /// properties or keys, so running it before Create is impossible without an entity type to
        /// pass in.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // The null values state explicitly that the entity is not mapped to a database
            // function, a raw SQL query or a custom schema. The table therefore resolves in the
            // provider's default schema.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // The table name differs from the DTO's name. Raw SQL against this data must use
            // TheoryExamsAttempts, and renaming it here changes which table every query reads and
            // writes.
            runtimeEntityType.AddAnnotation("Relational:TableName", "TheoryExamsAttempts");
            // With ViewName and ViewSchema null, reads come from the table named above rather than
            // from a view.
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);
        }
    }
}
