/*
 * Builds the Entity Framework Core runtime metadata for the nested OfflineExamPerformance class of
 * the PlaylistReport page, so a context using this prebuilt model can map it without running
 * model-building conventions. Create registers the type with ten scalar properties and a single
 * primary key on Id. CreateAnnotations then takes the entity type that Create returned and
 * attaches relational annotations that map it to the OfflineExamPerformance table. Create must
 * therefore run first. The closing Customize hook lets another part of this partial class adjust
 * the finished type.
 */
using System;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#pragma warning disable 219, 612, 618

namespace Welsatro.Client.Core.Data.CompiledModel
{
    [EntityFrameworkInternal]
    public partial class OfflineExamPerformanceEntityType
    {
        /// <summary>
        /// Adds the entity type to the given model and returns it. A null baseEntityType means the
        /// type has no mapped parent in an inheritance hierarchy.
        /// </summary>
        public static RuntimeEntityType Create(RuntimeModel model, RuntimeEntityType baseEntityType = null)
        {
            // The '+' in the name is the reflection form of a nested class name and must agree
            // with the typeof beside it. propertyCount and keyCount match the ten AddProperty
            // calls and the one AddKey call below, so keep them in step when adding or removing a
            // property.
            var runtimeEntityType = model.AddEntityType(
                "Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport+OfflineExamPerformance",
                typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance),
                baseEntityType,
                propertyCount: 10,
                keyCount: 1);

            // FieldDuringConstruction makes EF write the auto-property's backing field directly
            // when it materializes rows, and use the property accessors otherwise. OnAdd lets a
            // key value be generated when the entity is added. The Throw save behavior makes a
            // save fail if Id was changed after the entity was stored.
            var id = runtimeEntityType.AddProperty(
                "Id",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("Id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<Id>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                nullable: false,
                valueGenerated: ValueGenerated.OnAdd,
                afterSaveBehavior: PropertySaveBehavior.Throw,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Like the properties after it, AttemptDate has no value generation and keeps the
            // default save behavior. Its sentinel is simply the default DateTime. As a value type
            // it cannot hold null, so no nullable flag is passed.
            var attemptDate = runtimeEntityType.AddProperty(
                "AttemptDate",
                typeof(DateTime),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("AttemptDate", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<AttemptDate>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // AverageScore and BestScore are doubles, while Score below is an int. A change to any
            // of these CLR types must also change the typeof here.
            var averageScore = runtimeEntityType.AddProperty(
                "AverageScore",
                typeof(double),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("AverageScore", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<AverageScore>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0.0);

            var bestScore = runtimeEntityType.AddProperty(
                "BestScore",
                typeof(double),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("BestScore", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<BestScore>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0.0);

            // ExamName is the only reference-type property, so nullable false is what makes its
            // column required. A null ExamName is not accepted as a stored value.
            var examName = runtimeEntityType.AddProperty(
                "ExamName",
                typeof(string),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("ExamName", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<ExamName>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                nullable: false);

            // LocalUserId and UserId are plain int columns. This type declares no foreign key, so
            // neither one forms a relationship in this model.
            var localUserId = runtimeEntityType.AddProperty(
                "LocalUserId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("LocalUserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<LocalUserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0);

            // PlaylistId is a Guid like Id, but it is neither a key nor value-generated. Its value
            // is stored exactly as the entity holds it.
            var playlistId = runtimeEntityType.AddProperty(
                "PlaylistId",
                typeof(Guid),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("PlaylistId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<PlaylistId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: new Guid("00000000-0000-0000-0000-000000000000"));

            // Score is an int. Nothing in this mapping constrains its range or ties it to the two
            // double score properties.
            var score = runtimeEntityType.AddProperty(
                "Score",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("Score", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<Score>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0);

            // TestAttempted is mapped as an ordinary int column with no generation or save rules
            // of its own.
            var testAttempted = runtimeEntityType.AddProperty(
                "TestAttempted",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("TestAttempted", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<TestAttempted>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0);

            // UserId is the last of the ten properties counted in the AddEntityType call above.
            var userId = runtimeEntityType.AddProperty(
                "UserId",
                typeof(int),
                propertyInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetProperty("UserId", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                fieldInfo: typeof(global::Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport.OfflineExamPerformance).GetField("<UserId>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                propertyAccessMode: PropertyAccessMode.FieldDuringConstruction,
                sentinel: 0);

            // The key takes an array so composite keys are possible. Here it holds only Id.
            var key = runtimeEntityType.AddKey(
                new[] { id });
            // Making this key primary is what the change tracker uses to tell instances apart,
            // which is why Id is generated on add and locked after saving.
            runtimeEntityType.SetPrimaryKey(key);

            // The same instance is what CreateAnnotations later receives, so it must be returned
            // rather than rebuilt.
            return runtimeEntityType;
        }

        /// <summary>
        /// Attaches the relational mapping to the entity type that Create returned. Customize runs
        /// last so it sees every annotation.
        /// </summary>
        public static void CreateAnnotations(RuntimeEntityType runtimeEntityType)
        {
            // The null function, schema, SQL query and view annotations state explicitly that only
            // a table mapping applies and that no schema is named for it.
            runtimeEntityType.AddAnnotation("Relational:FunctionName", null);
            runtimeEntityType.AddAnnotation("Relational:Schema", null);
            runtimeEntityType.AddAnnotation("Relational:SqlQuery", null);
            // Rows are read from and written to the OfflineExamPerformance table.
            runtimeEntityType.AddAnnotation("Relational:TableName", "OfflineExamPerformance");
            runtimeEntityType.AddAnnotation("Relational:ViewName", null);
            runtimeEntityType.AddAnnotation("Relational:ViewSchema", null);

            // Called after all annotations, so any change made in Customize is not overwritten
            // here.
            Customize(runtimeEntityType);
        }

        /// <summary>
        /// This is a C# partial method without a body here. If no other part of the class
        /// implements it, the call above is removed at build time.
        /// </summary>
        static partial void Customize(RuntimeEntityType runtimeEntityType);
    }
}
