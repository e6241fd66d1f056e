/*
 * Moves usage analytics between the server and the local SQLite store. It uploads the user's
 * locally recorded logs and then deletes them, and it replaces the user's local analytics and logs
 * with the server's copies. Each method opens its own short-lived context from the factory.
 */
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Controllers.Analytics;
using Welsatro.Shared.Dtos.Analytics;
using System.Text.Json;
using Welsatro.Client.Core.Services.Contracts;


namespace Welsatro.Client.Core.Services;

public partial class SyncService
{
    [AutoInject] private IAnalyticsLogController analyticsLogController = default!; 
    [AutoInject] private IAnalyticsController analyticsController = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> OfflineDbContextFactory = default!;
    [AutoInject] IStorageService storageService = default!;

    public async Task SyncAnalyticsLogAync(int userId)
    {
        using var dbcontext = await OfflineDbContextFactory.CreateDbContextAsync();
        // Nothing is sent unless at least one local row has time recorded; when one has, every
        // local row for the user is sent, including rows with zero time.
        if (dbcontext.AnalyticsLogs.Any(r => r.UserId == userId && r.IsLocal == true && r.TimeSpentInSeconds != 0))
        {
            var requests = dbcontext.AnalyticsLogs
                .Where(r => r.UserId == userId && r.IsLocal == true)
                .ToList();

            var json = System.Text.Json.JsonSerializer.Serialize(requests);

            // Local rows are removed only after the upload and the sync-time write succeed; if
            // either throws, the rows stay and are sent again on the next call.
            await analyticsLogController.InsertBulkAnalyticsLog(requests);

            await storageService.SetItem("AnalyticsSyncTime", DateTimeOffset.Now.ToString());

            dbcontext.RemoveRange(requests);
            await dbcontext.SaveChangesAsync();
        }
    }

    public async Task SaveAnalyticsAsync(int userId)
    {
        using var dbcontext = await OfflineDbContextFactory.CreateDbContextAsync();

        var logResponses = await analyticsController.AnalyticsList();

        // An empty or missing server list leaves local analytics untouched.
        if (logResponses?.Data?.Count > 0)
        {
            if (dbcontext.Analytics.Where(lr => lr.UserId == userId).Any())
            {
                await dbcontext.Analytics.Where(lr => lr.UserId == userId).ExecuteDeleteAsync();
                await dbcontext.SaveChangesAsync();
            }

            await dbcontext.AddRangeAsync(logResponses.Data);
            await dbcontext.SaveChangesAsync();
        }
    }

    public async Task SaveAnalyticsLogAsync(int userId)
    {
        using var dbcontext = await OfflineDbContextFactory.CreateDbContextAsync();
        // Fetches only the first page, at most 1000 logs.
        var query = new ODataQuery
                    {
                        Skip = 0,
                        Top = 1000
                    };

        var analyticsLogPageResult = await analyticsLogController.WithQuery(query.ToString()).GetAnalyticsLogs();
        var logRequests = analyticsLogPageResult.Items;

        // Runs directly in the database and removes all of the user's logs, including local ones
        // not yet uploaded, so SyncAnalyticsLogAync must run first to keep them.
        await dbcontext.AnalyticsLogs.Where(lr => lr.UserId == userId).ExecuteDeleteAsync();
        await dbcontext.SaveChangesAsync();
        if (logRequests?.Length > 0)
        {
            await dbcontext.AddRangeAsync(logRequests);
            await dbcontext.SaveChangesAsync();
        }
    }
}
