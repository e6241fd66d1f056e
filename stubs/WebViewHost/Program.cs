// Stand-in for the BlazorWebView of the Windows (Welsatro.Client.Windows) and MAUI (Welsatro.Client.Maui) hosts, which can't run here: it builds the
// client services as those starts do (AddClientCoreProjectServices plus the host-side services) and shows Welsatro.Client.Core's
// Routes in the browser with interactive server rendering, on 127.0.0.1. The host-side services are the plain
// ones a host with no device, no vault and no native window would give; each browser tab is one window of the
// host, and its HostWindow plays the part of the host's other windows and of the open-file dialog.
using System.ComponentModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.FileProviders;
using System.Collections.Concurrent;
using WebViewHost;
using Welsatro.Client.Core.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Files;
using Welsatro.Shared.Dtos.PushNotification;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();
if (builder.Configuration["urls"] is null)
    builder.WebHost.UseUrls("http://127.0.0.1:5080");

var configuration = new ConfigurationBuilder().AddClientConfigurations().AddCommandLine(args).Build();

builder.Services.AddWebViewHostServices(configuration);
builder.Services.AddServerSideBlazor(options =>
{
    options.RootComponents.RegisterForJavaScript<Routes>("routes");
    options.RootComponents.RegisterForJavaScript<HostWindow>("host-window");
});

var app = builder.Build();
app.UseStaticFiles();
// The downloads folder, from which the host's windows show the downloaded lessons, served to the tabs.
app.UseStaticFiles(new StaticFileOptions { RequestPath = "/downloads", FileProvider = new PhysicalFileProvider(Directory.CreateDirectory(AppConstants.DownloadsFolder).FullName) });

// The host page that the BlazorWebView loads, with the server's Blazor script in place of the web view's, and
// Routes added in #app2 as the Windows host does, and the tab's HostWindow beside it (with the script that opens the
// browser's file chooser for its open-file dialog).
var hostPage = File.ReadAllText(Path.Combine(app.Environment.WebRootPath ?? "", "_content/Welsatro.Client.Core/index.html") is var path && File.Exists(path)
    ? path
    : app.Environment.WebRootFileProvider.GetFileInfo("_content/Welsatro.Client.Core/index.html").PhysicalPath!)
    .Replace("<script src=\"_framework/blazor.webview.js\"></script>",
        "<script src=\"_framework/blazor.server.js\" autostart=\"false\"></script>\n    <script>Blazor.start().then(() => { Blazor.rootComponents.add(document.querySelector('#app2'), 'routes', {}); Blazor.rootComponents.add(document.body.appendChild(document.createElement('div')), 'host-window', {}); });\n        window.hostWindow = { openFileChooser: input => input.click() };</script>");

app.MapStaticAssets();
app.MapBlazorHub();
app.MapFallback(() => Results.Content(hostPage, "text/html"));
app.Run();

public static class WebViewHostServices
{
    /// <summary>What the BlazorWebView host registers: the client's services and the host-side ones.</summary>
    public static void AddWebViewHostServices(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddClientCoreProjectServices(configuration);
        // Each browser tab is one window of the host: its message bus and its window's state live with its circuit.
        foreach (var type in new[] { typeof(PubSubService), typeof(CarrierService) })
        {
            services.RemoveAll(type);
            AutoInjectAttribute.Add(services, type);
        }
        services.AddSupplyValueFromQueryProvider();
        services.AddScoped<IStorageService, InMemoryStorageService>();
        services.AddScoped<IBitDeviceCoordinator, WebViewHostDeviceCoordinator>();
        AutoInjectAttribute.Add(services, typeof(WebViewHostExceptionHandler), typeof(IExceptionHandler));
        services.AddScoped<ILocalHttpServer, WebViewHostLocalHttpServer>();
        services.AddScoped<IContainerService, NoVaultContainerService>();
        services.AddScoped<WebViewHostFilePickerService>();
        services.AddScoped<IFilePickerService>(sp => sp.GetRequiredService<WebViewHostFilePickerService>());
        services.AddScoped<IPushNotificationService, NoPushNotificationService>();
        services.AddScoped<ICloseable, NoCloseable>();
        services.AddScoped<IAppCloser, NoCloseable>();
    }
}

