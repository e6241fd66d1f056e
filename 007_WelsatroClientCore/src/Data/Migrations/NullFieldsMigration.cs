using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    public partial class NullFieldsMigration : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_AttemptsData_UserExamAttempts_UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            migrationBuilder.DropTable(
                name: "UserExamAttempts");

            migrationBuilder.DropIndex(
                name: "IX_AttemptsData_UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            migrationBuilder.DropColumn(
                name: "ExpiryDate",
                table: "LiveSessionInfos");

            migrationBuilder.DropColumn(
                name: "ReleaseDate",
                table: "LiveSessionInfos");

            migrationBuilder.DropColumn(
                name: "UserExamAttemptDtoAttemptGuid",
                table: "AttemptsData");

            migrationBuilder.DropColumn(
                name: "ActivationId",
                table: "Activations");
        }
    }
}
