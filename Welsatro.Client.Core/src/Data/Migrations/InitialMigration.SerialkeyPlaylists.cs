/*
 * Configures the SerialkeyPlaylists table in the initial migration by setting its primary key and
 * a cascading foreign key to Activations.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

#nullable disable

namespace Welsatro.Client.Core.Data.Migrations
{
    public partial class InitialMigration : Migration
    {
        /// <summary>
        /// Generic over the column type so a CreateTable lambda can pass its own column selectors.
        /// </summary>
        private static void SerialkeyPlaylistsConstraints<TColumns>(
            CreateTableBuilder<TColumns> table,
            Expression<Func<TColumns, object>> playlistAndSerialKey,
            Expression<Func<TColumns, object>> serialKey)
        {
                table.PrimaryKey("PK_SerialkeyPlaylists", playlistAndSerialKey);
                // Deleting an Activations row also deletes the SerialkeyPlaylists rows whose
                // SerialKey matches it.
                table.ForeignKey(
                    name: "FK_SerialkeyPlaylists_Activations_SerialKey",
                    column: serialKey,
                    principalTable: "Activations",
                    principalColumn: "SerialKey",
                    onDelete: ReferentialAction.Cascade);
        }
    }
}
