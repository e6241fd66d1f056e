using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Data.CompiledModel;
using Welsatro.Shared;

namespace Welsatro.Client.Core.Data;

/// <summary>
/// The offline store: a SQLite file in the app's data folder (setting "AppDataFolder", by default the folder
/// that holds the downloads), opened with the compiled model and migrated when the app starts.
/// </summary>
public static class OfflineStore
{
    public static IServiceCollection AddOfflineStore(this IServiceCollection services, IConfiguration configuration)
    {
        var folder = configuration["AppDataFolder"] ?? Path.GetDirectoryName(AppConstants.DownloadsFolder)!;
        Directory.CreateDirectory(folder);
        var connectionString = new SqliteConnectionStringBuilder { DataSource = Path.Combine(folder, "offline.db") }.ToString();

        void Configure(DbContextOptionsBuilder options) => options.UseSqlite(connectionString).UseModel(OfflineDbContextModel.Instance);

        services.AddDbContextFactory<OfflineDbContext>(Configure);

        var builder = new DbContextOptionsBuilder<OfflineDbContext>();
        Configure(builder);
        using var db = new OfflineDbContext(builder.Options);
        db.Database.Migrate();

        return services;
    }
}
