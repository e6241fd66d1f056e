#pragma warning disable CS8073
#pragma warning disable CA1861
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    /// <inheritdoc />
    public partial class NullFieldsMigration : Migration
    {
    }
}
