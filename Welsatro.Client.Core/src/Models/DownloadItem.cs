using Downloader;

namespace Welsatro.Client.Core.Models;

/// <summary>
/// One file the download manager fetches into a folder, with its progress; the queue is saved as JSON.
/// </summary>
public class DownloadItem
{
    public DownloadItem()
    {
    }

    public DownloadItem(string? identifier, string? fileUrl, string localFilePath)
    {
        Identifier = identifier!;
        FileUrl = fileUrl!;
        LocalFilePath = localFilePath;
    }

    public string Identifier { get; set; } = default!;
    public string FileUrl { get; set; } = default!;
    public string LocalFilePath { get; set; } = default!;
    public DownloadStatus Status { get; set; }
    public double Progress { get; set; }
    public long DownloadedBytes { get; set; }
    public long TotalBytes { get; set; }
    public DownloadPackage? Package { get; set; }
    public bool ValidateData { get; set; } = true;
}