/// <summary>The browser tab's storage: kept while the tab's circuit lives.</summary>
class InMemoryStorageService : IStorageService
{
    private readonly ConcurrentDictionary<string, string> items = new();
    public ValueTask SetItem(string key, string value, bool persistent = true) { items[key] = value; return ValueTask.CompletedTask; }
    public ValueTask<string> GetItem(string key) => ValueTask.FromResult(items.TryGetValue(key, out var value) ? value : null!);
    public ValueTask<bool> IsPersistent(string key) => ValueTask.FromResult(false);
    public ValueTask RemoveItem(string key) { items.TryRemove(key, out _); return ValueTask.CompletedTask; }
}

/// <summary>A browser on this machine: one screen, no virtual machine, no remote desktop.</summary>
class WebViewHostDeviceCoordinator : IBitDeviceCoordinator
{
    public Task ApplyTheme(bool isDark) => Task.CompletedTask;
    public Task<string> GetDeviceIdAsync() => Task.FromResult(Environment.MachineName);
    public Task<string> GetPlatformNameAsync() => Task.FromResult("web");
    public Task<string> GetSecondaryPlatformNameAsync() => Task.FromResult("web");
    public Task<int> GetScreenCountAsync() => Task.FromResult(1);
    public Task<bool> IsLaptopAsync() => Task.FromResult(false);
    public Task<bool> IsVirtualizedEnvironmentAsync() => Task.FromResult(false);
    public Task<bool> IsDeveloperModeEnabled() => Task.FromResult(false);
    public bool IsRemoteDesktop() => false;
    public Task SetSecureAsync(string secureKey = "") => Task.CompletedTask;
    public bool HasMultipleScreensAsync() => false;
    public bool IsRunningInVirtualMachineAsync() => false;
    public Task<string> GetSystemInfoAsync() => Task.FromResult($"{Environment.OSVersion}, {Environment.MachineName}");
}

partial class WebViewHostExceptionHandler : ClientExceptionHandlerBase;

/// <summary>
/// Stands in for the host's local server (Welsatro.Client.Windows's WindowsLocalHttpServer), which serves a downloaded file to the page:
/// the host serves the downloads folder to the tab, so each file's address is its address there. Nothing here calls
/// the web page's address, the audio port or the PDF stream.
/// </summary>
public class WebViewHostLocalHttpServer : ILocalHttpServer
{
    public int Start(CancellationToken cancellationToken) => -1;
    public Task<string> GetWebUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<string> GetPdfUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => Task.FromResult(TabUri(filePath));
    public Task<string> GetVideoUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => Task.FromResult(TabUri(filePath));
    public Task<string> GetHtmlUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => Task.FromResult(TabUri(filePath));
    public int GetAudioUri(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();
    public Task<Stream> GetPdfStream(IContainerService containerService, string filePath, CancellationToken cancellationToken) => throw new NotSupportedException();

    /// <summary>A file of the downloads folder as the host serves it to the tab; any other address as it is.</summary>
    public static string TabUri(string path) =>
        Path.GetFullPath(path) is var fullPath && fullPath.StartsWith(AppConstants.DownloadsFolder + Path.DirectorySeparatorChar)
            ? "downloads/" + string.Join('/', Path.GetRelativePath(AppConstants.DownloadsFolder, fullPath).Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString))
            : path;
}

