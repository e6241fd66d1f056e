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
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "TheoryExams");

            migrationBuilder.DropTable(
                name: "TheoryExamsAttempts");
        }
    }
}
