#pragma warning disable CS8073
#pragma warning disable CA1861
#nullable disable
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(OfflineDbContext))]
    [Migration("20251105115313_NullFieldsMigration")]
    public partial class NullFieldsMigration : Migration
    {
    }
}
