#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Activation");

            migrationBuilder.DropTable(
                name: "ActivationAddonDto");

            migrationBuilder.DropTable(
                name: "Analytics");

            migrationBuilder.DropTable(
                name: "AnalyticsLogs");

            migrationBuilder.DropTable(
                name: "AttemptsData");

            migrationBuilder.DropTable(
                name: "DailyUsageData");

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

            migrationBuilder.DropTable(
                name: "Questions");

            migrationBuilder.DropTable(
                name: "SerialkeyMedia");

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

            migrationBuilder.DropTable(
                name: "Playlists");

            migrationBuilder.DropTable(
                name: "Attempts");

            migrationBuilder.DropTable(
                name: "ExamSections");

            migrationBuilder.DropTable(
                name: "Activations");

            migrationBuilder.DropTable(
                name: "Exams");
        }
    }
}
