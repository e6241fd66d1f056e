/*
 * Finishes an exam attempt that was recorded offline and reports it to the server. OnInitAsync
 * loads the user identity and the exam details at the same time, then completes initCompleted.
 * OnAfterFirstRenderAsync waits on initCompleted, so userId, tenantId and currentExam are set
 * before it reads them. It then finds the pending local attempt, starts it on the server if
 * needed, uploads the attempt and its answer rows as JSON objects to S3, reports the answers' URL,
 * ends the attempt on the server and marks the local row Completed. The page shows spinners while
 * loading, then the duration, marks and instructions, and at the end ShowReport either publishes a
 * finish message or opens the result page.
 */
using Amazon.S3;
using Amazon.S3.Model;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Enums;
using System.Security.Claims;
using System.Text.Json;

namespace Welsatro.Client.Core.Components.Pages.Exams;

[Authorize]
[Route("/exam-submit")]
[Route("{culture?}/exam-submit")]
[Route("/exam-submit/{ExamId:guid?}")]
[Route("{culture?}/exam-submit/{ExamId:guid?}")]
public partial class ExamSubmitPage : AppPageBase
{
    [AutoInject] private IExamService examService = default!;
    /// <summary>
    /// Each use creates its own short-lived local context; OnAfterFirstRenderAsync creates one and
    /// disposes it through await using.
    /// </summary>
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    /// <summary>
    /// Starts true so all three cards show a spinner until LoadExam's finally clears it, which
    /// happens even when loading fails or is skipped during prerender.
    /// </summary>
    private bool isLoading = true;


    protected override string Title => Localizer["Home"];
    protected override string Subtitle => string.Empty;
    private string? DisplayName;
    /// <summary>
    /// Set by InitExam; both local attempt queries accept rows with this id or with UserId 0.
    /// </summary>
    private int userId;

    private ExamDto currentExam = new();
    /// <summary>
    /// Filled by LoadExam; for example 3725 seconds gives "01h:02m:05s" and 125 seconds gives
    /// "02m:05s".
    /// </summary>
    private string examDurationString = string.Empty;
    private Guid tenantId = Guid.Empty;
    /// <summary>
    /// Lets the after-render work wait for OnInitAsync; TrySetResult is used so that completing it
    /// cannot throw.
    /// </summary>
    private readonly TaskCompletionSource initCompleted = new();

    private AttemptRequestDto attemptRequest;
    [AutoInject] private IExamAttemptController attemptController = default!;
    private AttemptDto attemptDto = new();
    [AutoInject] private IAmazonS3 amazonS3 = default!;
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;

    [CascadingParameter] private BitDir? currentDir { get; set; }
    /// <summary>
    /// Optional route value; it filters the local queries and is passed to GetExamAsync.
    /// </summary>
    [Parameter] public Guid? ExamId { get; set; }

    protected override async Task OnInitAsync()
    {
        try
        {
            await base.OnInitAsync();

            // The two loaders run concurrently and write separate fields: user fields in InitExam,
            // and exam, duration, tenant and loading fields in LoadExam.
            await Task.WhenAll([
                InitExam(),
                LoadExam(),
            ]);
        }
        finally
        {
            // Set in finally so OnAfterFirstRenderAsync stops waiting even if base init or a
            // loader throws.
            initCompleted.TrySetResult();
        }
    }

    private async Task InitExam()
    {
        // Prefers the cascading authentication state and asks AuthManager only when that is
        // missing or has no user.
        var state = AuthenticationStateTask is not null ? await AuthenticationStateTask : default;
        // Fallback if parameter is not supplied (rare)
        state = state?.User is not null ? state : await AuthManager.GetAuthenticationStateAsync();

        userId = state.User.GetUserId();

        if (state.User.IsAuthenticated() is true)
        {
            DisplayName = state.User.GetDisplayName();
        }
        else
        {
            DisplayName = Localizer["Guest"];
        }
    }

