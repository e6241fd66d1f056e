using System.Net;
using System.Net.Sockets;
using System.Reflection;
using EmbedIO;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Client.Windows.Modules;

namespace Welsatro.Client.Maui.Tests;

/// <summary>The vault's web modules (kept in Welsatro.Client.Windows, linked into Welsatro.Client.Maui) as the local server hands them requests.</summary>
public class VaultModuleTests
{
    [Fact]
    public async Task A_vault_file_that_cannot_be_read_is_answered_with_an_error_not_an_empty_page()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
        listener.Stop();
        using var cancellation = new CancellationTokenSource();
        using var server = new WebServer(HttpListenerMode.EmbedIO, url).WithModule(new LocalVideoVaultModule(UnreadableVault.Create(), "/"));
        var running = server.RunAsync(cancellation.Token);

        using var response = await new HttpClient().GetAsync($"{url}/lesson.ts");

        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        cancellation.Cancel();
        await running;
    }

    [Fact]
    public async Task A_vault_not_yet_opened_has_no_file_record()
    {
        var vault = MauiProgram.CreateMauiApp().Services.GetRequiredService<IContainerService>();

        Assert.Null(await vault.GetFileDto());
    }

    /// <summary>A vault that holds the file but fails to read it (a read error of the disk).</summary>
    public class UnreadableVault : DispatchProxy
    {
        public static IContainerService Create() => DispatchProxy.Create<IContainerService, UnreadableVault>();

        protected override object? Invoke(MethodInfo? method, object?[]? args) => method!.Name switch
        {
            nameof(IContainerService.FileExistsAsync) => Task.FromResult(true),
            nameof(IContainerService.OpenFileAsync) => Task.FromException<Stream?>(new IOException("read error")),
            _ => null,
        };
    }
}
