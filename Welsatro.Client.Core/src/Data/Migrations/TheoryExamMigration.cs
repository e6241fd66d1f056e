using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Welsatro.Client.Core.Data.Migrations
{
    [DbContext(typeof(OfflineDbContext))]
    [Migration("20250508095505_TheoryExamMigration")]
    public partial class TheoryExamMigration : Migration
    {
    }
}
