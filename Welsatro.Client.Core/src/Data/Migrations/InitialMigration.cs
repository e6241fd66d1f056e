/*
 * Builds the client's local SQLite schema as one EF Core migration: Up creates the tables with
 * their columns, primary keys and few foreign keys, then adds indexes, and Down drops tables
 * again. The tables form groups that mostly share key columns rather than constraints: playlists
 * with their contents, exams and live sessions; exams with sections, sets, questions and attempts;
 * serial-key activations with their media and playlists; and usage analytics. Only Activation,
 * SerialkeyMedia, SerialkeyPlaylists, ExamSections, ExamSets, Questions and AttemptsData declare
 * foreign keys. Most links, such as PlaylistId, ExamId, UserId and LocalUserId, are plain columns
 * the writing code must keep consistent. Principal tables are created before the tables that
 * reference them and dropped after them.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows keyed by the composite (Id, PlaylistId), so Id is not an identity: it has no
            // Autoincrement annotation, the caller supplies it, and the same Id can recur under a
            // different PlaylistId. Guid columns such as PlaylistId, ContentId and ExamId are
            // stored as TEXT, so raw SQL must compare them in the same text form EF Core writes.
            // ContentId and ExamId are both required, so every row must carry a Guid in each,
            // whatever its EContentType. WatchTime is a double here, while Activations.WatchTime
            // is a float.
            migrationBuilder.CreateTable(
                name: "ActivationAddons",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: true),
                    EContentType = table.Column<int>(type: "INTEGER", nullable: false),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: false),
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false),
                    ContentMediaName = table.Column<string>(type: "TEXT", nullable: true),
                    AdditionalViews = table.Column<int>(type: "INTEGER", nullable: true),
                    WatchTime = table.Column<double>(type: "REAL", nullable: true),
                    ExamAttempt = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeyId = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeysName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key index lists Id first, so it serves lookups by Id or by Id and
                    // PlaylistId but cannot use PlaylistId alone as a leading prefix; a query
                    // filtered only on playlist scans the table. Inserting a second row with the
                    // same pair fails with a primary key error.
                    table.PrimaryKey("PK_ActivationAddons", x => new { x.Id, x.PlaylistId });
                });

            // Principal table for serial keys: the key string itself is the primary key, so it
            // must be non-null and unique, and SQLite compares it with its default binary
            // collation, meaning 'ab12' and 'AB12' are two different keys. Activation,
            // SerialkeyMedia and SerialkeyPlaylists all reference this column. Bools are stored as
            // INTEGER 0/1 and DateOfExpiry as TEXT. KeyGenAsId is TEXT here but INTEGER in
            // SerialkeyMedia and SerialkeyPlaylists, so joining on it compares values of differing
            // types.
            migrationBuilder.CreateTable(
                name: "Activations",
                columns: table => new
                {
                    SerialKey = table.Column<string>(type: "TEXT", nullable: false),
                    SwitchCount = table.Column<int>(type: "INTEGER", nullable: true),
                    AllowAutoRenew = table.Column<bool>(type: "INTEGER", nullable: true),
                    KeyGenAsId = table.Column<string>(type: "TEXT", nullable: true),
                    DateOfExpiry = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ValidityInDays = table.Column<int>(type: "INTEGER", nullable: true),
                    EViewsType = table.Column<int>(type: "INTEGER", nullable: true),
                    ViewsPerContent = table.Column<int>(type: "INTEGER", nullable: true),
                    EWatchTimetype = table.Column<int>(type: "INTEGER", nullable: true),
                    WatchTime = table.Column<float>(type: "REAL", nullable: true),
                    AllowedDevices = table.Column<string>(type: "TEXT", nullable: true),
                    AllowedSecondScreen = table.Column<bool>(type: "INTEGER", nullable: true),
                    ParallelusageAllowed = table.Column<bool>(type: "INTEGER", nullable: true),
                    TotalAllowedDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    EStatus = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Because SerialKey is TEXT, it does not alias the rowid; SQLite keeps a
                    // separate automatic unique index for it. The foreign keys pointing here
                    // declare no update action, so changing a key value that dependent rows still
                    // use is rejected when SQLite enforces foreign keys.
                    table.PrimaryKey("PK_Activations", x => x.SerialKey);
                });

            // Holds usage totals per content and user, with names such as UserDisplayName,
            // ContentName, PlaylistName and TenantName stored next to the ids; nothing in the
            // schema keeps those copies in step with any other table. Id has no Autoincrement and
            // is part of the composite key, so the caller supplies it. LastSyncDate,
            // ActivationDate and ExpiryDate are DateTime TEXT here, whereas the same-named columns
            // in AnalyticsLogs are 64-bit integers, so copying between the two tables needs a
            // conversion.
            migrationBuilder.CreateTable(
                name: "Analytics",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    Opens = table.Column<int>(type: "INTEGER", nullable: true),
                    TimeSpentInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ContentAllocatedTime = table.Column<int>(type: "INTEGER", nullable: true),
                    CompletedPercentage = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserEmail = table.Column<string>(type: "TEXT", nullable: true),
                    ContentName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    ContentTypeText = table.Column<string>(type: "TEXT", nullable: true),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: true),
                    LastSyncDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    AverageSpeed = table.Column<int>(type: "INTEGER", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    ActivationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExpiryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UserMobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: true),
                    CategoryName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key (ContentId, Id, UserId) allows one row per combination; a second
                    // insert with the same three values fails, so changing an existing total has
                    // to update the row instead of inserting. Leading with ContentId lets
                    // per-content lookups use the key index.
                    table.PrimaryKey("PK_Analytics", x => new { x.ContentId, x.Id, x.UserId });
                });

            // Log rows keyed by a caller-supplied Guid Id and nothing else, so no two rows share
            // an Id, but two rows describing the same event under different Ids are both accepted.
            // Every time-like column (LastSyncedAt, StartAt, EndAt, ActivationDate, ExpiryDate,
            // InsertDate) is a nullable long, not a DateTime, so readers must convert with the
            // same unit and origin the writer used. IsLocal is a nullable bool stored as INTEGER,
            // so a filter on it meets three states: 1, 0 and NULL.
            migrationBuilder.CreateTable(
                name: "AnalyticsLogs",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Opens = table.Column<int>(type: "INTEGER", nullable: true),
                    TimeSpentInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LastSyncedAt = table.Column<long>(type: "INTEGER", nullable: true),
                    StartAt = table.Column<long>(type: "INTEGER", nullable: true),
                    EndAt = table.Column<long>(type: "INTEGER", nullable: true),
                    DeviceId = table.Column<string>(type: "TEXT", nullable: true),
                    IpAddress = table.Column<string>(type: "TEXT", nullable: true),
                    DeviceKey = table.Column<string>(type: "TEXT", nullable: true),
                    DeviceSessionId = table.Column<int>(type: "INTEGER", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserMobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    UserEmail = table.Column<string>(type: "TEXT", nullable: true),
                    ContentName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionName = table.Column<string>(type: "TEXT", nullable: true),
                    CategoryName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    ActivationDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExpiryDate = table.Column<long>(type: "INTEGER", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<long>(type: "INTEGER", nullable: true),
                    IsLocal = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentTypeText = table.Column<string>(type: "TEXT", nullable: true),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // A single-column TEXT key cannot alias the rowid, so SQLite builds an
                    // automatic unique index to enforce it.
                    table.PrimaryKey("PK_AnalyticsLogs", x => x.Id);
                });

            // One row per attempt; AttemptsData links back here through AttemptDtoAttemptId.
            // AttemptStartDate is a required long and AttemptEndDate a nullable long, so a row can
            // be saved with a start value and no end yet. ExamAttemptStatus and AttemptVersion are
            // required ints. MarksObtained and Percentage are REAL floats while MaxMarks and
            // TotalQuestion are ints. AccessToken and IdToken are unconstrained TEXT.
            migrationBuilder.CreateTable(
                name: "Attempts",
                columns: table => new
                {
                    AttemptId = table.Column<Guid>(type: "TEXT", nullable: false),
                    AttemptVersion = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    AttemptStartDate = table.Column<long>(type: "INTEGER", nullable: false),
                    AttemptEndDate = table.Column<long>(type: "INTEGER", nullable: true),
                    AccessToken = table.Column<string>(type: "TEXT", nullable: true),
                    IdToken = table.Column<string>(type: "TEXT", nullable: true),
                    ExamAttemptStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    MarksObtained = table.Column<float>(type: "REAL", nullable: true),
                    Percentage = table.Column<float>(type: "REAL", nullable: true),
                    TotalQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    MaxMarks = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // The Guid is the only uniqueness rule; AttemptVersion is an ordinary column,
                    // so two versions of one AttemptId cannot be kept as separate rows and a new
                    // version has to overwrite the existing row.
                    table.PrimaryKey("PK_Attempts", x => x.AttemptId);
                });

            // UsageId is the key with AUTOINCREMENT, so SQLite assigns it on insert and never
            // reuses a value, even after the row holding the highest id is deleted. The separate
            // Id column is nullable and not unique, so it can repeat across rows. PlaylistId is
            // declared as a string here rather than a Guid, so matching it against Guid columns in
            // other tables relies on both sides using the same text form. UsageDate is a long,
            // UsageDay an int and WatchTime an int.
            migrationBuilder.CreateTable(
                name: "DailyUsageData",
                columns: table => new
                {
                    UsageId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Id = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UsageDate = table.Column<long>(type: "INTEGER", nullable: true),
                    UsageDay = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistId = table.Column<string>(type: "TEXT", nullable: true),
                    Opens = table.Column<int>(type: "INTEGER", nullable: true),
                    WatchTime = table.Column<int>(type: "INTEGER", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserEmail = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Keying on the local UsageId means nothing stops two rows for the same user,
                    // day and playlist; any one-row-per-day rule has to be kept by the code that
                    // writes here.
                    table.PrimaryKey("PK_DailyUsageData", x => x.UsageId);
                });

            // Principal for ExamSections, ExamSets and Questions, each of which references it with
            // cascade delete, so deleting one exam row removes its sections, sets and questions as
            // well when SQLite enforces foreign keys. Most settings are nullable, but TenantId and
            // ResetSectionsQuestionIndex are required, so every insert must set both. Duration is
            // held twice, as ExamDurationInSeconds and ExamDuration, both ints. MaxMarks and
            // NegativeMarks are REAL floats, whereas Attempts.MaxMarks is an int, so copying 37.5
            // from here into Attempts loses the fraction.
            migrationBuilder.CreateTable(
                name: "Exams",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamType = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamState = table.Column<int>(type: "INTEGER", nullable: true),
                    HasNegativeMarking = table.Column<bool>(type: "INTEGER", nullable: true),
                    NegativeMarks = table.Column<float>(type: "REAL", nullable: true),
                    MaxMarks = table.Column<float>(type: "REAL", nullable: true),
                    Visibility = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    SectionNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    QuestionNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    OptionDisplayType = table.Column<int>(type: "INTEGER", nullable: true),
                    ResultType = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamDurationInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    Timed = table.Column<bool>(type: "INTEGER", nullable: true),
                    Locked = table.Column<bool>(type: "INTEGER", nullable: true),
                    ShuffleQuestions = table.Column<bool>(type: "INTEGER", nullable: true),
                    ShuffleOptions = table.Column<bool>(type: "INTEGER", nullable: true),
                    Instructions = table.Column<string>(type: "TEXT", nullable: true),
                    Tags = table.Column<string>(type: "TEXT", nullable: true),
                    JsonVersion = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    DefaultExamAttempt = table.Column<int>(type: "INTEGER", nullable: true),
                    StartTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EndTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ResetSectionsQuestionIndex = table.Column<bool>(type: "INTEGER", nullable: false),
                    ExamQuestionPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ModelAnswerPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamTheme = table.Column<int>(type: "INTEGER", nullable: true),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // This Guid is the principal key named by FK_ExamSections_Exams_ExamId,
                    // FK_ExamSets_Exams_ExamId and FK_Questions_Exams_ExamId; none of those
                    // declares an update action, so changing an Id that their rows use is rejected
                    // while foreign keys are enforced.
                    table.PrimaryKey("PK_Exams", x => x.Id);
                });

            // LocalId is an AUTOINCREMENT key; LiveSessionId, LiveSessionName and LocalUserId are
            // required and PlaylistId optional. Nothing but LocalId is unique, so the same session
            // can be stored once per LocalUserId, or twice for one user if the writer inserts
            // twice.
            migrationBuilder.CreateTable(
                name: "LiveSessionInfos",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LiveSessionId = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    LiveSessionName = table.Column<string>(type: "TEXT", nullable: false),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // LocalId, a lone INTEGER PRIMARY KEY, aliases SQLite's rowid, so a lookup by
                    // it goes straight to the row without any separate index.
                    table.PrimaryKey("PK_LiveSessionInfos", x => x.LocalId);
                });

            // Every column is required, including the REAL AverageScore and BestScore, so rows
            // must be written complete. There is no foreign key to Exams, Playlists or Users, so
            // deleting any of those leaves these rows in place. Score is an int while AverageScore
            // and BestScore are doubles, so an average of scores 7 and 8 keeps its 7.5 only in the
            // double columns.
            migrationBuilder.CreateTable(
                name: "OfflineExamPerformance",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamName = table.Column<string>(type: "TEXT", nullable: false),
                    Score = table.Column<int>(type: "INTEGER", nullable: false),
                    AverageScore = table.Column<double>(type: "REAL", nullable: false),
                    BestScore = table.Column<double>(type: "REAL", nullable: false),
                    TestAttempted = table.Column<int>(type: "INTEGER", nullable: false),
                    AttemptDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OfflineExamPerformance", x => x.Id);
                });

            // Status is required free TEXT rather than an int code, so filters match it exactly as
            // written, and with SQLite's binary collation 'A' and 'a' are different values. Date
            // is the only optional column.
            migrationBuilder.CreateTable(
                name: "OfflineLiveSessionAttendance",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    SessionName = table.Column<string>(type: "TEXT", nullable: false),
                    Date = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Status = table.Column<string>(type: "TEXT", nullable: false),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OfflineLiveSessionAttendance", x => x.Id);
                });

            // LocalId is the AUTOINCREMENT key; Id, LocalUserId and LocalPlaylistId are required,
            // but Id is not unique, so the same Id can appear in many rows, once per user and
            // playlist or more. ParentId is a plain nullable int with no self-referencing foreign
            // key, so the hierarchy it forms is not checked, and deleting a parent row leaves
            // children holding an Id no row has. Dates here are DateTime TEXT.
            migrationBuilder.CreateTable(
                name: "PlayCollections",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    ParentId = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    SortOrder = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    LocalPlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    TotalContentInCollection = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionCount = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // With LocalId as the only key, refreshing an existing collection has to find
                    // its row by Id, LocalUserId and LocalPlaylistId and update it; inserting
                    // again adds a duplicate.
                    table.PrimaryKey("PK_PlayCollections", x => x.LocalId);
                });

            // Per-user, per-playlist content rows with download state. Id, PlaylistId, ContentId,
            // TenantId, LocalUserId, SeekTo, DownloadProgress, PublishedDate, isUpdated, IsLocked
            // and the five button flags are required. ContentThumbnail is the one required string,
            // so inserting a null thumbnail fails with a NOT NULL error while an empty string
            // passes. IsDownloadBtnVisible, IsPauseBtnVisible, IsResumeBtnVisible,
            // IsStopBtnVisible and IsDeleteBtnVisible are independent 0/1 columns, so nothing in
            // the schema stops two of them being set at once.
            migrationBuilder.CreateTable(
                name: "PlayContents",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: true),
                    Ordering = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    ContentName = table.Column<string>(type: "TEXT", nullable: true),
                    ContentAllowDownload = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentDurationInSeconds = table.Column<double>(type: "REAL", nullable: true),
                    ContentEnableComments = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentEMediaState = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentEMediaType = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentIsFeatured = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentIsReviewed = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentIsListed = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentIsUserFeatured = table.Column<bool>(type: "INTEGER", nullable: true),
                    Username = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionName = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentDescription = table.Column<string>(type: "TEXT", nullable: true),
                    ContentEncodingStatus = table.Column<string>(type: "TEXT", nullable: true),
                    ContentMediaFile = table.Column<string>(type: "TEXT", nullable: true),
                    ContentVideoHeight = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentViews = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentThumbnail = table.Column<string>(type: "TEXT", nullable: false),
                    ContentThumbnailTime = table.Column<int>(type: "INTEGER", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    SeekTo = table.Column<int>(type: "INTEGER", nullable: false),
                    IsDownloadBtnVisible = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsPauseBtnVisible = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsResumeBtnVisible = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsStopBtnVisible = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsDeleteBtnVisible = table.Column<bool>(type: "INTEGER", nullable: false),
                    ContentMd5sum = table.Column<string>(type: "TEXT", nullable: true),
                    ContentDownloadFilePrimaryUrl = table.Column<string>(type: "TEXT", nullable: true),
                    ContentSizeInBytes = table.Column<long>(type: "INTEGER", nullable: true),
                    ContentMediaVersion = table.Column<int>(type: "INTEGER", nullable: true),
                    DownloadProgress = table.Column<double>(type: "REAL", nullable: false),
                    Status = table.Column<string>(type: "TEXT", nullable: true),
                    PublishedDate = table.Column<long>(type: "INTEGER", nullable: false),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    ContentCategoryId = table.Column<string>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<long>(type: "INTEGER", nullable: true),
                    UpdateUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExamTemplateId = table.Column<int>(type: "INTEGER", nullable: true),
                    DependentContent = table.Column<Guid>(type: "TEXT", nullable: true),
                    DependentRule = table.Column<int>(type: "INTEGER", nullable: true),
                    EVisibility = table.Column<short>(type: "INTEGER", nullable: true),
                    IsProctored = table.Column<bool>(type: "INTEGER", nullable: true),
                    ContentEEVisibility = table.Column<int>(type: "INTEGER", nullable: true),
                    ReleaseDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExpiryDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ContentM3u8FilePrimaryUrl = table.Column<string>(type: "TEXT", nullable: true),
                    ViewsConsumed = table.Column<int>(type: "INTEGER", nullable: true),
                    WatchTimeConsumed = table.Column<int>(type: "INTEGER", nullable: true),
                    LastPlayed = table.Column<long>(type: "INTEGER", nullable: true),
                    AllowedDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    isUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    ContentDownloadFileFallback1Url = table.Column<string>(type: "TEXT", nullable: true),
                    IsLocked = table.Column<bool>(type: "INTEGER", nullable: false),
                    EExamType = table.Column<short>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Only LocalId is unique: no constraint stops two rows with the same
                    // ContentId, PlaylistId and LocalUserId, so code that refreshes contents must
                    // update the existing row rather than insert. Time-like columns here
                    // (PublishedDate, ReleaseDate, ExpiryDate, LastPlayed, InsertDate, UpdateDate)
                    // are all longs, and ContentSizeInBytes is a long so sizes above 2 GB fit.
                    table.PrimaryKey("PK_PlayContents", x => x.LocalId);
                });

            // Follows the PlayContents pattern for exams: AUTOINCREMENT LocalId, with Id,
            // PlaylistId, ExamId, TenantId, LocalUserId, ExamGiven and IsLocked required. ExamId
            // has no foreign key to Exams, so a row can name an exam whose definition is not
            // stored locally, and deleting an exam leaves these rows. ReleaseDate and ExpiryDate
            // are longs while UlpoadStartDate and UlpoadEndDate are DateTime TEXT, so the two
            // pairs need different conversions before they can be compared.
            migrationBuilder.CreateTable(
                name: "PlayExams",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: true),
                    Ordering = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamEExamType = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamInstructions = table.Column<string>(type: "TEXT", nullable: true),
                    ExamNegativeMarks = table.Column<float>(type: "REAL", nullable: true),
                    ExamMaxMarks = table.Column<float>(type: "REAL", nullable: true),
                    ExamEExamNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    ESectionNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamEQuestionNavigation = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamEResultType = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamEOptionDisplayType = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamDurationInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    Username = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamGiven = table.Column<bool>(type: "INTEGER", nullable: false),
                    EVisibility = table.Column<short>(type: "INTEGER", nullable: true),
                    ReleaseDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExpiryDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExamAttemptCount = table.Column<int>(type: "INTEGER", nullable: true),
                    IsLocked = table.Column<bool>(type: "INTEGER", nullable: false),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsProctored = table.Column<bool>(type: "INTEGER", nullable: true),
                    ProctoringType = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamTemplateId = table.Column<int>(type: "INTEGER", nullable: true),
                    UlpoadStartDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UlpoadEndDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExamQuestionPaperPath = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // As with PlayContents, only LocalId is unique, so one ExamId can appear in
                    // several rows per playlist and user unless the writer updates in place.
                    table.PrimaryKey("PK_PlayExams", x => x.LocalId);
                });

            // Local playlist rows per user: LocalId is the AUTOINCREMENT key and PlaylistId,
            // UserId, TenantId, LocalUserId, ToggleSidebar and isUpdated are required. The
            // maxLength of 100 on PlaylistName and 1000 on Description, FriendlyToken and Keywords
            // is recorded in the migration, but SQLite does not enforce TEXT lengths, so a longer
            // value is stored unless the application checks it first. Date columns mix forms:
            // InsertDate, PublishedDate, UpdateDate and ExpiryDate are DateTime TEXT, while
            // LastPlayed and LastUpdateUnixDate are longs.
            migrationBuilder.CreateTable(
                name: "Playlists",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    Description = table.Column<string>(type: "TEXT", maxLength: 1000, nullable: true),
                    FriendlyToken = table.Column<string>(type: "TEXT", maxLength: 1000, nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    UserName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    InsertDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    TagId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentTagName = table.Column<string>(type: "TEXT", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentCategoryName = table.Column<string>(type: "TEXT", nullable: true),
                    Keywords = table.Column<string>(type: "TEXT", maxLength: 1000, nullable: true),
                    JsonVersion = table.Column<int>(type: "INTEGER", nullable: true),
                    PublishVersion = table.Column<int>(type: "INTEGER", nullable: true),
                    PublishedDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PublishStatus = table.Column<short>(type: "INTEGER", nullable: true),
                    ParentId = table.Column<int>(type: "INTEGER", nullable: true),
                    ChildId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentJsonPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamJsonPath = table.Column<string>(type: "TEXT", nullable: true),
                    LiveSessionJsonPath = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionJsonPath = table.Column<string>(type: "TEXT", nullable: true),
                    EVisibility = table.Column<short>(type: "INTEGER", nullable: true),
                    Thumbnail = table.Column<string>(type: "TEXT", nullable: true),
                    TotalContentCount = table.Column<int>(type: "INTEGER", nullable: true),
                    TotalSubscription = table.Column<int>(type: "INTEGER", nullable: true),
                    ActiveSubscription = table.Column<int>(type: "INTEGER", nullable: true),
                    TotalPlaylistDuration = table.Column<float>(type: "REAL", nullable: true),
                    TenantThumbnail = table.Column<string>(type: "TEXT", nullable: true),
                    CompletionPercent = table.Column<int>(type: "INTEGER", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    ToggleSidebar = table.Column<bool>(type: "INTEGER", nullable: false),
                    PurchaseUrl = table.Column<string>(type: "TEXT", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    SubscriberId = table.Column<int>(type: "INTEGER", nullable: true),
                    ConsumePercentage = table.Column<double>(type: "REAL", nullable: true),
                    LiveSessionInMinutes = table.Column<double>(type: "REAL", nullable: true),
                    ExamAttemptCount = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialkeyId = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeyName = table.Column<string>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    ExpiryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    LastPlayed = table.Column<long>(type: "INTEGER", nullable: true),
                    ConsumeWatchTime = table.Column<double>(type: "REAL", nullable: true),
                    ViewsConsumed = table.Column<int>(type: "INTEGER", nullable: true),
                    AllowedDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    isUpdated = table.Column<bool>(type: "INTEGER", nullable: false),
                    SerialKeyWithinDeviceCount = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeyEDeviceLockingType = table.Column<int>(type: "INTEGER", nullable: true),
                    LastUpdateUnixDate = table.Column<long>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Since only LocalId is unique, one PlaylistId can be stored for several
                    // LocalUserId values, and twice for one user if inserted twice. PlayContents,
                    // PlayExams, PlayLiveSessions and PlayCollections carry playlist ids without a
                    // foreign key, so deleting a playlist row here leaves their rows in place.
                    table.PrimaryKey("PK_Playlists", x => x.LocalId);
                });

            // Live sessions per playlist and user, keyed by AUTOINCREMENT LocalId; LiveSessionId,
            // PlaylistId, TenantId, LocalUserId and IsLocked are required, while LiveSessionName
            // is optional here although LiveSessionInfos requires it. ReleaseDate and ExpiryDate
            // are longs, as in PlayContents and PlayExams, so values compare the same way across
            // those three tables.
            migrationBuilder.CreateTable(
                name: "PlayLiveSessions",
                columns: table => new
                {
                    LocalId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    LiveSessionId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: true),
                    Ordering = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    LiveSessionName = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    EVisibility = table.Column<short>(type: "INTEGER", nullable: true),
                    ReleaseDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExpiryDate = table.Column<long>(type: "INTEGER", nullable: true),
                    IsLocked = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PlayLiveSessions", x => x.LocalId);
                });

            // Attempt result rows keyed by an AUTOINCREMENT Id; UserId and ExamId are required,
            // PlaylistId and ExamAttemptId optional, and ExamAttemptId is neither a key nor
            // unique, so one attempt Guid can appear in many rows. EExamType, EAttemptStatus,
            // EExamKind and Month are shorts and Year an int. ExamTemplateId is a short here but
            // an int in PlayContents and PlayExams, so a template id above 32767 does not fit this
            // column's mapped type. Attempted, NotAttempted, Right and Wrong are separate counts
            // with no check against TotalQuestion.
            migrationBuilder.CreateTable(
                name: "PublisherWiseExamAttempts",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ExamAttemptId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    EExamType = table.Column<short>(type: "INTEGER", nullable: true),
                    TotalQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    EAttemptStatus = table.Column<short>(type: "INTEGER", nullable: true),
                    MarksObtained = table.Column<float>(type: "REAL", nullable: true),
                    Attempted = table.Column<int>(type: "INTEGER", nullable: true),
                    NotAttempted = table.Column<int>(type: "INTEGER", nullable: true),
                    Wrong = table.Column<int>(type: "INTEGER", nullable: true),
                    Right = table.Column<int>(type: "INTEGER", nullable: true),
                    Month = table.Column<short>(type: "INTEGER", nullable: true),
                    Year = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TeacherSheet = table.Column<string>(type: "TEXT", nullable: true),
                    StudentSheet = table.Column<string>(type: "TEXT", nullable: true),
                    EExamKind = table.Column<short>(type: "INTEGER", nullable: true),
                    ExamTemplateId = table.Column<short>(type: "INTEGER", nullable: true),
                    ModelAnswerPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamQuestionPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    TeacherId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Right is used as a plain column name; RIGHT is also an SQLite keyword, so
                    // raw SQL that names this column should quote it, as EF Core does in the SQL
                    // it generates.
                    table.PrimaryKey("PK_PublisherWiseExamAttempts", x => x.Id);
                });

            // Rows keyed by (Id, ExamId), so the same Id is reused across exams; Id has no
            // autoincrement and is supplied by the caller. Questions.QuestionCommonDataId holds
            // only an int and no foreign key links the two tables, so matching a question to
            // exactly one row here has to filter on both that value and the question's ExamId.
            migrationBuilder.CreateTable(
                name: "QuestionCommonData",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    CommonData = table.Column<string>(type: "TEXT", nullable: true),
                    Tags = table.Column<string>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // No foreign key ties this table to Exams, so deleting an exam cascades to
                    // sections, sets and questions but leaves these rows; with Id first in the
                    // key, removing every row of one exam by ExamId cannot use the key index as a
                    // prefix and scans the table.
                    table.PrimaryKey("PK_QuestionCommonData", x => new { x.Id, x.ExamId });
                });

            // Options keyed by (Id, ExamId); QuestionId (int) and ExamQuestionId (long) are both
            // required but neither is unique nor a foreign key, so an option can name a question
            // not stored locally. SortOrder is a required REAL, so a value such as 1.5 can sit
            // between options 1 and 2 without renumbering the others. IsCorrect and Weightage are
            // both optional, so an option may carry neither.
            migrationBuilder.CreateTable(
                name: "QuestionOptions",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamQuestionId = table.Column<long>(type: "INTEGER", nullable: false),
                    QuestionOptionText = table.Column<string>(type: "TEXT", nullable: true),
                    SortOrder = table.Column<float>(type: "REAL", nullable: false),
                    Weightage = table.Column<float>(type: "REAL", nullable: true),
                    Notes = table.Column<string>(type: "TEXT", nullable: true),
                    IsCorrect = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // As with QuestionCommonData, no foreign key reaches this table, so deleting
                    // an exam leaves its option rows behind; they have to be removed by ExamId
                    // separately.
                    table.PrimaryKey("PK_QuestionOptions", x => new { x.Id, x.ExamId });
                });

            // Local accounts keyed by an AUTOINCREMENT Id. UserName, Password and FullName are
            // required, and UserName has no unique index, so two rows with the same name can both
            // be inserted unless the writing code checks first. BirthDate is a long rather than a
            // DateTime. No foreign key in this migration references Users, so deleting a user
            // removes nothing in any other table.
            migrationBuilder.CreateTable(
                name: "Users",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserName = table.Column<string>(type: "TEXT", nullable: false),
                    Email = table.Column<string>(type: "TEXT", nullable: true),
                    PhoneNumber = table.Column<string>(type: "TEXT", nullable: true),
                    Password = table.Column<string>(type: "TEXT", nullable: false),
                    FullName = table.Column<string>(type: "TEXT", nullable: false),
                    Gender = table.Column<int>(type: "INTEGER", nullable: true),
                    BirthDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ProfileImageName = table.Column<string>(type: "TEXT", nullable: true),
                    ConcurrencyStamp = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // With AUTOINCREMENT, SQLite hands out one more than the largest id ever used
                    // in the table: if ids 1 to 5 exist and user 5 is deleted, the next insert
                    // still gets 6, not 5.
                    table.PrimaryKey("PK_Users", x => x.Id);
                });

            // Daily per-user playlist totals keyed by an AUTOINCREMENT Id; only UserId and
            // LocalUserId are required besides the key. WatchTime is REAL here while
            // DailyUsageData.WatchTime is an int, so storing 90.6 from here into that column loses
            // the fraction. UsageDate is DateTime TEXT and UsageDay a short, whereas
            // DailyUsageData keeps UsageDate as a long and UsageDay as an int.
            migrationBuilder.CreateTable(
                name: "UserWiseDailyPlaylistUsages",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    UsageDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UsageDay = table.Column<short>(type: "INTEGER", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    Opens = table.Column<int>(type: "INTEGER", nullable: true),
                    WatchTime = table.Column<float>(type: "REAL", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserMobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    UserEmail = table.Column<string>(type: "TEXT", nullable: true),
                    ActivationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExpiryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    LocalUserId = table.Column<int>(type: "INTEGER", nullable: false),
                    CategoryName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Nothing besides Id is unique, so one row per user, playlist and day is a
                    // rule only the writer can keep; a second insert for the same day adds a
                    // second row instead of replacing the first.
                    table.PrimaryKey("PK_UserWiseDailyPlaylistUsages", x => x.Id);
                });

            // Activation rows tied to a serial key through SerialKeyName, which references
            // Activations.SerialKey. TenantId and UpdateUserId are TEXT here, while most other
            // tables hold TenantId as a Guid and UpdateUserId as an int, so joins across them
            // compare differing stored types. ActivationDate, ExpiryDate, InsertDate and
            // UpdateDate are DateTime TEXT.
            migrationBuilder.CreateTable(
                name: "Activation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    SerialKeyId = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeyName = table.Column<string>(type: "TEXT", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UserName = table.Column<string>(type: "TEXT", nullable: true),
                    ActivationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExpiryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DeviceId = table.Column<string>(type: "TEXT", nullable: true),
                    IpAddress = table.Column<string>(type: "TEXT", nullable: true),
                    EActivationType = table.Column<int>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<string>(type: "TEXT", nullable: true),
                    InsertDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateUserId = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    MobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is an AUTOINCREMENT Id. SerialKeyName is nullable and SQLite skips
                    // the foreign-key check for NULL, so an Activation row can exist with no
                    // serial key at all.
                    table.PrimaryKey("PK_Activation", x => x.Id);
                    // Cascade delete: removing a serial key from Activations removes the
                    // Activation row that names it, when SQLite enforces foreign keys.
                    table.ForeignKey(
                        name: "FK_Activation_Activations_SerialKeyName",
                        column: x => x.SerialKeyName,
                        principalTable: "Activations",
                        principalColumn: "SerialKey",
                        onDelete: ReferentialAction.Cascade);
                });

            // Rows per serial key, keyed by (Id, SerialKey) with Id supplied by the caller, and
            // SerialKey also a cascade foreign key to Activations, so deleting a serial key
            // removes all of its rows here. ContentId, ExamId and LiveSessionId are separate
            // optional Guids with no foreign keys. InsertDate is a long. Order is a column name
            // that is also an SQL keyword, which EF Core quotes in the SQL it generates but raw
            // SQL must quote by hand.
            migrationBuilder.CreateTable(
                name: "SerialkeyMedia",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: false),
                    SerialKeyId = table.Column<int>(type: "INTEGER", nullable: true),
                    EContentType = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    Order = table.Column<int>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    KeyGenAsId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentName = table.Column<string>(type: "TEXT", nullable: true),
                    KeyGenAsAllowedDevices = table.Column<string>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<long>(type: "INTEGER", nullable: true),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    LiveSessionId = table.Column<Guid>(type: "TEXT", nullable: true),
                    LiveSessionName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // SerialKey is the second key column, so the key index does not serve lookups
                    // by serial key alone; IX_SerialkeyMedia_SerialKey, created later in Up,
                    // covers that and lets the cascade from Activations find child rows without a
                    // table scan.
                    table.PrimaryKey("PK_SerialkeyMedia", x => new { x.Id, x.SerialKey });
                    table.ForeignKey(
                        name: "FK_SerialkeyMedia_Activations_SerialKey",
                        column: x => x.SerialKey,
                        principalTable: "Activations",
                        principalColumn: "SerialKey",
                        onDelete: ReferentialAction.Cascade);
                });

            // Rows pairing a required PlaylistId with a required SerialKey; Id and SerialKeyId are
            // nullable and not unique. Its constraints come from SerialkeyPlaylistsConstraints,
            // which is passed the table builder, a selector for the two columns (PlaylistId,
            // SerialKey) and a selector for SerialKey. IX_SerialkeyPlaylists_SerialKey and the
            // drop in Down refer to this table by the name given here, so renaming it means
            // changing those too.
            migrationBuilder.CreateTable(
                name: "SerialkeyPlaylists",
                columns: table => new
                {
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: false),
                    Id = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKeyId = table.Column<int>(type: "INTEGER", nullable: true),
                    TotalAllowedDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    IsActive = table.Column<int>(type: "INTEGER", nullable: true),
                    KeyGenAsId = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    KeyGenAsAllowedDevices = table.Column<string>(type: "TEXT", nullable: true),
                    InsertUserId = table.Column<int>(type: "INTEGER", nullable: true),
                    InsertDate = table.Column<long>(type: "INTEGER", nullable: true)
                },
                constraints: table => SerialkeyPlaylistsConstraints(table, x => new { x.PlaylistId, x.SerialKey }, x => x.SerialKey));

            // Sections of an exam, keyed by an AUTOINCREMENT Id, with a required ExamId
            // referencing Exams. IsTimed, NumberOfMandatoryQuestion, SortOrder, TenantId and
            // IsCurrent are required; IsCurrent is an int rather than a bool, so nothing limits it
            // to 0 and 1. SortOrder is REAL, so fractional ordering values are accepted.
            migrationBuilder.CreateTable(
                name: "ExamSections",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsTimed = table.Column<bool>(type: "INTEGER", nullable: false),
                    NumberOfQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    NumberOfMandatoryQuestion = table.Column<int>(type: "INTEGER", nullable: false),
                    Instructions = table.Column<string>(type: "TEXT", nullable: true),
                    SectionDurationInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    SectionDuration = table.Column<int>(type: "INTEGER", nullable: true),
                    SortOrder = table.Column<float>(type: "REAL", nullable: false),
                    Tags = table.Column<string>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsCurrent = table.Column<int>(type: "INTEGER", nullable: false),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // ExamSets and Questions reference this Id with no delete action, so deleting
                    // a section directly is rejected while any of their rows still point at it,
                    // when SQLite enforces foreign keys.
                    table.PrimaryKey("PK_ExamSections", x => x.Id);
                    // Cascade from Exams: deleting an exam deletes its sections, and the ExamSets
                    // and Questions rows of that exam go through their own ExamId cascades.
                    table.ForeignKey(
                        name: "FK_ExamSections_Exams_ExamId",
                        column: x => x.ExamId,
                        principalTable: "Exams",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Rows per attempt and QuestionId, keyed by an AUTOINCREMENT AttemptDataId. AttemptId
            // is required but has no foreign key; the only database link to Attempts is the
            // nullable AttemptDtoAttemptId, so the two Guid columns can hold different values and
            // only the second is checked. Timing columns (SectionAttempted* and
            // QuestionAttempted*) are longs. SelectedOptions, SelectedOptionIndex, QuestionIndex
            // and Data are TEXT, so any list they hold is encoded by the writer and not checked
            // here. TotalMarks is a required int while MarksObtained is a nullable REAL.
            migrationBuilder.CreateTable(
                name: "AttemptsData",
                columns: table => new
                {
                    AttemptDataId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AttemptId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TeacherNote = table.Column<string>(type: "TEXT", nullable: true),
                    ExamSectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: false),
                    GroupQuestionId = table.Column<int>(type: "INTEGER", nullable: true),
                    SelectedOptions = table.Column<string>(type: "TEXT", nullable: true),
                    AttemptedStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    AttemptNotes = table.Column<string>(type: "TEXT", nullable: true),
                    SectionAttemptedStart = table.Column<long>(type: "INTEGER", nullable: true),
                    SectionAttemptedEnd = table.Column<long>(type: "INTEGER", nullable: true),
                    SectionAttemptedDurationInSeconds = table.Column<long>(type: "INTEGER", nullable: true),
                    QuestionAttemptedStart = table.Column<long>(type: "INTEGER", nullable: true),
                    QuestionAttemptedEnd = table.Column<long>(type: "INTEGER", nullable: true),
                    QuestionAttemptedDurationInSeconds = table.Column<long>(type: "INTEGER", nullable: true),
                    MarksObtained = table.Column<float>(type: "REAL", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    RightAnswer = table.Column<string>(type: "TEXT", nullable: true),
                    GroupName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    SectionName = table.Column<string>(type: "TEXT", nullable: true),
                    UserName = table.Column<string>(type: "TEXT", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    QuestionIndex = table.Column<string>(type: "TEXT", nullable: true),
                    SelectedOptionIndex = table.Column<string>(type: "TEXT", nullable: true),
                    Data = table.Column<string>(type: "TEXT", nullable: true),
                    TotalMarks = table.Column<int>(type: "INTEGER", nullable: false),
                    DifficultyLevel = table.Column<string>(type: "TEXT", nullable: true),
                    BloomIndex = table.Column<string>(type: "TEXT", nullable: true),
                    ContentCategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    AttemptDtoAttemptId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // No unique constraint covers AttemptId with QuestionId, so saving the same
                    // question twice adds a second row unless the writer updates the first.
                    table.PrimaryKey("PK_AttemptsData", x => x.AttemptDataId);
                    // No delete action is given, so deleting an Attempts row is rejected while
                    // AttemptsData rows reference it through AttemptDtoAttemptId, when foreign
                    // keys are enforced; those rows must be removed or have the column set to NULL
                    // first.
                    table.ForeignKey(
                        name: "FK_AttemptsData_Attempts_AttemptDtoAttemptId",
                        column: x => x.AttemptDtoAttemptId,
                        principalTable: "Attempts",
                        principalColumn: "AttemptId");
                });

            // Rows holding QuestionId, SectionIndex, QuestionIndex, AttemptedStatus and UserId,
            // all required ints, keyed by an AUTOINCREMENT ExamSetId. ExamId cascades from Exams,
            // while the optional ExamSectionId references ExamSections with no delete action.
            // Nothing makes (ExamId, UserId, SectionIndex, QuestionIndex) unique, so the writer
            // has to avoid two rows for one position.
            migrationBuilder.CreateTable(
                name: "ExamSets",
                columns: table => new
                {
                    ExamSetId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ExamSetCode = table.Column<string>(type: "TEXT", nullable: true),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamSectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: false),
                    SectionIndex = table.Column<int>(type: "INTEGER", nullable: false),
                    QuestionIndex = table.Column<int>(type: "INTEGER", nullable: false),
                    AttemptedStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ExamSets", x => x.ExamSetId);
                    // A NULL ExamSectionId passes the check, so a row need not belong to a
                    // section; a non-null value must match an existing ExamSections.Id when
                    // foreign keys are enforced.
                    table.ForeignKey(
                        name: "FK_ExamSets_ExamSections_ExamSectionId",
                        column: x => x.ExamSectionId,
                        principalTable: "ExamSections",
                        principalColumn: "Id");
                    // Cascade: deleting the exam removes all of its rows here too, whatever their
                    // ExamSectionId.
                    table.ForeignKey(
                        name: "FK_ExamSets_Exams_ExamId",
                        column: x => x.ExamId,
                        principalTable: "Exams",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Questions keyed by an AUTOINCREMENT Id that is separate from the required
            // QuestionId. ExamId cascades from Exams and the optional ExamSectionId references
            // ExamSections with no delete action. QuestionCommonDataId, GroupQuestionId,
            // ContentCategoryId and ContentTagId are plain ints with no foreign key.
            // CorrectOptions is TEXT, so its format is whatever the writer puts there; Marks and
            // SortOrder are REAL.
            migrationBuilder.CreateTable(
                name: "Questions",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    QuestionId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamSectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    QuestionCommonDataId = table.Column<int>(type: "INTEGER", nullable: true),
                    GroupQuestionId = table.Column<int>(type: "INTEGER", nullable: true),
                    SortOrder = table.Column<float>(type: "REAL", nullable: true),
                    Marks = table.Column<float>(type: "REAL", nullable: true),
                    HasNegativeMarking = table.Column<bool>(type: "INTEGER", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    QuestionText = table.Column<string>(type: "TEXT", nullable: true),
                    QuestionType = table.Column<int>(type: "INTEGER", nullable: true),
                    DifficultyLevel = table.Column<string>(type: "TEXT", nullable: true),
                    Explaination = table.Column<string>(type: "TEXT", nullable: true),
                    CorrectOptions = table.Column<string>(type: "TEXT", nullable: true),
                    ContentCategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentTagId = table.Column<int>(type: "INTEGER", nullable: true),
                    BloomIndex = table.Column<string>(type: "TEXT", nullable: true),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true),
                    QuestionNumber = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the local counter, distinct from QuestionId; since (ExamId,
                    // QuestionId) is not unique, two rows can carry the same QuestionId for one
                    // exam.
                    table.PrimaryKey("PK_Questions", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Questions_ExamSections_ExamSectionId",
                        column: x => x.ExamSectionId,
                        principalTable: "ExamSections",
                        principalColumn: "Id");
                    // Cascade from Exams removes every question of a deleted exam along with its
                    // sections.
                    table.ForeignKey(
                        name: "FK_Questions_Exams_ExamId",
                        column: x => x.ExamId,
                        principalTable: "Exams",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Unique index: at most one Activation row per non-null SerialKeyName, so activating a
            // serial key that already has a row fails on insert. SQLite lets any number of rows
            // hold NULL in a unique column.
            migrationBuilder.CreateIndex(
                name: "IX_Activation_SerialKeyName",
                table: "Activation",
                column: "SerialKeyName",
                unique: true);

            // SQLite does not index foreign key columns by itself; this index lets the foreign-key
            // check on deleting an Attempts row, and joins from Attempts, find AttemptsData rows
            // without scanning.
            migrationBuilder.CreateIndex(
                name: "IX_AttemptsData_AttemptDtoAttemptId",
                table: "AttemptsData",
                column: "AttemptDtoAttemptId");

            // Backs the ExamId foreign key, so loading an exam's sections and the cascade from
            // Exams use an index lookup.
            migrationBuilder.CreateIndex(
                name: "IX_ExamSections_ExamId",
                table: "ExamSections",
                column: "ExamId");

            // Backs the ExamId cascade from Exams and lookups of an exam's sets.
            migrationBuilder.CreateIndex(
                name: "IX_ExamSets_ExamId",
                table: "ExamSets",
                column: "ExamId");

            // Backs the ExamSectionId reference, which SQLite checks when a section is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ExamSets_ExamSectionId",
                table: "ExamSets",
                column: "ExamSectionId");

            // Backs the ExamId cascade from Exams and lookups of an exam's questions.
            migrationBuilder.CreateIndex(
                name: "IX_Questions_ExamId",
                table: "Questions",
                column: "ExamId");

            // Backs the ExamSectionId reference, so section deletes and per-section queries do not
            // scan Questions.
            migrationBuilder.CreateIndex(
                name: "IX_Questions_ExamSectionId",
                table: "Questions",
                column: "ExamSectionId");

            // Needed because SerialKey is the second column of the composite key and so cannot use
            // the key index as a prefix.
            migrationBuilder.CreateIndex(
                name: "IX_SerialkeyMedia_SerialKey",
                table: "SerialkeyMedia",
                column: "SerialKey");

            // Same reason as for SerialkeyMedia: SerialKey is the second column of the composite
            // key, so the cascade from Activations needs this index to avoid a scan.
            migrationBuilder.CreateIndex(
                name: "IX_SerialkeyPlaylists_SerialKey",
                table: "SerialkeyPlaylists",
                column: "SerialKey");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops tables with dependents first: Activation, AttemptsData, ExamSets, Questions,
            // SerialkeyMedia and SerialkeyPlaylists go before the ExamSections, Attempts,
            // Activations and Exams they reference. With foreign keys enforced, SQLite runs an
            // implicit delete of all rows when a table is dropped, so dropping a principal first
            // would cascade into its dependents or fail their checks. Indexes need no separate
            // drop; each goes with its table.
            migrationBuilder.DropTable(
                name: "Activation");

            migrationBuilder.DropTable(
                name: "ActivationAddonDto");

            migrationBuilder.DropTable(
                name: "Analytics");

            migrationBuilder.DropTable(
                name: "AnalyticsLogs");

            // Dropped before Attempts, which it references through AttemptDtoAttemptId.
            migrationBuilder.DropTable(
                name: "AttemptsData");

            migrationBuilder.DropTable(
                name: "DailyUsageData");

            // Dropped before ExamSections and Exams, which it references.
            migrationBuilder.DropTable(
                name: "ExamSets");

            migrationBuilder.DropTable(
                name: "LiveSessionInfos");

            migrationBuilder.DropTable(
                name: "OfflineExamPerformance");

            migrationBuilder.DropTable(
                name: "OfflineLiveSessionAttendance");

            migrationBuilder.DropTable(
                name: "PlayCollections");

            migrationBuilder.DropTable(
                name: "PlayContents");

            migrationBuilder.DropTable(
                name: "PlayExams");

            migrationBuilder.DropTable(
                name: "PlayLiveSessions");

            migrationBuilder.DropTable(
                name: "PublisherWiseExamAttempts");

            migrationBuilder.DropTable(
                name: "QuestionCommonData");

            migrationBuilder.DropTable(
                name: "QuestionOptions");

            // Dropped before ExamSections and Exams, which it references.
            migrationBuilder.DropTable(
                name: "Questions");

            // Dropped before Activations, its cascade principal.
            migrationBuilder.DropTable(
                name: "SerialkeyMedia");

            // Dropped before Activations, which its SerialKey column references.
            migrationBuilder.DropTable(
                name: "SerialkeyPlaylists");

            migrationBuilder.DropTable(
                name: "TheoryExams");

            migrationBuilder.DropTable(
                name: "TheoryExamsAttempts");

            migrationBuilder.DropTable(
                name: "Users");

            migrationBuilder.DropTable(
                name: "UserWiseDailyPlaylistUsages");

            // Playlists neither declares nor receives a foreign key here, so its place among the
            // drops makes no difference to SQLite.
            migrationBuilder.DropTable(
                name: "Playlists");

            // Safe to drop once AttemptsData, its only dependent, is gone.
            migrationBuilder.DropTable(
                name: "Attempts");

            // Dropped after ExamSets and Questions, which reference it, and before Exams, which it
            // references.
            migrationBuilder.DropTable(
                name: "ExamSections");

            // Dropped after Activation, SerialkeyMedia and SerialkeyPlaylists, all of which
            // reference its SerialKey.
            migrationBuilder.DropTable(
                name: "Activations");

            // Dropped last, after ExamSections, ExamSets and Questions, which all reference it.
            migrationBuilder.DropTable(
                name: "Exams");
        }
    }
}
