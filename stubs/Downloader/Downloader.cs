// Stand-in for the Downloader NuGet package (not served here), written from the callers in
// Welsatro.Client.Core (Services/DownloadManager.cs, Services/AutoplayService.cs). It downloads
// one file over HttpClient as a single stream (chunking/parallel settings are accepted and not
// used), raises the started/progress/completed events, and pauses, resumes (a Range request from
// the bytes already written) and cancels.
using System.ComponentModel;
using System.Net;
using System.Net.Http.Headers;

namespace Downloader;

public enum DownloadStatus
{
    None,
    Running,
    Paused,
    Stopped,
    Completed,
    Failed
}

/// <summary>What a download has reached; serialisable, so a stopped download can continue later.</summary>
public class DownloadPackage
{
    public string? Url { get; set; }
    public string FileName { get; set; } = "";
    public long TotalFileSize { get; set; }
    public long ReceivedBytesSize { get; set; }
    public DownloadStatus Status { get; set; }
}

public class RequestConfiguration
{
    public string? Accept { get; set; }
    public CookieContainer? CookieContainer { get; set; }
    public WebHeaderCollection Headers { get; set; } = new();
    public bool KeepAlive { get; set; }
    public Version ProtocolVersion { get; set; } = HttpVersion.Version11;
    public string? UserAgent { get; set; }
}

public class DownloadConfiguration
{
    public int BufferBlockSize { get; set; } = 8192;
    public int ChunkCount { get; set; } = 1;
    public long MaximumBytesPerSecond { get; set; }
    public int MaxTryAgainOnFailure { get; set; }
    public long MaximumMemoryBufferBytes { get; set; }
    public bool ParallelDownload { get; set; }
    public int ParallelCount { get; set; }
    /// <summary>Milliseconds allowed for one block read.</summary>
    public int Timeout { get; set; } = 1000;
    public bool RangeDownload { get; set; }
    public long RangeLow { get; set; }
    public long RangeHigh { get; set; }
    public bool ClearPackageOnCompletionWithFailure { get; set; }
    public long MinimumSizeOfChunking { get; set; }
    public bool ReserveStorageSpaceBeforeStartingDownload { get; set; }
    public bool EnableLiveStreaming { get; set; }
    public RequestConfiguration RequestConfiguration { get; set; } = new();
}

public class DownloadStartedEventArgs(string fileName, long totalBytesToReceive) : EventArgs
{
    public string FileName { get; } = fileName;
    public long TotalBytesToReceive { get; } = totalBytesToReceive;
}

public class DownloadProgressChangedEventArgs(long receivedBytesSize, long totalBytesToReceive) : EventArgs
{
    public long ReceivedBytesSize { get; } = receivedBytesSize;
    public long TotalBytesToReceive { get; } = totalBytesToReceive;
    public double ProgressPercentage => TotalBytesToReceive > 0 ? 100.0 * ReceivedBytesSize / TotalBytesToReceive : 0;
}

public interface IDownloadService
{
    DownloadPackage Package { get; }
    DownloadStatus Status { get; }
    event EventHandler<DownloadStartedEventArgs>? DownloadStarted;
    event EventHandler<DownloadProgressChangedEventArgs>? DownloadProgressChanged;
    event EventHandler<AsyncCompletedEventArgs>? DownloadFileCompleted;
    Task DownloadFileTaskAsync(DownloadPackage package, CancellationToken cancellationToken = default);
    Task DownloadFileTaskAsync(string address, DirectoryInfo folder, CancellationToken cancellationToken = default);
    void Pause();
    void Resume();
    void CancelAsync();
}

public class DownloadService(DownloadConfiguration options) : IDownloadService
{
    private readonly object gate = new();
    private CancellationTokenSource cancellation = new();
    private TaskCompletionSource? pauseGate;

    public DownloadPackage Package { get; private set; } = new();
    public DownloadStatus Status => Package.Status;

    public event EventHandler<DownloadStartedEventArgs>? DownloadStarted;
    public event EventHandler<DownloadProgressChangedEventArgs>? DownloadProgressChanged;
    public event EventHandler<AsyncCompletedEventArgs>? DownloadFileCompleted;

    public Task DownloadFileTaskAsync(string address, DirectoryInfo folder, CancellationToken cancellationToken = default)
    {
        folder.Create();
        var name = Path.GetFileName(Uri.UnescapeDataString(new Uri(address).AbsolutePath));
        var package = new DownloadPackage { Url = address, FileName = Path.Combine(folder.FullName, string.IsNullOrEmpty(name) ? "download" : name) };
        if (File.Exists(package.FileName)) File.Delete(package.FileName);
        return DownloadFileTaskAsync(package, cancellationToken);
    }

