/*
 * Adds one nullable text column, Index, to the AttemptsData table, and removes it again when the
 * migration is rolled back. Up and Down are the only methods that change the database.
 * BuildTargetModel changes nothing in the database: it describes the whole model once Up has run,
 * entity by entity, with columns, keys, indexes and then relationships. The two attributes bind
 * the migration to OfflineDbContext and give it the id that fixes its place among that context's
 * migrations, which EF Core applies forward or rolls back in id order.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <summary>
    /// Binds the migration to OfflineDbContext, so only that context's migrator lists, applies or
    /// reverts it. Moving the migration to another context class without changing this attribute
    /// leaves it invisible to the new one.
    /// </summary>
    [DbContext(typeof(OfflineDbContext))]
    [Migration("20251105115314_IndexMigration2")]
    public class IndexMigration2 : Migration
    {
        /// <summary>
        /// Applies the step forward. Only the AttemptsData table is touched, and no existing row is
        /// rewritten beyond gaining the new column.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable and no default value is set, existing rows need no
            // backfill: every row already in AttemptsData reads Index as null after the upgrade.
            // Only rows written later through the model can carry a value. Making it non-nullable
            // here would require a default for those existing rows.
            _ = migrationBuilder.AddColumn<string>(
                name: "Index",
                table: "AttemptsData",
                type: "TEXT",
                nullable: true);
        }

        /// <summary>
        /// Reverses Up for a rollback to the previous migration. Run it only when the history table
        /// shows this migration as the latest applied one, because later migrations may depend on
        /// the column.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the column together with every value stored in it. A rollback followed by a
            // new Up restores the column but not the data: all rows come back with a null Index.
            _ = migrationBuilder.DropColumn(
                name: "Index",
                table: "AttemptsData");
        }

        /// <summary>
        /// Describes the full model as it stands after Up, covering every entity, not only the
        /// changed table. EF Core reads it through the migration's TargetModel property. Editing
        /// this method does not alter what Up or Down executes against the database. Each entity is
        /// named by its full type name as a string, and all relationships are declared after every
        /// entity exists.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            _ = modelBuilder.HasAnnotation("ProductVersion", "9.0.2");

            // Entity names are strings holding the full type name, and a plus sign marks a type
            // nested inside another class. Each string must equal the real type's full name. If
            // the class moves or is renamed, the string no longer matches, and EF would treat the
            // two as different entities in a later model comparison.
            _ = modelBuilder.Entity("Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport+OfflineExamPerformance", b =>
                {
                    // The Guid key is marked as generated on add. When an entity is added with the
                    // key left unset, EF Core creates a new Guid on the client before insert, so
                    // no database sequence is involved. The Guid is stored in its text form in a
                    // TEXT column.
                    _ = b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    // DateTime values are kept in TEXT columns in this model, as formatted
                    // strings. Several other tables instead keep date-like values as long numbers
                    // in INTEGER columns, so a comparison in a query must use the representation
                    // of the column it targets.
                    _ = b.Property<DateTime>("AttemptDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<double>("AverageScore")
                        .HasColumnType("REAL");

                    _ = b.Property<double>("BestScore")
                        .HasColumnType("REAL");

                    // IsRequired makes ExamName a NOT NULL column. Saving this entity with
                    // ExamName null makes the insert fail and SaveChanges throws, rather than
                    // storing an empty row value.
                    _ = b.Property<string>("ExamName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    // Non-nullable int columns such as LocalUserId and UserId never reject a
                    // missing value. A property left unset saves as 0, which the database accepts
                    // like any other number.
                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("Score")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("TestAttempted")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    // A single-column key on the generated Guid: two rows collide only if the same
                    // Guid is supplied twice.
                    _ = b.HasKey("Id");

                    _ = b.ToTable("OfflineExamPerformance");
                });

            // Same layout as the exam performance entity, also nested in a report class. Date is
            // DateTime? and may be null. SessionName and Status are required text, so both must be
            // set before saving.
            _ = modelBuilder.Entity("Welsatro.Client.Core.Components.Pages.Authorized.PlaylistReport.PlaylistReport+OfflineLiveSessionAttendance", b =>
                {
                    _ = b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("Date")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SessionName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Status")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("OfflineLiveSessionAttendance");
                });

            // Analytics has no generated key. Its key is composite, and every part must be set by
            // the caller before saving.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Analytics.Analytics", b =>
                {
                    _ = b.Property<Guid>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("ActivationDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("AverageSpeed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CategoryName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CollectionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("CompletedPercentage")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentAllocatedTime")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentTypeText")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("LastSyncDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Opens")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TimeSpentInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserEmail")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserMobileNumber")
                        .HasColumnType("TEXT");

                    // The key is the triple ContentId, Id and UserId, and none of the three is
                    // generated. For example, rows with Id 7 and UserId 3 may coexist when their
                    // ContentId differs. A second insert with the same three values fails on the
                    // primary key.
                    _ = b.HasKey("ContentId", "Id", "UserId");

                    _ = b.ToTable("Analytics");
                });

            // Log rows get a generated Guid key, so each insert creates a new row even when every
            // other column repeats. Unlike Analytics, the date-like members here are long? values
            // in INTEGER columns, not DateTime in TEXT columns.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Analytics.AnalyticsLog", b =>
                {
                    _ = b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("ActivationDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CategoryName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CollectionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentTypeText")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DeviceId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DeviceKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("DeviceSessionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("EndAt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ExpiryDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("InsertDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("IpAddress")
                        .HasColumnType("TEXT");

                    // A bool? in an INTEGER column stores true as 1, false as 0 and null as NULL.
                    // A query filtering on IsLocal == false therefore does not match rows whose
                    // value is NULL.
                    _ = b.Property<bool?>("IsLocal")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("LastSyncedAt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Opens")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("StartAt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TimeSpentInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserEmail")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserMobileNumber")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("AnalyticsLogs");
                });

            // ActivationAddonDto also has no generated key. Both Id and PlaylistId come from the
            // caller, while LocalId is an ordinary required int column, not part of the key.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ContentSpace.ActivationAddonDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("AdditionalViews")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentMediaName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("EContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamAttempt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("InsertDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("LocalId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SerialKeyId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SerialKeysName")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("UpdateDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UpdateUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<double?>("WatchTime")
                        .HasColumnType("REAL");

                    // The composite key lets the same Id appear under several playlists. For
                    // example, (12, playlist A) and (12, playlist B) are distinct rows, but adding
                    // (12, playlist A) twice fails on insert.
                    _ = b.HasKey("Id", "PlaylistId");

                    _ = b.ToTable("ActivationAddons");
                });

            // Playlists are keyed by a generated int LocalId, not by PlaylistId. No unique index
            // exists on PlaylistId or on the pair PlaylistId and LocalUserId, so the same playlist
            // can be stored several times, for example once per local user. Finding a playlist's
            // row needs a query on those columns rather than a key lookup.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ContentSpace.PlaylistDto", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ActiveSubscription")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("AllowedDuration")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ChildId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CollectionJsonPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("CompletionPercent")
                        .HasColumnType("INTEGER");

                    _ = b.Property<double?>("ConsumePercentage")
                        .HasColumnType("REAL");

                    _ = b.Property<double?>("ConsumeWatchTime")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ContentCategoryName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentJsonPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentTagName")
                        .HasColumnType("TEXT");

                    // HasMaxLength(1000) is kept as model metadata, but the column type stays
                    // plain TEXT, which carries no length limit. A longer Description is stored as
                    // written, so any limit has to be checked before saving.
                    _ = b.Property<string>("Description")
                        .HasMaxLength(1000)
                        .HasColumnType("TEXT");

                    // short? values use the same INTEGER type as int and long. The narrower range
                    // is enforced only by the property type when values are read back and
                    // assigned.
                    _ = b.Property<short?>("EVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamAttemptCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ExamJsonPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("FriendlyToken")
                        .HasMaxLength(1000)
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("InsertDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("JsonVersion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Keywords")
                        .HasMaxLength(1000)
                        .HasColumnType("TEXT");

                    // LastPlayed and LastUpdateUnixDate are long? numbers in INTEGER columns,
                    // while InsertDate, UpdateDate, ExpiryDate and PublishedDate on this same
                    // entity are DateTime? in TEXT columns. Code that orders or filters on dates
                    // must handle both forms.
                    _ = b.Property<long?>("LastPlayed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("LastUpdateUnixDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<double?>("LiveSessionInMinutes")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("LiveSessionJsonPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ParentId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    _ = b.Property<short?>("PublishStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("PublishVersion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("PublishedDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PurchaseUrl")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SerialKeyEDeviceLockingType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SerialKeyName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SerialKeyWithinDeviceCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SerialkeyId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SubscriberId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("TagId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantThumbnail")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Thumbnail")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool>("ToggleSidebar")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("TotalContentCount")
                        .HasColumnType("INTEGER");

                    // A float? stored in a REAL column is widened to double on write and narrowed
                    // back on read. Values that need more precision than float can hold are
                    // rounded when they are read.
                    _ = b.Property<float?>("TotalPlaylistDuration")
                        .HasColumnType("REAL");

                    _ = b.Property<int?>("TotalSubscription")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("UpdateDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UpdateUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ViewsConsumed")
                        .HasColumnType("INTEGER");

                    // The column name is taken from the property exactly as written, lower-case
                    // first letter included. Renaming the property without an explicit column name
                    // would rename the column in a later migration.
                    _ = b.Property<bool>("isUpdated")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("Playlists");
                });

            // Daily per-user playlist usage rows with a generated int key. PlaylistId and TenantId
            // are nullable Guids here, so a row can exist without a playlist. LocalUserId and
            // UserId are required ints.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ContentSpace.UserWiseDailyPlaylistUsageDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("ActivationDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CategoryName")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Opens")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    // UsageDate is a DateTime? in TEXT, while UsageDay is a separate short?
                    // number. Nothing in the model ties the two together, so keeping them
                    // consistent is up to the code that writes the rows.
                    _ = b.Property<DateTime?>("UsageDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<short?>("UsageDay")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserEmail")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserMobileNumber")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("WatchTime")
                        .HasColumnType("REAL");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("UserWiseDailyPlaylistUsages");
                });

            // DailyUsage is keyed by a generated UsageId. Its Id member is a plain nullable int
            // column with no key or index role, so several rows may share the same Id.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Dashboard.DailyUsage", b =>
                {
                    _ = b.Property<int>("UsageId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Opens")
                        .HasColumnType("INTEGER");

                    // PlaylistId is a string in this table, while most other tables store it as a
                    // Guid. Joining DailyUsageData to those tables needs a conversion between the
                    // string and the Guid form.
                    _ = b.Property<string>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    // UsageDate is a long? number in an INTEGER column here, whereas the per-user
                    // usage table stores its UsageDate as DateTime? text. Moving data between the
                    // two tables requires a conversion.
                    _ = b.Property<long?>("UsageDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("UsageDay")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserEmail")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("WatchTime")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("UsageId");

                    _ = b.ToTable("DailyUsageData");
                });

            // Theory exam attempts use a generated Guid key. Every other column is optional, so a
            // row can be saved with only the key set.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ExamSpace.TheoryExamAttemptDto", b =>
                {
                    _ = b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("AcptBtnName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("AttemptCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("AttemptDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("AttemptId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("AttemptIndex")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("DebitedFromDeposit")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("EAttemptStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("EExamKind")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("EExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("ETheoryExamStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("EndedAt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ErrorNote")
                        .HasColumnType("TEXT");

                    // ExamAttemptJson is stored as opaque text. EF Core neither parses nor
                    // validates its contents, so any structure inside it is kept only by the code
                    // that reads and writes the string.
                    _ = b.Property<string>("ExamAttemptJson")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamDurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamQuestionPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamStatus")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamTemplateId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("HasOmr")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsAcptBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsRejectBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("MarksObtained")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("MaxMarks")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ModelAnswerPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("Percentage")
                        .HasColumnType("REAL");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("PlaylistMediaId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ReportFilePath")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ResultStatus")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("RightQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("StartedAt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("StudentSheet")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TeacherId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("TeacherNote")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TeacherSheet")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TotalQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("WrongQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("TheoryExamsAttempts");
                });

            // UserExamAttemptDto is keyed by a generated Guid, AttemptGuid, and it is one of the
            // two principals of AttemptsData rows, through the collection named AttemptData.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto", b =>
                {
                    _ = b.Property<Guid>("AttemptGuid")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ActivationDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("AttemptIndex")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Attempted")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Correct")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("DurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EAttemptStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EResultStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("EndDateTime")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamAttemptJson")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamQuestionPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    // Id here is an ordinary nullable int column, not part of the key. It can
                    // repeat or be null across attempts.
                    _ = b.Property<int?>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("MarksObtained")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ModelAnswerPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("NotAttempted")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("OutOfMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<float?>("Percentage")
                        .HasColumnType("REAL");

                    _ = b.Property<Guid?>("PlayListId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ReportFilePath")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("StartDateTime")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TeacherSheet")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TotalQuestions")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserEmail")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserMobileNumber")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Wrong")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("AttemptGuid");

                    _ = b.ToTable("UserExamAttempts");
                });

            // The entity whose table this migration alters. Each row has a generated int key and
            // may belong to an AttemptDto, to a UserExamAttemptDto, to both or to neither, through
            // two separate nullable foreign-key columns.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.AttemptDataDto", b =>
                {
                    _ = b.Property<int>("AttemptDataId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Holds the key of the owning AttemptDto. It is nullable because the
                    // relationship declared further down is optional.
                    _ = b.Property<Guid?>("AttemptDtoAttemptId")
                        .HasColumnType("TEXT");

                    // AttemptId is required and has no relationship in this model. The link to
                    // AttemptDto runs only through AttemptDtoAttemptId, so setting AttemptId alone
                    // does not attach the row to an attempt. The JsonPropertyName annotation does
                    // not rename the column, because no column name is set and the column keeps
                    // the property name.
                    _ = b.Property<Guid>("AttemptId")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "examAttemptId");

                    _ = b.Property<string>("AttemptNotes")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("AttemptedStatus")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "questionAttemptStatus");

                    _ = b.Property<string>("BloomIndex")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentCategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Data")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DifficultyLevel")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamSectionId")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "sectionID");

                    _ = b.Property<string>("GroupName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("GroupQuestionId")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "groupId");

                    // This is the Index column added by Up. It is an optional string. Rows that
                    // existed before the upgrade hold null, and Down deletes all values in it. It
                    // is separate from QuestionIndex and SelectedOptionIndex, which existed
                    // already.
                    _ = b.Property<string>("Index")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("MarksObtained")
                        .HasColumnType("REAL");

                    _ = b.Property<long?>("QuestionAttemptedDurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("QuestionAttemptedEnd")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("QuestionAttemptedStart")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("QuestionId")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "examQuestionID");

                    _ = b.Property<string>("QuestionIndex")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("RightAnswer")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("SectionAttemptedDurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("SectionAttemptedEnd")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("SectionAttemptedStart")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SectionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SelectedOptionIndex")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SelectedOptions")
                        .HasColumnType("TEXT")
                        .HasAnnotation("Relational:JsonPropertyName", "optionSelected");

                    _ = b.Property<string>("TeacherNote")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("TotalMarks")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserDisplayName")
                        .HasColumnType("TEXT");

                    // The second nullable foreign key, pointing at UserExamAttemptDto.AttemptGuid.
                    // It can be set independently of AttemptDtoAttemptId.
                    _ = b.Property<Guid?>("UserExamAttemptDtoAttemptGuid")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("AttemptDataId");

                    // Each foreign-key column gets its own index. Loading an attempt's AttemptData
                    // collection then filters by an indexed column instead of scanning the whole
                    // table.
                    _ = b.HasIndex("AttemptDtoAttemptId");

                    _ = b.HasIndex("UserExamAttemptDtoAttemptGuid");

                    _ = b.ToTable("AttemptsData");
                });

            // Attempts are keyed by a generated Guid, AttemptId. AttemptStartDate, AttemptVersion,
            // ExamAttemptStatus and ExamId are non-nullable and save as 0 or an unset Guid if left
            // unset. The score fields are nullable.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.AttemptDto", b =>
                {
                    _ = b.Property<Guid>("AttemptId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("AccessToken")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("AttemptEndDate")
                        .HasColumnType("INTEGER");

                    // The start date is a required long, while AttemptEndDate is nullable. An
                    // attempt still in progress can therefore be stored without an end value.
                    _ = b.Property<long>("AttemptStartDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("AttemptVersion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("ExamAttemptStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("IdToken")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("MarksObtained")
                        .HasColumnType("REAL");

                    _ = b.Property<int?>("MaxMarks")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("Percentage")
                        .HasColumnType("REAL");

                    _ = b.Property<int?>("TotalQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("AttemptId");

                    _ = b.ToTable("Attempts");
                });

            // ExamDto is the required principal of sections, sets and questions, all linked
            // through ExamId with cascade delete. For example, deleting one exam that has 3
            // sections, 40 questions and their sets also deletes those 3 section rows, the 40
            // question rows and every set row for that exam.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.ExamDto", b =>
                {
                    _ = b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("DefaultExamAttempt")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("EndTime")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamDuration")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamDurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ExamQuestionPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamState")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamTheme")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamType")
                        .HasColumnType("INTEGER");

                    // The annotation name hasNegativeMarks differs from the hasNegativeMarking
                    // recorded on QuestionDto. In both tables the column itself is named
                    // HasNegativeMarking, after the property.
                    _ = b.Property<bool?>("HasNegativeMarking")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "hasNegativeMarks");

                    _ = b.Property<string>("Instructions")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("JsonVersion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("Locked")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("MaxMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ModelAnswerPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("NegativeMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<int?>("OptionDisplayType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("QuestionNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("ResetSectionsQuestionIndex")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ResultType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SectionNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ShuffleOptions")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ShuffleQuestions")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("StartTime")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Tags")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("Timed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Visibility")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("Exams");
                });

            // Exam sections have a generated int key and a required link to their exam. The
            // navigation named Exam is configured further down.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.ExamSectionDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Instructions")
                        .HasColumnType("TEXT");

                    // IsCurrent is a non-nullable int, not a bool, so any number can be stored in
                    // it. Code reading it must decide which values count as current.
                    _ = b.Property<int>("IsCurrent")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsTimed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("NumberOfMandatoryQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("NumberOfQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SectionDuration")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SectionDurationInSeconds")
                        .HasColumnType("INTEGER");

                    // SortOrder is a non-nullable float in REAL. Fractional values let an item be
                    // placed between two others, for example 1.5 between 1 and 2, without
                    // renumbering.
                    _ = b.Property<float>("SortOrder")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("Tags")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id");

                    // The index on ExamId backs the foreign key, so listing or cascade-deleting an
                    // exam's sections does not scan the whole table.
                    _ = b.HasIndex("ExamId");

                    _ = b.ToTable("ExamSections");
                });

            // Exam set rows have a generated int key, a required exam and an optional section.
            // QuestionIndex and SectionIndex are plain required ints with no uniqueness
            // constraint.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.ExamSetDto", b =>
                {
                    _ = b.Property<int>("ExamSetId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("AttemptedStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamSectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ExamSetCode")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("QuestionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("QuestionIndex")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("SectionIndex")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("ExamSetId");

                    _ = b.HasIndex("ExamId");

                    // Indexes on both foreign-key columns support lookups by exam and by section.
                    _ = b.HasIndex("ExamSectionId");

                    _ = b.ToTable("ExamSets");
                });

            // Per-user attempt summaries with a generated int key and no relationships. ExamId and
            // UserId are required, and the counts and marks are optional.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.PublisherWiseExamAttempt", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Attempted")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EAttemptStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EExamKind")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("ExamAttemptId")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamQuestionPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<short?>("ExamTemplateId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("MarksObtained")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ModelAnswerPaperPath")
                        .HasColumnType("TEXT");

                    // Month is a short? and Year an int?. No range is enforced, so values outside
                    // 1–12 for Month are stored as given.
                    _ = b.Property<short?>("Month")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("NotAttempted")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Right")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("StudentSheet")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TeacherId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("TeacherSheet")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TotalQuestion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Wrong")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Year")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("PublisherWiseExamAttempts");
                });

            // Common question data is keyed by the pair Id and ExamId, and neither part is
            // generated. ExamId has no relationship to ExamDto here, so deleting an exam leaves
            // these rows in place.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.QuestionCommonDataDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("CommonData")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Tags")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id", "ExamId");

                    _ = b.ToTable("QuestionCommonData");
                });

            // Questions have a generated int key, a required exam with cascade delete and an
            // optional section. QuestionId is a separate required int, so the local key Id and
            // QuestionId are different numbers.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.QuestionDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("BloomIndex")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentCategoryId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentTagId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CorrectOptions")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DifficultyLevel")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamSectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Explaination")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("GroupQuestionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("HasNegativeMarking")
                        .HasColumnType("INTEGER")
                        .HasAnnotation("Relational:JsonPropertyName", "hasNegativeMarking");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("Marks")
                        .HasColumnType("REAL");

                    // QuestionCommonDataId is a plain nullable int. No relationship to
                    // QuestionCommonDataDto is declared, whose key also needs ExamId, so the
                    // database does not check that the referenced row exists.
                    _ = b.Property<int?>("QuestionCommonDataId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("QuestionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("QuestionNumber")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("QuestionText")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("QuestionType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("SortOrder")
                        .HasColumnType("REAL");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id");

                    _ = b.HasIndex("ExamId");

                    _ = b.HasIndex("ExamSectionId");

                    _ = b.ToTable("Questions");
                });

            // Question options are keyed by Id plus ExamId, set by the caller. ExamQuestionId
            // (long) and QuestionId (int) are plain columns with no relationship. Options are
            // therefore not removed when their question or exam is deleted.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.QuestionOptionDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<long>("ExamQuestionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsCorrect")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("QuestionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("QuestionOptionText")
                        .HasColumnType("TEXT");

                    _ = b.Property<float>("SortOrder")
                        .HasColumnType("REAL");

                    _ = b.Property<float?>("Weightage")
                        .HasColumnType("REAL");

                    _ = b.HasKey("Id", "ExamId");

                    _ = b.ToTable("QuestionOptions");
                });

            // Theory exams are keyed by the pair Id and PlaylistId, and neither part is generated.
            // The same exam Id may appear once per playlist, but not twice in the same playlist.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.TheoryExam", b =>
                {
                    _ = b.Property<Guid>("Id")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ButtonName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("CheckedAnswerPaper")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Code")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool>("DeleteButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Duration")
                        .HasColumnType("INTEGER");

                    // EndDate is a required long, while StartDate is nullable. A row can therefore
                    // have an end value without a start value, and the reverse is not possible.
                    _ = b.Property<long>("EndDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamAttemptCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ExamS3FilePath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamTemplateId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("FileIcon")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("FilePath")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("LocalId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("MAPButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ModelAnswerPaper")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("PlaylistMediaId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("QPButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("QuestionPaper")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("RejectionReason")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool>("ReortButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SerialKey")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("StartDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Status")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("StudentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("TotalMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<bool>("UploadButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("ViewButtonVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id", "PlaylistId");

                    _ = b.ToTable("TheoryExams");
                });

            // Local users have a generated int key. FullName, Password and UserName are NOT NULL,
            // so each must be set before saving. The other profile columns are optional.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Identity.UserDto", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("BirthDate")
                        .HasColumnType("INTEGER");

                    // ConcurrencyStamp is an ordinary text column in this model, with no
                    // concurrency-token marking. EF Core does not compare it on update, so
                    // concurrent edits are not detected through it.
                    _ = b.Property<string>("ConcurrencyStamp")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("Email")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("FullName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Gender")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Password")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PhoneNumber")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ProfileImageName")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id");

                    _ = b.ToTable("Users");
                });

            // Live session records have a generated LocalId key. LiveSessionName is required, and
            // LiveSessionId is a required Guid with no unique index, so the same session may be
            // stored once per local user or playlist.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.LiveSessions.LiveSessionInfo", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("LiveSessionId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("LiveSessionName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("ReleaseDate")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("LiveSessionInfos");
                });

            // Collections are keyed by a generated LocalId. Id and LocalPlaylistId are plain
            // required columns, so nothing in the database stops the same collection Id from
            // appearing twice under one playlist.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Playlists.PlayCollectionDto", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("InsertDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("LocalPlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ParentId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SortOrder")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TotalContentInCollection")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("UpdateDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UpdateUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("PlayCollections");
                });

            // Content rows are keyed by a generated LocalId. ContentId, PlaylistId and TenantId
            // are required Guids without indexes, and ContentThumbnail is the only required text
            // column. The button-visibility and progress fields are stored alongside the content
            // data.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Playlists.PlayContentDto", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("AllowedDuration")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CollectionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("ContentAllowDownload")
                        .HasColumnType("INTEGER");

                    // ContentCategoryId is a primitive collection of strings. EF Core stores the
                    // whole collection in this one TEXT column as a JSON array, for example two
                    // ids as ["4","9"], and reads it back into a collection.
                    b.PrimitiveCollection<string>("ContentCategoryId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentDescription")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentDownloadFileFallback1Url")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentDownloadFilePrimaryUrl")
                        .HasColumnType("TEXT");

                    _ = b.Property<double?>("ContentDurationInSeconds")
                        .HasColumnType("REAL");

                    _ = b.Property<int?>("ContentEEVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentEMediaState")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentEMediaType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ContentEnableComments")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentEncodingStatus")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("ContentIsFeatured")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ContentIsListed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ContentIsReviewed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("ContentIsUserFeatured")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentM3u8FilePrimaryUrl")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentMd5sum")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentMediaFile")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentMediaVersion")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("ContentName")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("ContentSizeInBytes")
                        .HasColumnType("INTEGER");

                    // ContentThumbnail is NOT NULL. Saving content without a thumbnail string
                    // makes the insert fail, although an empty string is accepted.
                    _ = b.Property<string>("ContentThumbnail")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentThumbnailTime")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentVideoHeight")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentViews")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("DependentContent")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("DependentRule")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    // DownloadProgress is a non-nullable double, so new rows start at 0 unless a
                    // value is set. Its scale is not fixed by the model.
                    _ = b.Property<double>("DownloadProgress")
                        .HasColumnType("REAL");

                    _ = b.Property<short?>("EExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamTemplateId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ExpiryDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("InsertDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsDeleteBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsDownloadBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsLocked")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsPauseBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsProctored")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsResumeBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsStopBtnVisible")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("LastPlayed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Ordering")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    // PublishedDate is a required long, while ReleaseDate and ExpiryDate beside it
                    // are nullable longs. All three use the numeric form, not DateTime text.
                    _ = b.Property<long>("PublishedDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ReleaseDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("SeekTo")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Status")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("UpdateDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("UpdateUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Username")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ViewsConsumed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("WatchTimeConsumed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("isUpdated")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("PlayContents");
                });

            // Exam entries of a playlist, keyed by a generated LocalId. ExamId, PlaylistId and
            // TenantId are required Guids, ExamGiven and IsLocked are required bools, and the
            // other exam settings are optional.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Playlists.PlayExamDto", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("CollectionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ESectionNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<short?>("EVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamAttemptCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamDurationInSeconds")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamEExamNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamEExamType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamEOptionDisplayType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamEQuestionNavigation")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ExamEResultType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("ExamGiven")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamInstructions")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("ExamMaxMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<float?>("ExamNegativeMarks")
                        .HasColumnType("REAL");

                    _ = b.Property<string>("ExamQuestionPaperPath")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ExamTemplateId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ExpiryDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsLocked")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsProctored")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("IsTemplateExam")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Ordering")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ProctoringType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ReleaseDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    // These two dates are DateTime? in TEXT columns, while ExpiryDate and
                    // ReleaseDate on this same entity are long? numbers.
                    _ = b.Property<DateTime?>("UlpoadEndDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("UlpoadStartDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("Username")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("PlayExams");
                });

            // Live session entries of a playlist, keyed by a generated LocalId. LiveSessionId,
            // PlaylistId and TenantId are required Guids, and LiveSessionName is optional here,
            // unlike in LiveSessionInfos.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Playlists.PlayLiveSessionDto", b =>
                {
                    _ = b.Property<int>("LocalId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("CollectionId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<short?>("EVisibility")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("ExpiryDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool>("IsLocked")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("LiveSessionId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("LiveSessionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int>("LocalUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("Ordering")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("ReleaseDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("LocalId");

                    _ = b.ToTable("PlayLiveSessions");
                });

            // Activation rows map to the table named Activation, while ActivationDetail maps to
            // the table Activations. Activation has a generated int key and links to its detail
            // through SerialKeyName, not through an id column.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.Activation", b =>
                {
                    _ = b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("ActivationDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DeviceId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("DisplayName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("EActivationType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("ExpiryDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("InsertDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("IpAddress")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("MobileNumber")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SerialKeyId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SerialKeyName")
                        .HasColumnType("TEXT");

                    // TenantId and UpdateUserId are strings here, while most other tables use Guid
                    // and int for these names. Comparing them with other tables needs a
                    // conversion.
                    _ = b.Property<string>("TenantId")
                        .HasColumnType("TEXT");

                    _ = b.Property<DateTime?>("UpdateDate")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("UpdateUserId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("UserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("UserName")
                        .HasColumnType("TEXT");

                    _ = b.HasKey("Id");

                    // A unique index on SerialKeyName allows at most one activation per serial key
                    // name, which makes the link to ActivationDetail one-to-one. NULL values are
                    // not compared as equal in a unique index, so several activations may have no
                    // SerialKeyName.
                    _ = b.HasIndex("SerialKeyName")
                        .IsUnique();

                    _ = b.ToTable("Activation");
                });

            // ActivationDetail is keyed by its SerialKey string, which is not generated. It is the
            // principal of three relationships declared further down: one Activation and many
            // media and playlist rows.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail", b =>
                {
                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("ActivationId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<bool?>("AllowAutoRenew")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("AllowedDevices")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("AllowedSecondScreen")
                        .HasColumnType("INTEGER");

                    _ = b.Property<DateTime?>("DateOfExpiry")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("EStatus")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("EViewsType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("EWatchTimetype")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("KeyGenAsId")
                        .HasColumnType("TEXT");

                    _ = b.Property<bool?>("ParallelusageAllowed")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SwitchCount")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("TenantName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("TotalAllowedDuration")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ValidityInDays")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("ViewsPerContent")
                        .HasColumnType("INTEGER");

                    _ = b.Property<float?>("WatchTime")
                        .HasColumnType("REAL");

                    // The text key means the SerialKey value must be unique and set before saving.
                    // Changing it on an existing row means changing the primary key.
                    _ = b.HasKey("SerialKey");

                    _ = b.ToTable("Activations");
                });

            // Media rows for a serial key are keyed by Id plus SerialKey. Because SerialKey is
            // part of the key, it can never be null, which matches the required relationship
            // declared further down.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium", b =>
                {
                    _ = b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<Guid?>("ContentId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ContentName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("EContentType")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("ExamId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("ExamName")
                        .HasColumnType("TEXT");

                    _ = b.Property<long?>("InsertDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("KeyGenAsAllowedDevices")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("KeyGenAsId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<Guid?>("LiveSessionId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("LiveSessionName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Order")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("SerialKeyId")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("Id", "SerialKey");

                    // The primary key starts with Id, so it cannot serve lookups by SerialKey
                    // alone. This separate index covers loading a detail's media rows and
                    // cascading deletes from ActivationDetail.
                    _ = b.HasIndex("SerialKey");

                    _ = b.ToTable("SerialkeyMedia");
                });

            // Playlist rows for a serial key are keyed by PlaylistId plus SerialKey. One playlist
            // can be linked to many keys, and one key to many playlists, but each pair appears
            // once.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist", b =>
                {
                    _ = b.Property<Guid>("PlaylistId")
                        .HasColumnType("TEXT");

                    _ = b.Property<string>("SerialKey")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("Id")
                        .HasColumnType("INTEGER");

                    _ = b.Property<long?>("InsertDate")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("InsertUserId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("IsActive")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("KeyGenAsAllowedDevices")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("KeyGenAsId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<string>("PlaylistName")
                        .HasColumnType("TEXT");

                    _ = b.Property<int?>("SerialKeyId")
                        .HasColumnType("INTEGER");

                    _ = b.Property<int?>("TotalAllowedDuration")
                        .HasColumnType("INTEGER");

                    _ = b.HasKey("PlaylistId", "SerialKey");

                    // SerialKey is the second column of the composite key, so a lookup by
                    // SerialKey alone needs this index rather than the primary key.
                    _ = b.HasIndex("SerialKey");

                    _ = b.ToTable("SerialkeyPlaylists");
                });

            // Relationships are added in a second pass. Calling Entity again with the same name
            // returns the entity already declared above, so both ends of every relationship exist
            // by this point. The blocks below only add foreign keys and navigations.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.AttemptDataDto", b =>
                {
                    // An optional one-to-many from AttemptDto through its AttemptData collection,
                    // with no navigation back on the child. No delete behaviour is set, so it is
                    // the optional default: EF nulls the foreign key of children it is tracking,
                    // and the database does not cascade. With foreign-key checks on, deleting an
                    // attempt whose untracked children still point at it fails.
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.AttemptDto", null)
                        .WithMany("AttemptData")
                        .HasForeignKey("AttemptDtoAttemptId");

                    // Same optional shape for UserExamAttemptDto. The two relationships are
                    // independent, so a row keeps its other parent when one parent is removed.
                    _ = b.HasOne("Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto", null)
                        .WithMany("AttemptData")
                        .HasForeignKey("UserExamAttemptDtoAttemptGuid");
                });

            // A required cascade link from a section to its exam through ExamId. Deleting an exam
            // deletes its sections in the database, and EF also deletes tracked sections.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.ExamSectionDto", b =>
                {
                    // WithMany is called without a name, so ExamDto has no collection of sections.
                    // Sections of an exam are reached by querying on ExamId or through the Exam
                    // navigation of each section.
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.ExamDto", "Exam")
                        .WithMany()
                        .HasForeignKey("ExamId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    _ = b.Navigation("Exam");
                });

            // Exam sets depend on their exam with cascade delete and optionally reference a
            // section.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.ExamSetDto", b =>
                {
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.ExamDto", "Exam")
                        .WithMany()
                        .HasForeignKey("ExamId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // The section link is optional and has no delete behaviour set. Deleting a
                    // section that sets still reference does not cascade, and untracked references
                    // block it when foreign keys are checked. Deleting the whole exam removes the
                    // sets through the ExamId cascade instead.
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.ExamSectionDto", "ExamSection")
                        .WithMany()
                        .HasForeignKey("ExamSectionId");

                    _ = b.Navigation("Exam");

                    _ = b.Navigation("ExamSection");
                });

            // Questions follow the same pattern as exam sets: a required cascade link to the exam
            // and an optional link to a section.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.QuestionDto", b =>
                {
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.ExamDto", "Exam")
                        .WithMany()
                        .HasForeignKey("ExamId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Like the set's section link, this is optional with no cascade, so a question
                    // can exist with no section.
                    _ = b.HasOne("Welsatro.Shared.Dtos.Exams.ExamSectionDto", "ExamSection")
                        .WithMany()
                        .HasForeignKey("ExamSectionId");

                    _ = b.Navigation("Exam");

                    _ = b.Navigation("ExamSection");
                });

            // The one-to-one link between ActivationDetail and Activation. The foreign key sits on
            // Activation, in SerialKeyName, and points at ActivationDetail.SerialKey.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.Activation", b =>
                {
                    // It is optional because IsRequired is not called, and deletes cascade.
                    // Removing a detail row also removes the activation that names its serial key.
                    _ = b.HasOne("Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail", null)
                        .WithOne("Activation")
                        .HasForeignKey("Welsatro.Shared.Dtos.SerialKeyActivation.Activation", "SerialKeyName")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Required one-to-many from ActivationDetail to its media rows through SerialKey, with
            // cascade delete. For example, deleting a detail with 5 media rows removes all 5.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyMedium", b =>
                {
                    _ = b.HasOne("Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail", null)
                        .WithMany("SerialkeyMedia")
                        .HasForeignKey("SerialKey")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Same required cascade relationship for the playlist rows. Deleting a detail removes
            // every row of that serial key from both the media and playlist tables.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.SerialkeyPlaylist", b =>
                {
                    _ = b.HasOne("Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail", null)
                        .WithMany("SerialkeyPlaylist")
                        .HasForeignKey("SerialKey")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // Registers AttemptData as the collection navigation on the principal side. Without
            // it, the relationship above would have no navigation on either end.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.ExamSpace.UserExamAttemptDto", b =>
                {
                    _ = b.Navigation("AttemptData");
                });

            // The same collection name, AttemptData, on AttemptDto. Each principal type has its
            // own collection, matched to its own foreign-key column on AttemptsData.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.Exams.AttemptDto", b =>
                {
                    _ = b.Navigation("AttemptData");
                });

            // Registers the three navigations on ActivationDetail: the single Activation and the
            // two collections. Their names must match the names given in the WithOne and WithMany
            // calls above.
            _ = modelBuilder.Entity("Welsatro.Shared.Dtos.SerialKeyActivation.ActivationDetail", b =>
                {
                    _ = b.Navigation("Activation");

                    _ = b.Navigation("SerialkeyMedia");

                    _ = b.Navigation("SerialkeyPlaylist");
                });
#pragma warning restore 612, 618
        }
    }
}
