/*
 * Turns playlist content items into template exam entries. ToExam builds one PlayExamDto per
 * PlayContentDto, and ToExamList applies it across a sequence, keeping the input order.
 */
using System.Threading.Tasks;

namespace Welsatro.Shared.Dtos.Playlists;

public static class PlayContentDtoExtensions
{
    /// <summary>
    /// Copies shared fields one to one and renames ContentId, ContentName, ContentThumbnail and
    /// ContentDescription to their exam counterparts, turning a null description into an empty
    /// string. It fixes duration 0, not given, template exam and exam type 1. ExamTemplateId comes
    /// from Convert.ToInt32 on ContentDownloadFileFallback1Url: "42" gives 42 and null gives 0,
    /// while non-numeric or out-of-range text throws.
    /// </summary>
    public static PlayExamDto ToExam(this PlayContentDto content)
    {
        return new PlayExamDto
        {
            Id = content.Id,
            PlaylistId = content.PlaylistId,
            ContentType = content.ContentType,
            Ordering = content.Ordering,
            UserId = content.UserId,
            TenantId = content.TenantId,
            PlaylistName = content.PlaylistName,
            Username = content.Username,
            TenantName = content.TenantName,
            CollectionId = content.CollectionId,
            LocalUserId = content.LocalUserId,
            IsLocked = content.IsLocked,
            ReleaseDate = content.ReleaseDate,
            ExpiryDate = content.ExpiryDate,
            ContentDownloadFileFallback1Url = content.ContentDownloadFileFallback1Url,
            Thumbnail = content.ContentThumbnail,
            Description = content.ContentDescription ?? string.Empty,
            WatchTimeProgress = content.WatchTimeProgress,
            WatchTimeConsumed = content.WatchTimeConsumed,
            LastPlayed = content.LastPlayed,
            AllowedDuration = content.AllowedDuration,
            ContentSizeInBytes = content.ContentSizeInBytes,
            ViewsConsumed = content.ViewsConsumed,
            ContentViews = content.ContentViews,
            ExamId = content.ContentId,
            ExamName = content.ContentName,
            ExamDurationInSeconds = 0,
            EVisibility = content.EVisibility,
            ExamGiven = false,
            IsTemplateExam = true,
            ExamEExamType = 1,
            ExamTemplateId = Convert.ToInt32(content.ContentDownloadFileFallback1Url)
        };
    }

    /// <summary>
    /// Nothing is awaited, so the task is already complete on return. An empty sequence gives an
    /// empty list. The first failing conversion ends the loop, and its exception is stored in the
    /// task.
    /// </summary>
    public static async Task<List<PlayExamDto>> ToExamList(this IEnumerable<PlayContentDto> contents)
    {
        var exams = new List<PlayExamDto>();
        foreach (var content in contents)
        {
            exams.Add(content.ToExam());
        }

        return exams;
    }
}