    /// <summary>Continues the package from its ReceivedBytesSize (a new package starts at 0).</summary>
    public async Task DownloadFileTaskAsync(DownloadPackage package, CancellationToken cancellationToken = default)
    {
        Package = package;
        cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        var token = cancellation.Token;
        Exception? error = null;
        package.Status = DownloadStatus.Running;
        using var client = CreateClient();
        for (var attempt = 0; ; attempt++)
        {
            try
            {
                await DownloadOnceAsync(client, package, attempt == 0, token);
                package.Status = DownloadStatus.Completed;
                break;
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                package.Status = DownloadStatus.Stopped;
                break;
            }
            catch (Exception e) when (attempt >= options.MaxTryAgainOnFailure || e is HttpRequestException { StatusCode: not null })
            {
                error = e;
                package.Status = DownloadStatus.Failed;
                if (options.ClearPackageOnCompletionWithFailure)
                {
                    File.Delete(package.FileName);
                    package.ReceivedBytesSize = 0;
                }
                break;
            }
            catch (Exception)
            {
                // a dropped or stalled stream: try again from the bytes already written
            }
        }
        DownloadFileCompleted?.Invoke(this, new AsyncCompletedEventArgs(error, package.Status == DownloadStatus.Stopped, package));
        if (error is not null) throw error;
    }

    private async Task DownloadOnceAsync(HttpClient client, DownloadPackage package, bool first, CancellationToken token)
    {
        var offset = package.ReceivedBytesSize;
        using var request = new HttpRequestMessage(HttpMethod.Get, package.Url);
        long? rangeEnd = options.RangeDownload && options.RangeHigh > 0 ? options.RangeHigh : null;
        var rangeStart = (options.RangeDownload ? options.RangeLow : 0) + offset;
        if (rangeStart > 0 || rangeEnd is not null) request.Headers.Range = new RangeHeaderValue(rangeStart, rangeEnd);

        using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token);
        response.EnsureSuccessStatusCode();
        if (offset > 0 && response.StatusCode != HttpStatusCode.PartialContent)
            offset = package.ReceivedBytesSize = 0; // the server ignored the range: start over

        var length = response.Content.Headers.ContentLength;
        package.TotalFileSize = length is null ? 0 : offset + length.Value;
        if (first) DownloadStarted?.Invoke(this, new DownloadStartedEventArgs(package.FileName, package.TotalFileSize));

        await using var source = await response.Content.ReadAsStreamAsync(token);
        await using var file = new FileStream(package.FileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
        file.SetLength(offset);
        file.Position = offset;
        var buffer = new byte[Math.Max(1024, options.BufferBlockSize)];
        while (true)
        {
            var paused = pauseGate;
            if (paused is not null) await paused.Task.WaitAsync(token);
            int read;
            using (var blockTimeout = CancellationTokenSource.CreateLinkedTokenSource(token))
            {
                if (options.Timeout > 0) blockTimeout.CancelAfter(options.Timeout);
                read = await source.ReadAsync(buffer, blockTimeout.Token);
            }
            if (read == 0) break;
            await file.WriteAsync(buffer.AsMemory(0, read), token);
            package.ReceivedBytesSize += read;
            DownloadProgressChanged?.Invoke(this, new DownloadProgressChangedEventArgs(package.ReceivedBytesSize, package.TotalFileSize));
        }
        if (package.TotalFileSize == 0) package.TotalFileSize = package.ReceivedBytesSize;
        else if (package.ReceivedBytesSize < package.TotalFileSize) throw new IOException("The stream ended early.");
    }

    private HttpClient CreateClient()
    {
        var request = options.RequestConfiguration;
        var handler = new HttpClientHandler();
        if (request.CookieContainer is not null) handler.CookieContainer = request.CookieContainer;
        var client = new HttpClient(handler) { DefaultRequestVersion = request.ProtocolVersion, Timeout = Timeout.InfiniteTimeSpan };
        if (!string.IsNullOrEmpty(request.Accept)) client.DefaultRequestHeaders.TryAddWithoutValidation("Accept", request.Accept);
        if (!string.IsNullOrEmpty(request.UserAgent)) client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", request.UserAgent);
        client.DefaultRequestHeaders.ConnectionClose = !request.KeepAlive;
        foreach (string key in request.Headers) client.DefaultRequestHeaders.TryAddWithoutValidation(key, request.Headers[key]);
        return client;
    }

    public void Pause()
    {
        lock (gate)
        {
            if (Package.Status != DownloadStatus.Running) return;
            pauseGate = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            Package.Status = DownloadStatus.Paused;
        }
    }

    public void Resume()
    {
        lock (gate)
        {
            if (Package.Status != DownloadStatus.Paused) return;
            Package.Status = DownloadStatus.Running;
            pauseGate?.TrySetResult();
            pauseGate = null;
        }
    }

    public void CancelAsync() => cancellation.Cancel();
}
