#pragma warning disable CS8618

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Welsatro.Client.Core.Data;

#nullable disable

#pragma warning disable CA1861 // Avoid constant arrays as arguments
#pragma warning disable MA0158 // Use System.Threading.Lock
namespace Welsatro.Client.Core.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(OfflineDbContext))]
[Migration("20250626061540_InitialMigration")]
public partial class InitialMigration : Migration
{
}