/// <summary>No vault here: nothing opens.</summary>
class NoVaultContainerService : IContainerService
{
    public bool Active => false;
    public Guid ContentId => Guid.Empty;
    public string ContentName => "";
    public string FileType => "";
    public string FileName => "";
    public long FileSizeInBytes => 0;
    public string Extension => "";
    public double DurationInSeconds => 0;
    public string MimeType => "";
    public DateTimeOffset EncryptedAt => default;
    public Guid TenantId => Guid.Empty;
    public short Revision => 0;
    public bool IsFileEncrypted => false;
    public bool IsFileUploaded => false;
    public string? FileUploadUrl => null;
    public bool IsFileTranscoded => false;
    public bool IsTsFilesUploaded => false;
    public bool IsM3u8FilesUploaded => false;
    public bool IsKeyFilesUploaded => false;
    public bool IsVodFileUploaded => false;
    public bool IsContentCreated { get; set; }
    public string? SelectedQuality => null;
    public string FileDtoFileName => "";
    public Task<bool> Open(string containerFile, string key, bool readOnly = false) => Task.FromResult(false);
    public Task<bool> FileExistsAsync(string fileName) => Task.FromResult(false);
    public Task<Stream?> OpenFileAsync(string fileName, string key, string password = "") => Task.FromResult<Stream?>(null);
    public Task<Stream?> OpenFileExAsync(string fileName, string key) => Task.FromResult<Stream?>(null);
    public Task<Stream> CreateFileExAsync(string fileName) => throw new NotSupportedException();
    public Task DeleteFileAsync(string fileName) => Task.CompletedTask;
    public Task CloseAsync(bool force = false) => Task.CompletedTask;
    public Task<Stream> GetStreamAsync(string filePath, string fileName) => throw new NotSupportedException();
    public Task<FileDto> GetFileDto() => throw new NotSupportedException();
}

/// <summary>
/// Stands in for the native open-file dialog (Welsatro.Client.Windows's WindowsFilePickerService, Welsatro.Client.Maui's MauiFilePickerService): the tab's
/// HostWindow shows the browser's file chooser, and the chosen file is saved to a temporary folder of the host and
/// returned by its path; a cancelled dialog gives an empty path, as the native ones do. Only this one-file dialog
/// is shown (the one the pages call): the many-file and folder dialogs pick nothing.
/// </summary>
public class WebViewHostFilePickerService : IFilePickerService
{
    private TaskCompletionSource<FileDto?>? picking;

    public bool IsPicking => picking is not null;
    public string Title { get; private set; } = "";
    /// <summary>The dialog's filter ("Pdf files (*.pdf)|*.pdf") as the file input's accept list (".pdf").</summary>
    public string Accept { get; private set; } = "";
    public Func<Task>? Changed { get; set; }

    public Task<FileDto?> GetFileAsync() => GetFileAsync("", "");

    public Task<FileDto?> GetFileAsync(string title = "", string filter = "")
    {
        Title = title;
        Accept = string.Join(',', filter.Split('|').Where((_, i) => i % 2 == 1).SelectMany(p => p.Split(';')).Select(p => p.TrimStart('*')).Where(p => p != ".*"));
        picking = new(TaskCreationOptions.RunContinuationsAsynchronously);
        Changed?.Invoke();
        return picking.Task;
    }

    public async Task Pick(IBrowserFile? file)
    {
        var picked = new FileDto { FilePath = "" };
        if (file is not null)
        {
            picked.FilePath = Path.Combine(Directory.CreateTempSubdirectory("welsatro-picked-").FullName, Path.GetFileName(file.Name));
            await using (var saved = File.Create(picked.FilePath))
                await file.OpenReadStream(long.MaxValue).CopyToAsync(saved);
        }
        picking?.TrySetResult(picked);
        picking = null;
        Changed?.Invoke();
    }

    public Task<List<FileDto>> GetFilesAsync() => Task.FromResult(new List<FileDto>());
    public Task<List<FileDto>> GetFilesFromFolderAsync(bool Recursive = true, int MaxFiles = 9999) => Task.FromResult(new List<FileDto>());
    public Task<string> GetFolderAsync() => Task.FromResult("");
}

class NoPushNotificationService : IPushNotificationService
{
    public string? Token { get; set; }
    public Task<bool> IsPushNotificationSupported(CancellationToken cancellationToken) => Task.FromResult(false);
    public Task<PushNotificationSubscriptionDto?> GetSubscription(CancellationToken cancellationToken) => Task.FromResult<PushNotificationSubscriptionDto?>(null);
    public Task Subscribe(CancellationToken cancellationToken) => Task.CompletedTask;
}

/// <summary>A browser tab has no window of the host's to close.</summary>
class NoCloseable : ICloseable, IAppCloser
{
    public event EventHandler<CancelEventArgs>? WindowClosed;
    public void OnClosing(CancelEventArgs e) { }
    public void CloseApp() { }
}
