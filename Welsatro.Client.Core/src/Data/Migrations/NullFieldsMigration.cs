/*
 * Evolves a SQLite database through EF Core migrations. Up adds nullable columns to Activations
 * and LiveSessionInfos, creates a UserExamAttempts table keyed by a text GUID, and links
 * AttemptsData rows to that table through a new nullable reference column with an index. Down
 * removes the same objects, starting with the reference and ending with the added columns. Steps
 * run in the order written, so the new table exists before the raw ALTER TABLE statement names it
 * in its REFERENCES clause.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    public partial class NullFieldsMigration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in Activations need no value or default when
            // it is added, and they read back as null.
            migrationBuilder.AddColumn<int>(
                name: "ActivationId",
                table: "Activations",
                type: "INTEGER",
                nullable: true);

            // The SQLite provider stores DateTime as TEXT. Existing LiveSessionInfos rows get null
            // here and in ReleaseDate below.
            migrationBuilder.AddColumn<DateTime>(
                name: "ExpiryDate",
                table: "LiveSessionInfos",
                type: "TEXT",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "ReleaseDate",
                table: "LiveSessionInfos",
                type: "TEXT",
                nullable: true);

            // Only AttemptGuid is non-null, so a row can be inserted with just its GUID and every
            // other value left null, including Id. The table must be created before the Sql step
            // below, whose REFERENCES clause points at this table and its AttemptGuid column.
            migrationBuilder.CreateTable(
                name: "UserExamAttempts",
                columns: table => new
                {
                    AttemptGuid = table.Column<Guid>(type: "TEXT", nullable: false),
                    Id = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    AttemptIndex = table.Column<short>(type: "INTEGER", nullable: true),
                    ReportFilePath = table.Column<string>(type: "TEXT", nullable: true),
                    Percentage = table.Column<float>(type: "REAL", nullable: true),
                    EAttemptStatus = table.Column<short>(type: "INTEGER", nullable: true),
                    EResultStatus = table.Column<short>(type: "INTEGER", nullable: true),
                    StartDateTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    EndDateTime = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PlayListId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    TotalQuestions = table.Column<int>(type: "INTEGER", nullable: true),
                    Attempted = table.Column<int>(type: "INTEGER", nullable: true),
                    Correct = table.Column<int>(type: "INTEGER", nullable: true),
                    Wrong = table.Column<int>(type: "INTEGER", nullable: true),
                    NotAttempted = table.Column<int>(type: "INTEGER", nullable: true),
                    DurationInSeconds = table.Column<long>(type: "INTEGER", nullable: true),
                    MarksObtained = table.Column<float>(type: "REAL", nullable: true),
                    OutOfMarks = table.Column<float>(type: "REAL", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserMobileNumber = table.Column<string>(type: "TEXT", nullable: true),
                    UserEmail = table.Column<string>(type: "TEXT", nullable: true),
                    ActivationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExpiryDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    EExamType = table.Column<short>(type: "INTEGER", nullable: true),
                    ModelAnswerPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamQuestionPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamAttemptJson = table.Column<string>(type: "TEXT", nullable: true),
                    TeacherSheet = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The key is AttemptGuid rather than Id, because Id is nullable and carries no
                    // uniqueness constraint in this table.
                    table.PrimaryKey("PK_UserExamAttempts", x => x.AttemptGuid);
                });

            // SQLite adds a foreign key to an existing table only with its column: AddForeignKey would rebuild
            // the table from this migration's target model, which this migration does not keep
            migrationBuilder.Sql(
                "ALTER TABLE \"AttemptsData\" ADD \"UserExamAttemptDtoAttemptGuid\" TEXT NULL " +
                "CONSTRAINT \"FK_AttemptsData_UserExamAttempts_UserExamAttemptDtoAttemptGuid\" " +
                "REFERENCES \"UserExamAttempts\" (\"AttemptGuid\");");

            // This runs after the Sql step because the indexed column exists only once that ALTER
            // TABLE has added it. The index lets AttemptsData rows be found by attempt without
            // scanning the table.
            migrationBuilder.CreateIndex(
                name: "IX_AttemptsData_UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData",
                column: "UserExamAttemptDtoAttemptGuid");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The reference from AttemptsData is removed before its target table is dropped on the
            // next step.
            migrationBuilder.DropForeignKey(
                name: "FK_AttemptsData_UserExamAttempts_UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            // Dropping the table discards every stored attempt row, and Up cannot restore them.
            migrationBuilder.DropTable(
                name: "UserExamAttempts");

            // The index goes before its column is dropped further down, since SQLite refuses to
            // drop a column that an index still uses.
            migrationBuilder.DropIndex(
                name: "IX_AttemptsData_UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            // Dropped values are lost. Running Up again brings this column and ReleaseDate back as
            // null for all rows.
            migrationBuilder.DropColumn(
                name: "ExpiryDate",
                table: "LiveSessionInfos");

            migrationBuilder.DropColumn(
                name: "ReleaseDate",
                table: "LiveSessionInfos");

            // This column is dropped only after both its foreign key and its index have been
            // removed above.
            migrationBuilder.DropColumn(
                name: "UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            // Any values already written to this column are lost when it is dropped.
            migrationBuilder.DropColumn(
                name: "ActivationId",
                table: "Activations");
        }
    }
}
