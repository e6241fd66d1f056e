/*
 * Static helpers that share no state. They format a second count as readable text, build paths
 * under AppConstants.DownloadsFolder from the last URL segment, treat a successful time fetch as
 * being online, split bucket URLs into base, bucket and key, and encode a stream as base64 text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Welsatro.Shared.Controllers.Time;

namespace Welsatro.Shared.Dtos.Helpers;

public static class Utility
{
    /// <summary>
    /// Null counts as zero, giving "0 sec"; 90061 gives "1 day 1 hr 1 min 1 sec", and larger units
    /// drop out once the total is below them.
    /// </summary>
    public static string FormatTime(int? seconds)
    {
        var timeSpan = TimeSpan.FromSeconds(seconds ?? 0);
        var days = timeSpan.Days;
        var hr = timeSpan.Hours;
        var min = timeSpan.Minutes;
        var sec = timeSpan.Seconds;

        if (days >= 1)
            return $"{days} day{(days > 1 ? "s" : "")} {hr} hr {min} min {sec} sec";
        if (timeSpan.TotalHours >= 1)
            return $"{hr} hr {min} min {sec} sec";
        if (timeSpan.TotalMinutes >= 1)
            return $"{min} min {sec} sec";

        return $"{sec} sec";
    }

    /// <summary>
    /// Returns a two-item array with the full path first and the file name second; a trailing slash
    /// leaves the name empty.
    /// </summary>
    public static string[] GetFilePathAndName(string Url)
    {
        var urlArray = Url.Split("/");
        var fileName = urlArray[urlArray.Length - 1];
        var filePath = Path.Combine(AppConstants.DownloadsFolder, fileName);
        return [filePath, fileName];
    }

    /// <summary>
    /// A null fileUrl passes null to Path.Combine, which throws ArgumentNullException.
    /// </summary>
    public static string GetFilePath(string? fileUrl, string subFolder)
    {
        return Path.Combine(
            AppConstants.DownloadsFolder,
            subFolder,
            fileUrl?.Split('/').Last());
    }

    /// <summary>
    /// Any exception from GetTime counts as offline; the time itself is discarded.
    /// </summary>
    public static async Task<bool> IsOnline(
        IDeviceTimeInfoController timeInfoController)
    {
        try
        {
            await timeInfoController.GetTime();
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static async ValueTask<(string BaseUrl, string Bucket, string Key)>
        ParseS3CompatibleUrl(this string url)
    {
        var uri = new Uri(url);
        var hostParts = uri.Host.Split('.');

        string baseUrl;
        string bucket;
        string key;

        if (hostParts.Length > 3 && uri.HostNameType == UriHostNameType.Dns)
        {
            bucket = hostParts[0];
            baseUrl = string.Concat(uri.Scheme, "://", string.Join('.', hostParts.Skip(1)));

            key = uri.AbsolutePath.TrimStart('/');
        }
        else
        {
            // Otherwise the first path segment is the bucket and the rest is the key; a path with
            // only one segment throws.
            var pathParts = uri.AbsolutePath.TrimStart('/').Split('/', 2);
            if (pathParts.Length < 2)
                throw new InvalidOperationException("Invalid S3 URL structure");

            bucket = pathParts[0];
            baseUrl = uri.Scheme + "://" + uri.Host;
            key = pathParts[1];
            return (baseUrl, bucket, key);
        }

        return (baseUrl, bucket, key);
    }

    public static async Task<string> GetBase64Pdf(Stream responseStream)
    {
        // The whole stream is buffered in memory before encoding, and the base64 text is about a
        // third larger.
        using var memoryStream = new MemoryStream();
        await responseStream.CopyToAsync(memoryStream);
        memoryStream.Seek(0, SeekOrigin.Begin);

        var base64Pdf = Convert.ToBase64String(memoryStream.ToArray());
        return "data:application/pdf;base64," + base64Pdf;
    }
}
