/*
 * Prepares an exam before it starts and decides whether and where the user may begin it. On init
 * it clears a stored item and reads the platform name. It then runs three loaders at once: one
 * resolves the user's display name and id, one fetches the exam and formats its duration, and one
 * reads the local play-exam record. GoToExamAsync relies on the fields those loaders set: userId,
 * currentExam and playExamDto. It checks visibility against sign-in, checks attempt limits and the
 * time window, then routes by exam type and theme.
 */
using System.Security.Claims;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Enums;
using Microsoft.JSInterop;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Controllers.Exams;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.ExamSpace;

namespace Welsatro.Client.Core.Components.Pages.Exams;


[Route("/exam-init")]
[Route("{culture?}/exam-init")]
[Route("/exam-init/{ExamId:guid?}")]
[Route("{culture?}/exam-init/{ExamId:guid?}")]


[Route("/init-exam")]
[Route("{culture?}/init-exam")]
[Route("/init-exam/{ExamId:guid?}")]
[Route("{culture?}/init-exam/{ExamId:guid?}")]
public partial class ExamInitPage : AppPageBase
{
    protected override string Title => Localizer["Home"];
    protected override string Subtitle => string.Empty;

    [Inject] private IExamService examService { get; set; } = default!;
    [Inject] private IDbContextFactory<OfflineDbContext> dbContextFactory { get; set; } = default!;
    [Inject] private IUserExamAttemptController userExamAttemptController { get; set; } = default!;
    [Inject] private IBitDeviceCoordinator deviceCoordinator { get; set; } = default!;

    [Inject] private IExamAttemptController attemptController { get; set; } = default!;

    [CascadingParameter] private BitDir? currentDir { get; set; }

    [Parameter] public Guid? ExamId { get; set; }

    private PlayExamDto? playExamDto;

    bool isLoading = true;

    ExamDto currentExam = new();

    private string DisplayName = string.Empty;

    int userId;

    string examDurationString = string.Empty;

    int userExamAttemptCount;

    string? platform;

    ExamLoadingEventArgs loadingEventArgs = new();

    protected override async Task OnInitAsync()
    {
        await StorageService.RemoveItem("UnlistedExam");

        // The platform name decides later whether starting an exam navigates directly or goes back
        // and publishes an event.
        platform = await deviceCoordinator.GetPlatformNameAsync();

        // The three loaders write separate fields, so they can run concurrently without ordering.
        await Task.WhenAll(InitExam(), LoadExam(),LoadPlayExamAsync());

        await base.OnInitAsync();
    }

    async Task InitExam()
    {
        var user = (await AuthenticationStateTask).User;

        // Guests keep userId at 0, which GoToExamAsync and ValidateExamAttempts treat as not
        // signed in.
        if (user.IsAuthenticated())
        {
            DisplayName = user.GetDisplayName()!;
            userId = user.GetUserId();
        }
        else
        {
            DisplayName = Localizer["Guest"];
        }
    }

