/*
 * Handles the exam page's startup, its section changes and the end of an exam. Startup loads the
 * exam, sends the user to not-found or sign-in when needed, then starts the attempt and loads the
 * exam before it registers a location-changing handler. After each render, the spreadsheet script
 * is set up once the first time an Excel question shows, and a flag guards this. Moving into a new
 * section and finishing the exam each either open a blocking dialog or route the attempt id
 * onward.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Security.Claims;
using System.Text.Json;
using Math = System.Math;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ExamPage : AppPageBase
{
    #region Lifecycle Methods
    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        currentExam = await examService.GetExamAsync(id: ExamId);

        // A null exam ends startup here, so no attempt is created.
        if (currentExam == null)
        {
            NavigationManager.NavigateTo("/not-found");
            return;
        }

        ClaimsPrincipal? claimsPrincipal = null;
        if (AuthenticationStateTask != null)
        {
            AuthenticationState? authState = await AuthenticationStateTask;
            claimsPrincipal = authState?.User;
        }

        // If the cascaded authentication state gave no user, the auth manager is asked instead.
        claimsPrincipal ??= (await AuthManager?.GetAuthenticationStateAsync())?.User;
        userId = claimsPrincipal.GetUserId();

        // 🔹 Redirect to sign-in only if user is not logged in and exam visibility is Registered Users
        if (userId == 0 && currentExam?.Visibility == Visibility.Registered)
        {
            // The return URL is the current page's base-relative path.
            NavigationManager.NavigateTo($"/sign-in?returnUrl={NavigationManager.ToBaseRelativePath(NavigationManager.Uri)}");
            return;
        }

        // The attempt is set up before the exam loads, and navigation is hooked only after both
        // finish.
        await InitAttempt();
        await LoadExamAsync();

        _locationChangingRegistration = NavigationManager.RegisterLocationChangingHandler(OnLocationChangingHandler);
    }
    protected async override Task OnAfterRenderAsync(bool firstRender)
    {
        if (currentQuestion?.QuestionType == QuestionTypes.Excel)
        {
            // The flag stops initializeSpreadsheet from running again on later renders.
            if (isExcel == false)
            {
                await JSRuntime.InvokeVoidAsync("initializeSpreadsheet");
            }
            isExcel = true;
        }
        await base.OnAfterRenderAsync(firstRender);
    }
    #endregion

    #region On Next/Pause/Finish
    protected async Task OnNextQuestionHandler()
    {
        if (hasSections &&
            currentExamSetDto?.ExamSectionId != currentSection)
        {
            // First throws if no question set has this section id; Initial means the section has
            // not been started.
            if (currentQuestionSet.First(s => s.ExamSectionId == currentExamSetDto?.ExamSectionId).AttemptedStatus
                == QuestionAttemptStatus.Initial)
            {
                currentSection = currentExamSetDto?.ExamSectionId;
                // Both timers stop while the section instructions dialog is open.
                examHeaderRef?.GetTimer?.Stop();
                sectionRef?.GetSectionTimer?.Stop();

                BlockingDlgId = nameof(StartTimers);
                BlockingDlgTitle = "Section Instructions";
                SuccessMessage = currentQuestionSet.First(s => s.ExamSectionId == currentExamSetDto?.ExamSectionId)?.ExamSection?.Instructions;
                IsOpenDlg = true;
            }
        }
    }
    protected async Task OnFinishExamHandler()
    {
        if (currentExam?.ResultType == ExamResultTypes.Browser)
        {
            string? platform = await deviceCoordinator.GetPlatformNameAsync();
            // On platforms other than the browser, FINISH_EXAM is published with the attempt id
            // instead of navigating.
            if (platform != "browser")
            {
                EventService.Publish("FINISH_EXAM", attemptDto?.AttemptId);
            }
            else
            {
                NavigationManager.NavigateTo($"/exam-result/{attemptDto?.AttemptId}");
            }
        }
        else if (currentExam?.ResultType == ExamResultTypes.User)
        {
            // User result types only get a dialog, with no navigation.
            BlockingDlgId = "AFTER_EXAM_ON_SERVER";
            BlockingDlgTitle = "Please Wait!";
            SuccessMessage = "Your report will be available once it is uploaded on the server.";
            IsOpenDlg = true;
        }
    }
    #endregion
}
