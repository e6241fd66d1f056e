
/*
 * Opens a selected playlist item. LoadData copies the item's details into page state and, for
 * playable items, sets an allowed watch duration and loads like/dislike status and comments. It
 * then passes exams to ShowExam and all other items to the autoplay service. ShowExam checks an
 * exam's release and expiry dates, then its visibility, the user's sign-in state and the
 * playlist's visibility. Depending on the result, it opens a dialog, sends a warning, redirects to
 * sign-in, or navigates to the exam start route.
 */
namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage
{
    async Task LoadData(Welsatro.Shared.Dtos.Playlists.Content content, CancellationToken? cancellationToken = null)
    {
        // The ??= keeps any value already set and only fills it from the activation detail when it
        // is null; it stays null when there is no activation detail.
        carrierService.IsAllowedSecondScreen ??= validationService.GetActivationDetail()?.AllowedSecondScreen;

        this.content = content;
        IsShowPage = true;
        Thumbnail = content.Thumbnail;
        contentDescription = content.Description;
        Title1 = content.Name;

        PublishDate = content.ReleaseDate?.LocalDateTime;

        if (content.IsContent is true)
        {

            // Items flagged IsContent are cast to PlayContentDto, and the cast throws if the
            // runtime type differs.
            PlayContentDto mediaContent = (PlayContentDto)(content!);
            // Allowed duration is WatchTime times content length. For example, 2 × 600 seconds
            // gives 1200. It is null when the activation detail or WatchTime is null.
            mediaContent.AllowedDuration = (int?)((validationService.GetActivationDetail()?.WatchTime) * mediaContent.ContentDurationInSeconds);

            // Like/dislike status is fetched only for videos, while online, with a non-zero user
            // id; comments load for every playable item.
            if (mediaContent.IsVideo && isOnline && userId != 0)
            {
                likeDislikeResponseDto = await SetLikeDislikeStatus(0);
            }

            comments = await LoadComments();

        }

        isLoading2 = true;
        isContentLoaded = false;

        if (content.ContentEMediaType == EMediaType.Exam)
        {
            // The as-cast yields null when the item is not a PlayExamDto, and ShowExam then does
            // nothing.
            await ShowExam(content as PlayExamDto);
        }
        else
        {
            await autoplayService.GoToContent(content);
        }


        if (platformName == "android")
            await ScrollToCoursePosterContainer();
    }

    async Task ShowExam(PlayExamDto? examDto)
    {
        if (examDto is not null)
        {
            var state = await AuthenticationStateTask;
            var user = state.User;
            var currentDate = DateTime.UtcNow;

            // Check expiry.
            if (examDto.ReleaseDate is not null)
            {
                {
                    // Both dates are checked only when a release date exists, and expiry is
                    // checked first. The UTC time becomes a zero-offset DateTimeOffset, so the
                    // comparisons are between instants.
                    if (examDto.ExpiryDate is not null && (DateTimeOffset)currentDate > examDto.ExpiryDate)
                    {
                        dialogTitle = "Access Expired";
                        dialogDescription = $"You can no longer access this exam. Access expired on {examDto.ExpiryDate.Value:dd MMM yyyy, hh:mm tt}.";
                        isDialogOpen = true;
                        return; // ❌ Stop execution if exam expired
                    }
                    else if ((DateTimeOffset)currentDate < examDto.ReleaseDate)
                    {
                        dialogTitle = "Not Yet Released";
                        dialogDescription = $"This exam will be available on {examDto.ReleaseDate.Value:dd MMM yyyy, hh:mm tt}.Please Stay tuned!";
                        isDialogOpen = true;
                        return; // ❌ Stop execution if exam is not yet released
                    }
                }
            }

            // Every path that allows the exam runs the same check: a detected second screen opens
            // a dialog, otherwise it navigates to init-exam with the exam id.
            switch (examDto.EVisibility)
            {
                case EVisibility.Public:
                    carrierService.IsAllowedSecondScreen ??= validationService.GetActivationDetail()?.AllowedSecondScreen;

                    if (await CheckMultipleScreensAsync())
                    {
                        dialogTitle = "Multiple Screen Detected";
                        dialogDescription = "Second screen detected. Please disconnect additional screens to continue.";
                        isDialogOpen = true;
                    }
                    else
                        navigationManager.NavigateTo($"init-exam/{examDto.ExamId}");
                    break;
                case EVisibility.Unlisted:

                    // A signed-in user opens an unlisted exam only when the playlist is not
                    // public. Any user in a public playlist gets a subscribe warning, and a
                    // signed-out user in a non-public playlist is sent to sign-in.
                    if (user.IsAuthenticated() && playlistDto.EVisibility != EVisibility.Public)
                    {
                        carrierService.IsAllowedSecondScreen ??= validationService.GetActivationDetail()?.AllowedSecondScreen;

                        if (await CheckMultipleScreensAsync())
                        {
                            dialogTitle = "Multiple Screen Detected";
                            dialogDescription = "Second screen detected. Please disconnect additional screens to continue.";
                            isDialogOpen = true;
                        }
                        else
                            navigationManager.NavigateTo($"init-exam/{examDto.ExamId}");
                    }
                    else
                    {

                        if (playlistDto.EVisibility == EVisibility.Public)
                            autoplayService.SendMessage((ContentActions.ShowWarning, new[] { "Error", "Subscribe the playlist first" }));
                        else
                            navigationManager.NavigateTo($"/sign-in");
                    }

                    break;
                case EVisibility.Private:
                // Private and unrecognised visibility values only require sign-in; the playlist's
                // visibility is not checked.
                default:
                    if (user.IsAuthenticated())
                    {
                        carrierService.IsAllowedSecondScreen ??= validationService.GetActivationDetail()?.AllowedSecondScreen;

                        if (await CheckMultipleScreensAsync())
                        {
                            dialogTitle = "Multiple Screen Detected";
                            dialogDescription = "Second screen detected. Please disconnect additional screens to continue.";
                            isDialogOpen = true;
                        }
                        else
                            navigationManager.NavigateTo($"init-exam/{examDto.ExamId}");
                    }
                    else
                    {
                        // The exam id is stored under the "UnlistedExam" key before the redirect
                        // to sign-in.
                        await StorageService.SetItem("UnlistedExam", examDto.ExamId.ToString(), true);
                        navigationManager.NavigateTo($"/sign-in");
                    }

                    break;
            }
        }
    }
}
