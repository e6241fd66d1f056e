using Welsatro.Client.Windows.Services;

namespace Welsatro.Client.Core.Tests.Windows;

public class WindowsStorageServiceTests
{
    [Fact]
    public async Task Persistent_items_outlive_a_restart_and_session_items_do_not()
    {
        var file = Path.Combine(Directory.CreateTempSubdirectory("windows-storage-").FullName, "user", "storage.json");
        var storage = new WindowsStorageService(file);
        await storage.SetItem("access_token", "token-1");
        await storage.SetItem("refresh_token", "token-2");
        await storage.SetItem("culture", "fa-IR", persistent: false);
        await storage.RemoveItem("refresh_token");

        var restarted = new WindowsStorageService(file);

        Assert.Equal("token-1", await restarted.GetItem("access_token"));
        Assert.True(await restarted.IsPersistent("access_token"));
        Assert.Null(await restarted.GetItem("refresh_token"));
        Assert.Null(await restarted.GetItem("culture"));
        Assert.Equal("fa-IR", await storage.GetItem("culture"));
    }
}