    async Task LoadExam()
    {
        try
        {
            // Returning here still runs the finally block, so isLoading becomes false even during
            // prerender.
            if (InPrerenderSession) return;

            // Progress events may arrive off the render context, so the handler goes through
            // InvokeAsync before re-rendering.
            examService.OnExamLoadingProgressChanged += (examLoadingProgress) => InvokeAsync(() =>
            {
                loadingEventArgs = examLoadingProgress;
                StateHasChanged();
            });
            
            currentExam = (await examService.GetExamAsync(ExamId));

            // With 3725 seconds, Hours is 1, giving "01h:02m:05s". With 1500 seconds the hours
            // part is dropped, giving "25m:00s". A null exam formats as "00m:00s" through the ?? 0
            // fallback.
            examDurationString = TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Hours > 0 ? $"{TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Hours:D2}h:{TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Minutes:D2}m:{TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Seconds:D2}s" : $"{TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Minutes:D2}m:{TimeSpan.FromSeconds((currentExam?.ExamDurationInSeconds ?? 0)).Seconds:D2}s";
           

            // The null check runs after formatting, which is safe because the formatting tolerates
            // a null exam.
            if (currentExam == null)
            {
                NavigationManager.NavigateTo("/not-found");
            }
        }catch (Exception ex)
        {
            ExceptionHandler.Handle(ex);
        }
        finally
        {
            isLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }
    async Task LoadPlayExamAsync()
    {
        try
        {
            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            // Null when no local record exists; ValidateExamAttempts then falls back to the exam's
            // default attempt count.
            playExamDto = await dbContext.PlayExams.FirstOrDefaultAsync(p => p.ExamId == ExamId, CurrentCancellationToken);
        }
        catch (Exception ex)
        {
            ExceptionHandler.Handle(ex);
        }
    }




    async Task GoToExamAsync()
    {
        // Anonymous users on private or hidden exams go to sign-in, with the current relative path
        // as returnUrl.
        if (userId == 0 && currentExam?.Visibility == Visibility.Private)
        {
            NavigationManager.NavigateTo($"/sign-in?returnUrl={NavigationManager.ToBaseRelativePath(NavigationManager.Uri)}");
            return;
        }

        if ((userId == 0 && currentExam?.Visibility == Visibility.Hidden))
        {
            NavigationManager.NavigateTo($"/sign-in?returnUrl={NavigationManager.ToBaseRelativePath(NavigationManager.Uri)}");
            return;
        }

        // A signed-in user on a hidden exam also needs a local play record for it marked Visible;
        // otherwise the page shows not-found.
        if (userId != 0 && currentExam?.Visibility == Visibility.Hidden)
        {
            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            var exam = await dbContext.PlayExams.FirstOrDefaultAsync(p => p.ExamId == currentExam.Id && p.EVisibility == EVisibility.Visible);
            if (exam == null)
            {
                NavigationManager.NavigateTo("/not-found");
                return;
            }
        }


        var valid = await ValidateExamAttempts();

        if (!valid)
            return;


        var canStart = false;

        // The exam must already have started and must end after now plus its duration. For
        // example, with 3600 seconds of duration and an EndTime 30 minutes away, the exam cannot
        // start.
        if (currentExam?.StartTime != null)
        {


            if (currentExam.StartTime < DateTime.UtcNow)
            {

                if (currentExam.EndTime != null)
                {
                    if (currentExam.EndTime > DateTime.UtcNow.AddSeconds(currentExam.ExamDurationInSeconds!.Value))
                    {

                        canStart = true;


                    }
                }

            }

        }
        // An exam with no schedule at all, or a template exam, may start regardless of the time
        // window. Otherwise the method returns without any message.
        if (!canStart && currentExam?.StartTime == null && currentExam?.EndTime == null)
            canStart = true;
        if (!canStart && currentExam?.IsTemplateExam == true)
            canStart = true;

        if (!canStart)
            return;


        if (currentExam?.ExamType == ExamTypes.Theory)
        {
            NavigationManager.NavigateTo($"/theory-exam/{ExamId}");

        }
        else if (currentExam?.ExamTheme == 1)
        {
            // Outside the browser, the page steps back in history and publishes the start event
            // with ExamId instead of navigating.
            if (platform != "browser")
            {
                await JSRuntime.InvokeVoidAsync("history.back");
                PubSubService.Publish("START_EXAM2", ExamId);
            }
            else
                NavigationManager.NavigateTo($"exam2/{ExamId}");
        }


        else
        {
            if (platform != "browser")
            {
                await JSRuntime.InvokeVoidAsync("history.back");
                PubSubService.Publish("START_EXAM", ExamId);
            }
            else
                NavigationManager.NavigateTo($"exam/{ExamId}");
        }
    }

    async Task<bool> ValidateExamAttempts()
    {

        try
        {

            // Guests skip all attempt checks and are allowed through.
            if (userId > 0)
            {
                await using var dbContext = await dbContextFactory.CreateDbContextAsync();

                // A null limit from both the play record and the exam default means attempts are
                // unlimited.
                var playExamAttempt = playExamDto?.ExamAttemptCount ?? currentExam?.DefaultExamAttempt ?? null;

                if (playExamAttempt == null)
                    return true;

                   

                else
                {

                    userExamAttemptController.WithQuery($"examId={ExamId}");

                    var userExamAttempt = await userExamAttemptController.UserExamAttemptCount(CurrentCancellationToken);

                    userExamAttemptCount = userExamAttempt.UserExamAttemptCount;

                    attemptController.WithQuery($"ExamType=0");
                    var examAttemptList = await attemptController.GetExamAttemptUserList();

                    // If the list or its Items is null, this is null. The sum below is then null
                    // and the comparison is false, so the start is allowed.
                    var totalAllowedExamAttempt = examAttemptList?.Items?.Count(a => a.ExamId == ExamId);




                    var playlistId = playExamDto?.PlaylistId;
                    // Add-ons matching both this exam and the play record's playlist raise the
                    // limit, and a null ExamAttempt counts as 0.
                    var activationAddonExamattempts = dbContext?.ActivationAddons?.Where(a => a.ExamId == ExamId && a.PlaylistId == playlistId);
                    if (activationAddonExamattempts != null)
                    {
                        playExamAttempt += activationAddonExamattempts.Sum(a => a.ExamAttempt ?? 0);
                    }

                    // With a limit of 3 plus add-ons of 2, the limit is 5. Two counted attempts
                    // plus 3 listed ones reach 5 >= 5, so the user is redirected with allowed=5.
                    if (userExamAttemptCount + totalAllowedExamAttempt >= playExamAttempt)
                    {
                        NavigationManager.NavigateTo($"/exam-attempt-limit/{ExamId}?allowed={playExamAttempt}");
                        return false;
                    }
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            ExceptionHandler.Handle(ex);

          
            // Any failure blocks the start rather than letting the exam open unchecked.
            return false;
        }
    }



}
