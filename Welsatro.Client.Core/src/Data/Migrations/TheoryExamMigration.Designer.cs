using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Welsatro.Client.Core.Data;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    public partial class TheoryExamMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "TheoryExams",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: false),
                    StudentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    UploadButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    FileIcon = table.Column<string>(type: "TEXT", nullable: true),
                    ButtonName = table.Column<string>(type: "TEXT", nullable: true),
                    QPButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    MAPButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    ContentId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserId = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Code = table.Column<string>(type: "TEXT", nullable: true),
                    ExamS3FilePath = table.Column<string>(type: "TEXT", nullable: true),
                    TotalMarks = table.Column<float>(type: "REAL", nullable: true),
                    Duration = table.Column<int>(type: "INTEGER", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    LocalId = table.Column<int>(type: "INTEGER", nullable: true),
                    EndDate = table.Column<long>(type: "INTEGER", nullable: false),
                    StartDate = table.Column<long>(type: "INTEGER", nullable: true),
                    Status = table.Column<string>(type: "TEXT", nullable: true),
                    RejectionReason = table.Column<string>(type: "TEXT", nullable: true),
                    ViewButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    DeleteButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    FilePath = table.Column<string>(type: "TEXT", nullable: true),
                    QuestionPaper = table.Column<string>(type: "TEXT", nullable: true),
                    ModelAnswerPaper = table.Column<string>(type: "TEXT", nullable: true),
                    CheckedAnswerPaper = table.Column<string>(type: "TEXT", nullable: true),
                    ReortButtonVisibility = table.Column<bool>(type: "INTEGER", nullable: false),
                    ExamAttemptCount = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKey = table.Column<int>(type: "INTEGER", nullable: true),
                    IsTemplateExam = table.Column<bool>(type: "INTEGER", nullable: true),
                    ExamType = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistMediaId = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamTemplateId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TheoryExams", x => new { x.Id, x.PlaylistId });
                });

            migrationBuilder.CreateTable(
                name: "TheoryExamsAttempts",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ExamId = table.Column<Guid>(type: "TEXT", nullable: true),
                    TenantId = table.Column<Guid>(type: "TEXT", nullable: true),
                    AttemptId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ExamTemplateId = table.Column<int>(type: "INTEGER", nullable: true),
                    EExamKind = table.Column<int>(type: "INTEGER", nullable: true),
                    UserId = table.Column<int>(type: "INTEGER", nullable: true),
                    ActivationId = table.Column<int>(type: "INTEGER", nullable: true),
                    EAttemptStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    SerialKey = table.Column<string>(type: "TEXT", nullable: true),
                    ExamStatus = table.Column<string>(type: "TEXT", nullable: true),
                    ETheoryExamStatus = table.Column<short>(type: "INTEGER", nullable: true),
                    ResultStatus = table.Column<string>(type: "TEXT", nullable: true),
                    EExamType = table.Column<int>(type: "INTEGER", nullable: true),
                    TeacherId = table.Column<int>(type: "INTEGER", nullable: true),
                    PlaylistId = table.Column<Guid>(type: "TEXT", nullable: true),
                    PlaylistMediaId = table.Column<int>(type: "INTEGER", nullable: true),
                    AttemptDate = table.Column<long>(type: "INTEGER", nullable: true),
                    AttemptIndex = table.Column<int>(type: "INTEGER", nullable: true),
                    MaxMarks = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamDurationInSeconds = table.Column<int>(type: "INTEGER", nullable: true),
                    StartedAt = table.Column<long>(type: "INTEGER", nullable: true),
                    EndedAt = table.Column<long>(type: "INTEGER", nullable: true),
                    HasOmr = table.Column<bool>(type: "INTEGER", nullable: true),
                    TotalQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    AttemptCount = table.Column<int>(type: "INTEGER", nullable: true),
                    WrongQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    RightQuestion = table.Column<int>(type: "INTEGER", nullable: true),
                    StudentSheet = table.Column<string>(type: "TEXT", nullable: true),
                    TeacherSheet = table.Column<string>(type: "TEXT", nullable: true),
                    MarksObtained = table.Column<int>(type: "INTEGER", nullable: true),
                    CollectionId = table.Column<int>(type: "INTEGER", nullable: true),
                    CategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    ExamAttemptJson = table.Column<string>(type: "TEXT", nullable: true),
                    DebitedFromDeposit = table.Column<bool>(type: "INTEGER", nullable: true),
                    UserDisplayName = table.Column<string>(type: "TEXT", nullable: true),
                    UserName = table.Column<string>(type: "TEXT", nullable: true),
                    TenantName = table.Column<string>(type: "TEXT", nullable: true),
                    ExamName = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistName = table.Column<string>(type: "TEXT", nullable: true),
                    ErrorNote = table.Column<string>(type: "TEXT", nullable: true),
                    Percentage = table.Column<float>(type: "REAL", nullable: true),
                    ReportFilePath = table.Column<string>(type: "TEXT", nullable: true),
                    TeacherNote = table.Column<string>(type: "TEXT", nullable: true),
                    ModelAnswerPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    ExamQuestionPaperPath = table.Column<string>(type: "TEXT", nullable: true),
                    IsAcptBtnVisible = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsRejectBtnVisible = table.Column<bool>(type: "INTEGER", nullable: true),
                    AcptBtnName = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TheoryExamsAttempts", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TheoryExams");

            migrationBuilder.DropTable(
                name: "TheoryExamsAttempts");
        }
    }
}
