using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Exams;
using Xunit;

namespace Welsatro.Client.Core.Tests;

public sealed class OfflineStoreTests : IDisposable
{
    private readonly string folder = Directory.CreateTempSubdirectory("offline-store-").FullName;
    private readonly ServiceProvider services;

    public OfflineStoreTests()
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["AppDataFolder"] = folder })
            .Build();
        services = new ServiceCollection().AddOfflineStore(configuration).BuildServiceProvider();
    }

    private OfflineDbContext Open() => services.GetRequiredService<IDbContextFactory<OfflineDbContext>>().CreateDbContext();

    [Fact]
    public void Start_migrates_an_empty_store_to_every_table_and_column_of_the_compiled_model()
    {
        using var db = Open();
        Assert.True(File.Exists(Path.Combine(folder, "offline.db")));
        var connection = db.Database.GetDbConnection();
        connection.Open();
        foreach (var entity in db.Model.GetEntityTypes())
        {
            using var command = connection.CreateCommand();
            command.CommandText = $"SELECT name, \"notnull\" FROM pragma_table_info('{entity.GetTableName()}')";
            var columns = new Dictionary<string, bool>();
            using (var reader = command.ExecuteReader())
                while (reader.Read()) columns[reader.GetString(0)] = reader.GetInt64(1) == 1;
            foreach (var property in entity.GetProperties())
            {
                var column = property.GetColumnName();
                Assert.True(columns.ContainsKey(column), $"{entity.GetTableName()}.{column} is missing");
                Assert.True(property.IsPrimaryKey() || columns[column] == !property.IsNullable, $"{entity.GetTableName()}.{column} nullability");
            }
        }
        Assert.Empty(db.Database.GetPendingMigrations());
    }

    [Fact]
    public async Task A_playlist_saved_for_a_user_is_read_back_only_with_that_users_LocalUserId()
    {
        var playlistId = Guid.NewGuid();
        await using (var db = Open())
        {
            db.Playlists.Add(new PlaylistDto { PlaylistId = playlistId, PlaylistName = "Algebra", LocalUserId = 7 });
            await db.SaveChangesAsync();
        }

        await using var read = Open();
        var mine = await read.Playlists.FirstOrDefaultAsync(e => e.PlaylistId == playlistId && e.LocalUserId == 7);
        Assert.Equal("Algebra", mine?.PlaylistName);
        Assert.Null(await read.Playlists.FirstOrDefaultAsync(e => e.PlaylistId == playlistId && e.LocalUserId == 0));
    }

    [Fact]
    public async Task Option_lists_and_dates_with_offsets_keep_their_values()
    {
        var exam = new ExamDto { Id = Guid.NewGuid(), Name = "Final" };
        var start = new DateTimeOffset(2025, 6, 26, 9, 30, 15, TimeSpan.FromHours(3.5));
        var attempt = new AttemptDto { AttemptId = Guid.NewGuid(), ExamId = exam.Id, AttemptStartDate = start };
        await using (var db = Open())
        {
            db.AddRange(exam, attempt,
                new QuestionDto { ExamId = exam.Id, QuestionId = 1, CorrectOptions = ["2", "4"] },
                new AttemptDataDto { AttemptId = attempt.AttemptId, QuestionId = 1, SelectedOptions = ["4"], RightAnswer = [] });
            await db.SaveChangesAsync();
        }

        await using var read = Open();
        Assert.Equal(["2", "4"], (await read.Questions.SingleAsync(q => q.ExamId == exam.Id)).CorrectOptions);
        var data = await read.AttemptsData.SingleAsync(a => a.AttemptId == attempt.AttemptId);
        Assert.Equal(["4"], data.SelectedOptions);
        Assert.Empty(data.RightAnswer!);
        var stored = (await read.Attempts.SingleAsync(a => a.AttemptId == attempt.AttemptId)).AttemptStartDate;
        Assert.Equal(start, stored);
        Assert.Equal(start.Offset, stored.Offset);
    }

    public void Dispose()
    {
        services.Dispose();
        SqliteConnection.ClearAllPools();
        Directory.Delete(folder, recursive: true);
    }
}
