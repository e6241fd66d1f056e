/*
 * Runs file downloads through the Downloader library, with one DownloadService per item, keyed by
 * the item's Identifier. Queue builds the service and wires its events to update the DownloadItem
 * and raise OnDownloadProgressChanged and OnDownloadCompleted. It then awaits the download under a
 * three-slot semaphore. Pause, Resume and Cancel find the service by identifier, and Resume falls
 * back to Queue when none is live. The item list is saved and reloaded as JSON, and
 * RestoreDownloads restarts the items left Paused or Running.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.Json;
using Downloader;
using Welsatro.Client.Core.Models;
using System.Collections.Concurrent;

namespace Welsatro.Client.Core.Services;

public class DownloadManager
{
    /// <summary>
    /// These fields are static but assigned in the constructor, so each new DownloadManager
    /// replaces them for every instance.
    /// </summary>
    private static List<DownloadItem> DownloadItems = null!;

    private static readonly object DownloadItemsLock = new object();

    private static CancellationTokenSource CancelAllTokenSource = null!;

    private const string DownloadListFilePath = "downloadlist.json";

    private static DownloadConfiguration CurrentDownloadConfiguration = null!;

    /// <summary>
    /// Holds only downloads still in progress; the completion handler removes an entry when its
    /// download ends, and Pause and Cancel do nothing for identifiers not in it.
    /// </summary>
    private static ConcurrentDictionary<string, IDownloadService> DownloadServices = null!; 

    private HttpClient client;

    /// <summary>
    /// Shared by all instances: at most three Queue calls download at once and a fourth waits,
    /// because each call holds its slot until its download and any validation finish.
    /// </summary>
    private static readonly SemaphoreSlim downloadSemaphore = new SemaphoreSlim(3);

    public event Action<DownloadItem>? OnDownloadProgressChanged;
    public event Action<DownloadItem>? OnDownloadCompleted;

    public DownloadManager()
    {
        CancelAllTokenSource = new CancellationTokenSource();
        DownloadItems = new List<DownloadItem>();
        DownloadServices = new ConcurrentDictionary<string, IDownloadService>();
        client = new HttpClient();
        // Runs last, so the list read from disk replaces the empty list created just above.
        LoadDownloadItems();
    }

    private void LoadDownloadItems()
    {
        // A missing file gives an empty list, and so does a file holding JSON null through the ??
        // fallback; malformed JSON throws a JsonException out of the constructor.
        if (File.Exists(DownloadListFilePath))
        {
            DownloadItems = JsonSerializer.Deserialize<List<DownloadItem>>(File.ReadAllText(DownloadListFilePath)) ?? new List<DownloadItem>();
        }
        else
        {
            DownloadItems = new List<DownloadItem>();
        }
    }

    public async Task SaveDownloadItemsAsync()
    {

        // Each live service's current Package is copied into its item before writing, so the saved
        // JSON carries the state that a Stopped item later continues from in Queue.
        string jsonString;
        lock (DownloadItemsLock)
        {
            foreach (var downloadItem in DownloadItems)
            {
                if (DownloadServices.TryGetValue(downloadItem.Identifier, out var downloadService))
                {
                    downloadItem.Package = downloadService.Package;
                }
            }

            jsonString = JsonSerializer.Serialize(DownloadItems);
        }

        await File.WriteAllTextAsync(DownloadListFilePath, jsonString);
    }

    public async Task RestoreDownloads()
    {
        // ToList takes a snapshot of the matches first, because a completing download removes
        // from DownloadItems while this loop would still be enumerating it.
        List<DownloadItem> itemsToRestore;
        lock (DownloadItemsLock)
        {
            itemsToRestore = DownloadItems.Where(i => i.Status == DownloadStatus.Paused || i.Status == DownloadStatus.Running).ToList();
        }
        foreach (var downloadItem in itemsToRestore)
        {
            // Awaited one at a time; a Resume that falls back to Queue returns only when that
            // download ends, so restored downloads run one after another.
            await Resume(downloadItem.Identifier);
        }
    }

    public async Task CancelAll()
    {
        CancelAllTokenSource.Cancel();
        foreach (var downloadService in DownloadServices.Values)
        {
            downloadService.CancelAsync();
        }
    }

    /// <summary>
    /// The handlers capture downloadItem, so each service only ever updates the item it was created
    /// for.
    /// </summary>
    private void AttachDownloadEvents(IDownloadService downloadService, DownloadItem downloadItem)
    {
        downloadService.DownloadStarted += (s, e) =>
        {
            downloadItem.Status = DownloadStatus.Running;
            OnDownloadProgressChanged?.Invoke(downloadItem);
        };

        downloadService.DownloadProgressChanged += async (s, e) =>
        {
            downloadItem.Progress = e.ProgressPercentage;
            downloadItem.DownloadedBytes = e.ReceivedBytesSize;
            downloadItem.TotalBytes = e.TotalBytesToReceive;
            OnDownloadProgressChanged?.Invoke(downloadItem);
        };

        downloadService.DownloadFileCompleted += (s, e) =>
        {
            // Cancellation is checked before errors, so a cancelled download ends as Stopped even
            // if it also reports an error.
            if (e.Cancelled)
            {
                downloadItem.Status = DownloadStatus.Stopped;
            }
            else if (e.Error != null)
            {
                downloadItem.Status = DownloadStatus.Failed;
            }
            else
            {
                downloadItem.Status = DownloadStatus.Completed;
            }
            OnDownloadCompleted?.Invoke(downloadItem);
            // OnDownloadCompleted is raised before the removals, so a subscriber still finds the
            // item; afterwards GetDownloads and later saves leave it out.
            DownloadServices.TryRemove(downloadItem.Identifier, out _);
            lock (DownloadItemsLock)
            {
                DownloadItems.Remove(downloadItem);
            }
        };
    }

    /// <summary>
    /// Requires the byte at each offset i to equal i mod 256; for example, offset 300 must hold 44.
    /// A file shorter than size fails, because ReadByte returns -1 at the end.
    /// </summary>
    private static async Task<bool> ValidateDataAsync(string filename, long size)
    {
        await using var stream = File.OpenRead(filename);

        for (var i = 0L; i < size; i++)
        {
            if (stream.ReadByte() != i % 256)
            {
                return false;
            }
        }

        return true;
    }
    public async Task<IList<DownloadItem>> GetDownloads()
    {
        // Returns a copy of the list, so callers cannot add or remove entries in it, but the items
        // are shared and keep updating.
        lock (DownloadItemsLock)
        {
            return DownloadItems.ToList();
        }
    }
    public async Task<DownloadItem> Queue(DownloadItem downloadItem)
    {
        await downloadSemaphore.WaitAsync();
        try
        {
           
            // Added only once a slot is free, so a call still waiting on the semaphore does not
            // yet appear in GetDownloads.
            lock (DownloadItemsLock)
            {
                if (!DownloadItems.Contains(downloadItem))
                {
                    DownloadItems.Add(downloadItem);
                }
            }

            var downloadConfiguration = GetDownloadConfiguration();
            var downloadService = new DownloadService(downloadConfiguration);
            AttachDownloadEvents(downloadService, downloadItem);

            // Save downloadService to the dictionary
            DownloadServices[downloadItem.Identifier] = downloadService;

            // Only a Stopped item continues from its saved Package; every other status starts a
            // fresh download of FileUrl into the LocalFilePath directory.
            var downloadTask = downloadItem.Status == DownloadStatus.Stopped
                ? downloadService.DownloadFileTaskAsync(downloadItem.Package)
                : downloadService.DownloadFileTaskAsync(downloadItem.FileUrl, new DirectoryInfo(downloadItem.LocalFilePath));

            await downloadTask;

            if (downloadItem.ValidateData)
            {
                var isDataOk = await ValidateDataAsync(downloadService.Package.FileName, downloadService.Package.TotalFileSize).ConfigureAwait(false);
                if (!isDataOk)
                    throw new InvalidDataException("Downloaded data is invalid");
            }

            if (downloadItem.Status != DownloadStatus.Stopped)
            {
                downloadItem.Status = DownloadStatus.Completed;
            }
        }
        catch (Exception)
        {
            // Any exception, including the one for invalid data, only marks the item Failed; Queue
            // never rethrows, so callers read the outcome from the returned item's Status.
            downloadItem.Status = DownloadStatus.Failed;
        }
        finally
        {
            // Released in finally, so a failed download still frees its slot for waiting calls.
            downloadSemaphore.Release();
        }
        return downloadItem;
    }
    public async Task Cancel(string identifier)
    {
        if (DownloadServices.TryGetValue(identifier, out var downloadService))
        {
            // Status is not changed here; the DownloadFileCompleted handler sets it when the
            // service reports the end of the download.
            downloadService.CancelAsync();
        }
    }

    public async Task Pause(string identifier)
    {
        if (DownloadServices.TryGetValue(identifier, out var downloadService))
        {
            downloadService.Pause();
            DownloadItem? downloadItem;
            lock (DownloadItemsLock)
            {
                downloadItem = DownloadItems.FirstOrDefault(o => o.Identifier == identifier);
            }
            if (downloadItem != null)
            {
                downloadItem.Status = DownloadStatus.Paused;
            }
        }
    }

    public async Task Resume(string identifier)
    {

        DownloadItem? downloadItem;
        lock (DownloadItemsLock)
        {
            downloadItem = DownloadItems.FirstOrDefault(o => o.Identifier == identifier);
        }
        // A live service continues in place; without one, the item is queued again, which builds
        // a new service.
        if (DownloadServices.TryGetValue(identifier, out var downloadService))
        {
            downloadService.Resume();

        }
        else if (downloadItem != null)
        {
            await Queue(downloadItem);
        }
    }

    /// <summary>
    /// Sends a HEAD request, so only headers are fetched; a non-2xx status or an
    /// HttpRequestException gives false, while other exceptions reach the caller.
    /// </summary>
    public async Task<bool> IsFileAvailable(string url)
    {
        try
        {
            var req = new HttpRequestMessage(HttpMethod.Head, url);

            var response = await client.SendAsync(req);

            return response.IsSuccessStatusCode;
        }
        catch (HttpRequestException)
        {
            return false;
        }
    }

    public bool IsValidUrl(string url)
    {
        return (Uri.TryCreate(url, UriKind.Absolute, out var uriResult)
&& (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps)); ;
    }

    /// <summary>
    /// Builds a new configuration on each call, so every service gets its own cookie container and
    /// header collection.
    /// </summary>
    public static DownloadConfiguration GetDownloadConfiguration()
    {

        var cookieContainer = new CookieContainer();
        cookieContainer.Add(new Cookie("download-type", "test") { Domain = "domain.com" });

        return new DownloadConfiguration()
        {
            BufferBlockSize = 10240, // buffer block size in bytes
            ChunkCount = 5, // file parts to download
            MaximumBytesPerSecond = 0, // zero means unlimited download speed
            MaxTryAgainOnFailure = 5, // the maximum number of times the file is tried to be downloaded in case of failure
            MaximumMemoryBufferBytes = 500 * 1024 * 1024, // release memory buffer after each 500 MB
            ParallelDownload = true, // download parts of the file in parallel
            ParallelCount = 3, // number of parts that are downloaded at the same time
            Timeout = 2000, // timeout (millisecond) per stream block reader
            RangeDownload = false, // set true if you want to download just a specific range of bytes of a large file
            RangeLow = 0, // floor offset of download range of a large file
            RangeHigh = 0, // ceiling offset of download range of a large file
            ClearPackageOnCompletionWithFailure = true, // Clear the package and downloaded data when download completed with failure
            MinimumSizeOfChunking = 1024, // minimum size of chunking in bytes
            ReserveStorageSpaceBeforeStartingDownload = true, // reserve storage space before starting download
            EnableLiveStreaming = false,  // enable live streaming
            RequestConfiguration =
                {
                    // config and customize request headers
                    Accept = "*/*",
                    CookieContainer =  cookieContainer,
                    Headers = new WebHeaderCollection(),
                    KeepAlive = true,
                    ProtocolVersion = HttpVersion.Version11,
                    UserAgent = $"Rioplay8/{Assembly.GetExecutingAssembly().GetName().Version?.ToString(3)}"
                }
        };
    }

}