    private async Task LoadExam()
    {
        try
        {
            // During prerender nothing is fetched, so currentExam stays the empty default, but the
            // finally still clears isLoading.
            if (InPrerenderSession is false)
            {
                currentExam = await examService.GetExamAsync(ExamId);
                // A null exam or a null duration counts as zero seconds, which yields "00m:00s".
                var timespan = TimeSpan.FromSeconds(currentExam?.ExamDurationInSeconds ?? 0);
                examDurationString = timespan.Hours > 0
                    ? $"{timespan.Hours:D2}h:{timespan.Minutes:D2}m:{timespan.Seconds:D2}s"
                    : $"{timespan.Minutes:D2}m:{timespan.Seconds:D2}s";

                // If the service returns no exam, the page goes to not-found and tenantId keeps
                // Guid.Empty.
                if (currentExam is null)
                {
                    NavigationManager.NavigateTo("/not-found");
                    return;
                }
                tenantId = currentExam.TenantId;
            }
        }
        catch (Exception exp)
        {
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            isLoading = false;
            // Re-renders so the spinners are replaced; InvokeAsync runs StateHasChanged on the
            // renderer's context.
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Runs the whole submit sequence once, after the first render; it needs a browser connection
    /// and the finished init.
    /// </summary>
    protected override async Task OnAfterFirstRenderAsync()
    {
        try
        {
            await initCompleted.Task;

            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

            // Takes the first OutOfSync attempt for this exam that belongs to the current user or
            // has UserId 0.
            attemptDto = await dbContext.Attempts.Where(e => e.ExamId == ExamId
                        && e.ExamAttemptStatus == ExamAttemptStatus.OutOfSync
                        && (e.UserId == userId || e.UserId == 0)).FirstOrDefaultAsync();


            // With no pending attempt nothing is uploaded or sent; the finally below still clears
            // the stored exam id.
            if (attemptDto is null)
            {
                NavigationManager.NavigateTo("/not-found");
                return;
            }



            // Counts every local attempt for this exam and user, whatever its status and including
            // the pending one; for example two earlier attempts plus this one give AttemptIndex 3.
            int attemptCount = await dbContext.Attempts.Where(e => e.ExamId == ExamId
                             && (e.UserId == userId || e.UserId == 0)).CountAsync();
            // The request reuses the local attempt id, reports a Pause status and takes PlaylistId
            // from the PlayExams row for this exam and user, or null if none exists.
            attemptRequest = new AttemptRequestDto()
            {
                Id = attemptDto.AttemptId,
                AttemptDate = DateTime.UtcNow,
                AttemptIndex = attemptCount,
                ExamId = ExamId.Value,
                UserId = userId,
                ETheoryExamStatus = (int)EExamStatus.Pause,
                TenantId = tenantId,
                PlaylistId = (await dbContext.PlayExams.FirstOrDefaultAsync(e => e.ExamId == ExamId && e.LocalUserId == userId))?.PlaylistId,
                MaxMarks = currentExam?.MaxMarks,
                ExamName = currentExam?.Name
            };

            // StartExam is called only when storage has no "start-exam-{id}" entry; that key is
            // then removed.
            if (await StorageService.GetItem($"start-exam-{attemptRequest.Id}") is null)
            {
                await attemptController.StartExam(attemptRequest);
                await StorageService.RemoveItem($"start-exam-{attemptRequest.Id}");
            }

            // Loads every answer row of this attempt, and the next line marks each one Answered in
            // memory before it is serialized.
            var attemptDataDto = await dbContext.AttemptsData.Where(e => e.ExamId == ExamId && e.AttemptId == attemptDto.AttemptId).ToListAsync();
            attemptDataDto.ForEach(a => { a.AttemptedStatus = (int)AttemptedStatus.Answered; });

            var attemptDtoJson = JsonSerializer.Serialize(attemptDto);
            var attemptDataDtoJson = JsonSerializer.Serialize(attemptDataDto);
            // Both uploads use the same bucket; their keys differ only by prefix, and both end in
            // the attempt id.
            var bucketName = "rioexamuserattempts";

            var putAttemptDtoRequest = new PutObjectRequest
            {
                BucketName = bucketName,
                Key = $"attemptDto_{attemptDto?.AttemptId}.json",
                ContentBody = attemptDtoJson,
                ContentType = "application/json"
            };
            // The attempt object is uploaded first, then the answer rows; if either upload throws,
            // the steps after it don't run.
            await amazonS3.PutObjectAsync(putAttemptDtoRequest);

            var putAttemptDataDtoRequest = new PutObjectRequest
            {
                BucketName = bucketName,
                Key = $"attemptDataDto_{attemptDto?.AttemptId}.json",
                ContentBody = attemptDataDtoJson,
                ContentType = "application/json"
            };
            await amazonS3.PutObjectAsync(putAttemptDataDtoRequest);

            attemptRequest.Id = attemptDto.AttemptId;
            var attemptStatus = new UpdateAttemptStatusDto
            {
                ExamId = attemptRequest.ExamId,
                ExamAttemptJson = $"{amazonS3.Config.ServiceURL}{putAttemptDataDtoRequest.BucketName}/{putAttemptDataDtoRequest.Key}",
                Id = attemptDto.AttemptId
            };

            await attemptController.UpdateExam(attemptStatus);
            // The local status here is still OutOfSync, because Completed is set only after
            // EndExam succeeds.
            attemptRequest.ETheoryExamStatus = (int)attemptDto.ExamAttemptStatus;

            var endExamDto = new EndAttemptStatusDto
            {
                Id = attemptDto.AttemptId,
                ExamId = ExamId.Value
            };

            // If any server or upload call before this point throws, the catch below handles it
            // and the local row stays OutOfSync, so the attempt is found again on the next visit.
            await attemptController.EndExam(endExamDto);
            attemptDto.ExamAttemptStatus = ExamAttemptStatus.Completed;
            // Saves the Completed status to the local database only after the server has accepted
            // the end of the attempt.
            dbContext.Attempts.Update(attemptDto);
            await dbContext.SaveChangesAsync();

            // Runs only after the local save succeeds.
            await ShowReport();
        }
        catch (AmazonS3Exception ex)
        {
            ExceptionHandler.Handle(ex);
        }
        catch (Exception exp)
        {
            ExceptionHandler.Handle(exp);
        }
        finally
        {
            // Clear exam Id from storage
            try { await StorageService.RemoveItem("exam-id-submit"); } catch { }
        }

        // Reached when the try block finishes or an exception is handled; the early return for a
        // missing attempt skips it.
        await base.OnAfterFirstRenderAsync();
    }

    /// <summary>
    /// Picks how the result is shown, using the exam's result type and the platform name reported
    /// by the device coordinator.
    /// </summary>
    async private Task ShowReport()
    {
        // A non-manual exam on a platform other than "browser" publishes FinishExam with the
        // attempt id; a manual exam, or any exam in the browser, goes to ExamResult/{attemptId}.
        if (currentExam?.ResultType != ExamResultTypes.MANUAL
            && (await deviceCoordinator.GetPlatformNameAsync()) != "browser")
        {
            PubSubService.Publish(WelsatroCommonConstants.AppMessageBusKeys.FinishExam, attemptDto?.AttemptId);
        }
        else
        {
            NavigationManager.NavigateTo($"{WelsatroCommonConstants.PageUrls.ExamResult}/{attemptDto?.AttemptId}");
        }
    }

    /// <summary>
    /// The render tree is written by hand; each sequence number is a fixed literal for its
    /// position, which the renderer needs to compare one render with the next.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, Localizer["InitExamPageTitle"].Value);
        }));
        builder.CloseComponent();

        builder.OpenElement(4, "section");
        builder.OpenComponent<BitStack>(6);
        builder.AddComponentParameter(7, "Alignment", (BitAlignment?)BitAlignment.Center);
        builder.AddComponentParameter(8, "Gap", "2rem");
        builder.AddComponentParameter(9, "Class", "stack");
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<BitText>(11);
            stackBuilder.AddComponentParameter(12, "Typography", (BitTypography?)BitTypography.H5);
            stackBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(titleTextBuilder =>
            {
                titleTextBuilder.AddContent(14, Localizer["ExamPanelTitle"].Value);
                titleTextBuilder.AddContent(15, " ");
                // Shows nothing after the title prefix until the exam loads, because the default
                // ExamDto has no display name.
                titleTextBuilder.AddContent(16, currentExam?.DisplayName);
            }));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<BitStack>(18);
            stackBuilder.AddComponentParameter(19, "Horizontal", true);
            stackBuilder.AddComponentParameter(20, "Gap", "2rem");
            stackBuilder.AddComponentParameter(21, "Class", "products-stack");
            stackBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(cardsBuilder =>
            {
                cardsBuilder.OpenComponent<BitCard>(23);
                cardsBuilder.AddComponentParameter(24, "Style", "padding:0.2rem");
                cardsBuilder.AddComponentParameter(25, "FullWidth", true);
                cardsBuilder.AddAttribute(26, "ChildContent", (RenderFragment)(durationCardBuilder =>
                {
                    // Each of the three cards checks isLoading on its own and returns early after
                    // adding its spinner.
                    if (isLoading)
                    {
                        durationCardBuilder.OpenComponent<BitStack>(27);
                        durationCardBuilder.AddComponentParameter(28, "HorizontalAlign", (BitAlignment?)BitAlignment.Center);
                        durationCardBuilder.AddAttribute(29, "ChildContent", (RenderFragment)(loadingBuilder =>
                        {
                            loadingBuilder.OpenComponent<BitRippleLoading>(30);
                            loadingBuilder.CloseComponent();
                        }));
                        durationCardBuilder.CloseComponent();
                        return;
                    }

                    durationCardBuilder.OpenComponent<BitStack>(31);
                    durationCardBuilder.AddComponentParameter(32, "HorizontalAlign", (BitAlignment?)BitAlignment.Start);
                    durationCardBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(durationStackBuilder =>
                    {
                        durationStackBuilder.OpenComponent<BitText>(34);
                        durationStackBuilder.AddComponentParameter(35, "Typography", (BitTypography?)BitTypography.H6);
                        durationStackBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(durationTextBuilder =>
                        {
                            // This label is a fixed string, unlike the page title, which goes
                            // through Localizer.
                            durationTextBuilder.AddContent(37, "Total Duration : ");
                            durationTextBuilder.AddContent(38, examDurationString);
                        }));
                        durationStackBuilder.CloseComponent();
                    }));
                    durationCardBuilder.CloseComponent();
                }));
                cardsBuilder.CloseComponent();

                cardsBuilder.OpenComponent<BitCard>(40);
                cardsBuilder.AddComponentParameter(41, "Style", "padding:0.2rem");
                cardsBuilder.AddComponentParameter(42, "FullWidth", true);
                cardsBuilder.AddAttribute(43, "ChildContent", (RenderFragment)(marksCardBuilder =>
                {
                    if (isLoading)
                    {
                        marksCardBuilder.OpenComponent<BitStack>(44);
                        marksCardBuilder.AddComponentParameter(45, "HorizontalAlign", (BitAlignment?)BitAlignment.Center);
                        marksCardBuilder.AddAttribute(46, "ChildContent", (RenderFragment)(loadingBuilder =>
                        {
                            loadingBuilder.OpenComponent<BitRippleLoading>(47);
                            loadingBuilder.CloseComponent();
                        }));
                        marksCardBuilder.CloseComponent();
                        return;
                    }

                    marksCardBuilder.OpenComponent<BitStack>(48);
                    marksCardBuilder.AddComponentParameter(49, "HorizontalAlign", (BitAlignment?)BitAlignment.Start);
                    marksCardBuilder.AddAttribute(50, "ChildContent", (RenderFragment)(marksStackBuilder =>
                    {
                        marksStackBuilder.OpenComponent<BitText>(51);
                        marksStackBuilder.AddComponentParameter(52, "Typography", (BitTypography?)BitTypography.H6);
                        marksStackBuilder.AddAttribute(53, "ChildContent", (RenderFragment)(marksTextBuilder =>
                        {
                            marksTextBuilder.AddContent(54, "Total Marks : ");
                            // MaxMarks is read with a null-conditional, so a missing exam or
                            // missing marks renders nothing after the label.
                            marksTextBuilder.AddContent(55, currentExam?.MaxMarks);
                        }));
                        marksStackBuilder.CloseComponent();
                    }));
                    marksCardBuilder.CloseComponent();
                }));
                cardsBuilder.CloseComponent();
            }));
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<BitCard>(57);
            stackBuilder.AddComponentParameter(58, "FullWidth", true);
            stackBuilder.AddComponentParameter(59, "Style", "padding:4rem");
            stackBuilder.AddAttribute(60, "ChildContent", (RenderFragment)(instructionsCardBuilder =>
            {
                instructionsCardBuilder.OpenComponent<BitStack>(61);
                instructionsCardBuilder.AddComponentParameter(62, "HorizontalAlign", (BitAlignment?)BitAlignment.Start);
                instructionsCardBuilder.AddAttribute(63, "ChildContent", (RenderFragment)(instructionsBuilder =>
                {
                    // The instructions card keeps its outer stack and shows only a spinner inside
                    // it while loading.
                    if (isLoading)
                    {
                        instructionsBuilder.OpenComponent<BitStack>(64);
                        instructionsBuilder.AddComponentParameter(65, "HorizontalAlign", (BitAlignment?)BitAlignment.Center);
                        instructionsBuilder.AddAttribute(66, "ChildContent", (RenderFragment)(loadingBuilder =>
                        {
                            loadingBuilder.OpenComponent<BitRippleLoading>(67);
                            loadingBuilder.CloseComponent();
                        }));
                        instructionsBuilder.CloseComponent();
                        return;
                    }

                    instructionsBuilder.OpenComponent<BitText>(68);
                    instructionsBuilder.AddComponentParameter(69, "Typography", (BitTypography?)BitTypography.H5);
                    instructionsBuilder.AddAttribute(70, "ChildContent", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.AddContent(71, "Exam Instructions");
                    }));
                    instructionsBuilder.CloseComponent();

                    instructionsBuilder.OpenComponent<BitText>(73);
                    instructionsBuilder.AddComponentParameter(74, "Typography", (BitTypography?)BitTypography.Body1);
                    instructionsBuilder.AddComponentParameter(75, "Align", (BitTextAlign?)BitTextAlign.Start);
                    instructionsBuilder.AddAttribute(76, "ChildContent", (RenderFragment)(bodyBuilder =>
                    {
                        // The instructions are cast to MarkupString, so they are rendered as raw
                        // HTML instead of encoded text.
                        bodyBuilder.AddContent(77, (MarkupString)currentExam?.Instructions);
                    }));
                    instructionsBuilder.CloseComponent();
                }));
                instructionsCardBuilder.CloseComponent();
            }));
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }
}
