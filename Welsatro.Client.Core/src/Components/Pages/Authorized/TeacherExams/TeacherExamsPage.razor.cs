/*
 * Shows a teacher the theory exam attempts assigned to them in a filterable, paged grid, and lets
 * them accept, reject or open those attempts. On start the list comes from the offline database if
 * it is already filled and marked refreshed, and otherwise from the cloud controller, which then
 * replaces the teacher's local rows. Accept and reject first send a status change to the server
 * and, only on a non-null reply, change the in-memory attempt and write it back to the offline
 * store. The grid's items provider filters and pages the shared list in memory.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;

namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;

[Authorize]
[Route("/teacher-exams")]
public partial class TeacherExamsPage : AppComponentBase
{
    #region Fields
    private bool _isLoading = false;
    private BitDataGrid<TheoryExamAttemptDto> _dataGrid = default!;
    private BitDataGridItemsProvider<TheoryExamAttemptDto> _examsProvider = default!;
    private string _examNameFilter = string.Empty;
    private string _examFilter = string.Empty;
    /// <summary>
    /// Static, so every instance of this page reads and replaces the same list.
    /// </summary>
    public static List<TheoryExamAttemptDto> _exams = new();
    private BitDataGridPaginationState _examPagination = new() { ItemsPerPage = 10 };
    [AutoInject] private IAuthTokenProvider _tokenProvider = default!;
    [AutoInject] private IStorageService _storageService = default!;
    [AutoInject] private IFilePickerService _filePickerService = default!;
    [AutoInject] private IExamAttemptController attemptController = default!;
    [AutoInject] public IDbContextFactory<OfflineDbContext>? OfflineContextFactory { get; set; }

    [AutoInject] private CarrierService _carrierService = default!;
    [AutoInject] private ILogger<TeacherExamsPage> Logger { get; set; } = default!;
    private int userId;
    private ConfirmMessageBox _confirmMessageBox = default!;
    private TheoryExamAttemptDto AssignedExam { get; set; } = new();
    private BitDialog blockDlg = default!;
    private BitTextField remarkText = default!;
    private bool isDialogOpen = false;
    private string dialogTitle = string.Empty;
    private string dialogDescription = string.Empty;
    /// <summary>
    /// Setting a filter builds a new provider delegate, so the grid gets a provider that reads the
    /// new filter value.
    /// </summary>
    private string ExamNameFilter
    {
        get => _examNameFilter;
        set
        {
            _examNameFilter = value;
            ExamGridDataProvider();
        }
    }

    private string ExamFilter
    {
        get => _examFilter;
        set
        {
            _examFilter = value;
            ExamGridDataProvider();
        }
    }

    #endregion

    #region Parameters

    /// <summary>
    /// Setting Blocking Message Box
    /// </summary>
    private string BlockingDlgTitle = default!;
    private string Message = default!;
    private bool IsOpenDlg;
    private string BlockingDlgId { get; set; } = default!;
    #endregion

    /// <summary>
    /// An unauthenticated user returns here before the data load and before the base initialisation
    /// runs.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        var authState = await AuthManager.GetAuthenticationStateAsync();
        var user = authState.User;

        if (user.IsAuthenticated() == false) return;
        userId = user.GetUserId();
        await using var dbContext = await OfflineContextFactory!.CreateDbContextAsync();
        // The local cache is used only when it has rows for this teacher and the carrier service
        // says a cloud refresh already ran. Otherwise the cloud is fetched and the flag is set.
        if (dbContext.TheoryExamsAttempts.Any(t => t.TeacherId == userId) && _carrierService.AssignedExamsRefreshed)
        {
            _exams = dbContext.TheoryExamsAttempts
               .Where(t => t.TeacherId == userId)
               .OrderBy(t => t.EndedAt)
               .ToList();
            ExamGridDataProvider();
        }
        else
        {
            await PrepareCloudExamsData();
            _carrierService.AssignedExamsRefreshed = true;
        }
        await base.OnInitAsync();
    }
    /// <summary>
    /// Replaces this teacher's cached attempts with the server's list. Rows whose teacher is null
    /// are also cleared, so the fresh rows can be added without clashing with old ones.
    /// </summary>
    private async Task PrepareCloudExamsData()
    {
        _isLoading = true;
        try
        {
            await using var dbContext = await OfflineContextFactory!.CreateDbContextAsync();
            _exams = await attemptController.TeacherAssignedExams();
            await dbContext.TheoryExamsAttempts.Where(e => e.TeacherId == userId || e.TeacherId == null).ExecuteDeleteAsync();
            await dbContext.SaveChangesAsync();
            // An attempt already in CheckingStarted gets the "Continue Checking" label, and its
            // reject button is hidden. AcceptAnswerSheet later uses that label to skip the status
            // call.
            _exams.ForEach(a =>
            {
                if (a.ETheoryExamStatus == ETheoryExamStatus.CheckingStarted)
                {
                    a.AcptBtnName = "Continue Checking";
                    a.IsRejectBtnVisible = false;
                }
            });
            await dbContext.AddRangeAsync(_exams);
            await dbContext.SaveChangesAsync();
            // The list is read back from the database so that it holds only this teacher's
            // attempts, ordered by EndedAt, as on the cached path.
            _exams = dbContext.TheoryExamsAttempts
            .Where(t => t.TeacherId == userId)
            .OrderBy(t => t.EndedAt)
            .ToList();
            ExamGridDataProvider();
        }
        catch (Exception ex)
        {
            // On failure the loading flag is still cleared in finally. _exams may hold the server
            // list even if the local save failed.
            ExceptionHandler.Handle(ex);
        }
        finally
        {
            _isLoading = false;
        }
    }

    private void ExamGridDataProvider()
    {
        // Filtering runs when the grid requests a page, so it always uses the current _exams and
        // filter values.
        _examsProvider = async req =>
        {
            _isLoading = true;
            try
            {
                IEnumerable<TheoryExamAttemptDto> filteredExam = _exams;

                // Apply name filter
                if (!string.IsNullOrEmpty(_examNameFilter))
                {
                    filteredExam = _exams.Where(c => c.ExamName.Contains(_examNameFilter, StringComparison.InvariantCultureIgnoreCase));
                }

                // Apply status filter
                if (!string.IsNullOrEmpty(_examFilter))
                {
                    // The status filter matches against the enum member's name,
                    // case-insensitively. An attempt with no status never matches.
                    filteredExam = filteredExam.Where(c => c.ETheoryExamStatus?.ToString().Contains(_examFilter, StringComparison.OrdinalIgnoreCase) ?? false);
                }

                // Pagination
                var result = filteredExam
                    .OrderByDescending(c => c.AttemptDate)
                    .Skip(req.StartIndex)
                    .Take(req.Count ?? 10);




                return BitDataGridItemsProviderResult.From(result.ToArray(), filteredExam.Count());
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
                return BitDataGridItemsProviderResult.From<TheoryExamAttemptDto>([], 0);
            }
            finally
            {
                _isLoading = false;
                // Runs on both success and error, so the loading state shown in the UI is
                // refreshed after every request.
                StateHasChanged();
            }
        };
    }
    private async Task RefreshData()
    {
        await PrepareCloudExamsData();
    }

    private async Task ViewAnswerSheet(TheoryExamAttemptDto exam)
    {
        // The sheet path is passed to the PDF page through a static field, which must be set
        // before navigating.
        AppConstants.LocalFilePath = exam.StudentSheet;
        NavigationManager.NavigateTo("/pdfpage");
    }
    private async Task AcceptAnswerSheet(TheoryExamAttemptDto exam)
    {
        // The button label doubles as the state marker. An attempt already being checked goes
        // straight to the checking page with no server call.
        if (exam.AcptBtnName == "Continue Checking")
        {
            NavigationManager.NavigateTo($"/teacher-exam/{exam.Id}");
        }
        else
        {
            var response = await attemptController.ChangeStatus(new ChangeStatusRequest()
            {
                ExamAttemptId = exam.Id,
                ETheoryExamStatus = (int)ETheoryExamStatus.CheckingStarted,
                ExamId = exam.ExamId,
            });
            // A null reply counts as failure. The attempt is left unchanged and the user stays on
            // this page.
            if (response is not null)
            {
                exam.ETheoryExamStatus = ETheoryExamStatus.CheckingStarted;
                exam.AcptBtnName = "Continue Checking";
                exam.IsRejectBtnVisible = false;
                await using var dbContext = await OfflineContextFactory!.CreateDbContextAsync();
                // Update attaches the detached attempt to the new context, so its changed status
                // and button state are written to the offline store.
                dbContext.TheoryExamsAttempts.Update(exam);
                await dbContext.SaveChangesAsync();
                StateHasChanged();
                NavigationManager.NavigateTo($"/teacher-exam/{exam.Id}");
            }
        }
    }
    /// <summary>
    /// Only opens the dialog and remembers the attempt. The status change happens in
    /// HandleBlockDlgAction when the dialog is confirmed.
    /// </summary>
    private async Task RejectAnswerSheet(TheoryExamAttemptDto exam)
    {
        AssignedExam = exam;
        BlockingDlgTitle = "Reject Exam";
        BlockingDlgId = "Reject";
        IsOpenDlg = true;
    }
    private async Task ViewCheckedPaper(TheoryExamAttemptDto checkedExam)
    {
        AppConstants.LocalFilePath = checkedExam.TeacherSheet;
        NavigationManager.NavigateTo("/pdfpage");
    }
    private async Task ViewReport(TheoryExamAttemptDto checkedExam)
    {
        NavigationManager.NavigateTo($"/report/{checkedExam.Id}");
    }
    #region CloseBlockDlg
    private async Task HandleBlockDlgAction()
    {
        // If the text field is not bound, the null-conditional read yields null, and the code
        // takes the prompt branch.
        string comment = remarkText?.Value;

        if (comment is not null)
        {
            var response = await attemptController.ChangeStatus(new ChangeStatusRequest()
            {
                ETheoryExamStatus = (int)ETheoryExamStatus.Rejected,
                ExamAttemptId = AssignedExam.Id,
                ExamId = AssignedExam.ExamId,
                TeacherNote = comment
            });
            // The remark, Rejected status and hidden buttons are applied locally and saved only
            // after the server returns a non-null reply. The dialog closes at that point.
            if (response is not null)
            {
                AssignedExam.TeacherNote = comment;
                AssignedExam.ETheoryExamStatus = ETheoryExamStatus.Rejected;
                AssignedExam.IsAcptBtnVisible = false;
                AssignedExam.IsRejectBtnVisible = false;
                await using var dbContext = await OfflineContextFactory!.CreateDbContextAsync();
                dbContext.Update(AssignedExam);
                await dbContext.SaveChangesAsync();
                IsOpenDlg = false;
                StateHasChanged();
            }
        }
        else
        {
            // A missing comment keeps the dialog open and uses the placeholder as the prompt.
            remarkText.Placeholder = "Please Enter Comment!";
            IsOpenDlg = true;
            StateHasChanged();
        }
    }
    #endregion
}
