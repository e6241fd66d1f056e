using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(OfflineDbContext))]
    [Migration("20250626061540_InitialMigration")]
    public partial class InitialMigration : Migration
    {
    }
}
