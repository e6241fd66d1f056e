/*
 * Shows the signed-in teacher's checked exam attempts in a paged grid. Rows come from the local
 * SQLite store when any exist for the user; otherwise the last three months are fetched from the
 * server and saved locally. Loaded rows live in _checkedExams, and CheckedExamGridDataProvider
 * builds the grid's provider, which filters, orders and pages that list in memory. Changing the
 * name filter rebuilds the provider, and the refresh icon fetches from the server again. Opening a
 * paper stores the sheet path in AppConstants.LocalFilePath and then moves to the PDF page.
 */
using System.Security.Claims;
using Bit.BlazorUI;
using Welsatro.Client.Core.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;

namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;

[Authorize]
[Route("/checked-exams")]
public partial class TeacherCheckedExamsPage : AppComponentBase
{
    private bool _isLoading;
    private string _examNameFilter = string.Empty;
    private string _examFilter = string.Empty;
    private BitDataGrid<PublisherWiseExamAttempt>? _checkedExamDataGrid;
    private BitDataGridItemsProvider<PublisherWiseExamAttempt>? _checkedExamsProvider;


    /// <summary>
    /// In-memory copy of the teacher's attempts that every provider call reads; it stays null until
    /// a load succeeds.
    /// </summary>
    private List<PublisherWiseExamAttempt>? _checkedExams;
    /// <summary>
    /// Shared with the paginator; 10 rows per page, which matches the provider's fallback when a
    /// request has no count.
    /// </summary>
    private BitDataGridPaginationState _checkedPagination = new()
    {
        ItemsPerPage = 10
    };
    [AutoInject] private IAuthTokenProvider _tokenProvider = default!;
    [AutoInject] private IStorageService _storageService = default!;
    [AutoInject] private IFilePickerService _filePickerService = default!;
    [AutoInject] private IPublisherWiseExamAttemptController attemptController = default!;
    [AutoInject] public IDbContextFactory<OfflineDbContext> OfflineContextFactory { get; set; } = default!;
    [AutoInject] private ILogger<TeacherExamsPage> Logger { get; set; } = default!;

    private TheoryExamAttemptDto? AssignedExam { get; set; }
    public LocalizedString ExamName { get; set; } = default!;

    private string ExamNameFilter
    {
        get => _examNameFilter;
        set
        {
            _examNameFilter = value;
            // Assigning a new provider delegate gives the grid a fresh provider, which reads
            // _examNameFilter each time it runs.
            CheckedExamGridDataProvider();
        }
    }

    private string ExamFilter
    {
        get => _examFilter;
        set
        {
            _examFilter = value;
            CheckedExamGridDataProvider();
        }
    }

    /// <summary>
    /// Set in OnInitAsync and used to select this teacher's rows in the local store; it stays 0 if
    /// the user is not authenticated.
    /// </summary>
    int userId = 0;
    protected override async Task OnInitAsync()
    {
        var state = await AuthManager.GetAuthenticationStateAsync();
        if (!state.User.IsAuthenticated())
            return;
        userId = state.User.GetUserId();
        await using var dbContext = await OfflineContextFactory.CreateDbContextAsync();
        // Any stored row for this teacher counts as cached data, so the server is asked only when
        // the store has none; RefreshData always fetches.
        if (dbContext.PublisherWiseExamAttempts.Any(t => t.TeacherId == userId))
        {
            var checkedExams = await dbContext.PublisherWiseExamAttempts.Where(t => t.TeacherId == userId).ToListAsync();
            _checkedExams = checkedExams;
            CheckedExamGridDataProvider();
        }
        else
        {
            await PrepareCheckedExamsData();
        }
        await base.OnInitAsync();
    }

    private async Task PrepareCheckedExamsData()
    {
        _isLoading = true;
        try
        {
            await using var dbContext = await OfflineContextFactory.CreateDbContextAsync();
            var response = await attemptController.GetLast3MonthsPublisherWiseExamAttempt();
            _checkedExams = response.Items?.ToList();
            // An empty or null response leaves the stored rows untouched, though _checkedExams
            // already holds that result.
            if (_checkedExams?.Count > 0)
            {
                // Old rows for this teacher are deleted and saved before the new ones are added,
                // so the store keeps only the latest server set for this user.
                dbContext.RemoveRange(dbContext.PublisherWiseExamAttempts.Where(e => e.TeacherId == userId));
                await dbContext.SaveChangesAsync();
                await dbContext.AddRangeAsync(_checkedExams);
                await dbContext.SaveChangesAsync();
                CheckedExamGridDataProvider();
            }
        }
        catch (Exception e)
        {
            ExceptionHandler.Handle(e);
        }
        finally
        {
            _isLoading = false;
        }
    }

    private void CheckedExamGridDataProvider()
    {
        _checkedExamsProvider = async req =>
        {
            _isLoading = true;

            try
            {
                // If nothing has been loaded, _checkedExams is null, so the query throws and the
                // catch below returns an empty page.
                IEnumerable<PublisherWiseExamAttempt> filteredExamAttempts = _checkedExams!;
                if (!String.IsNullOrEmpty(_examNameFilter))
                {
                    filteredExamAttempts = _checkedExams!.Where(c => c.ExamName.Contains(_examNameFilter, StringComparison.InvariantCultureIgnoreCase));
                }

                // Rows are ordered by ExamName and then paged. For example, with 25 matches,
                // StartIndex 20 and Count 10 return rows 21 to 25 with totalCount 25. A null Count
                // takes 10.
                return BitDataGridItemsProviderResult.From(
                    items: filteredExamAttempts
                        .OrderBy(c => c.ExamName)
                        .Skip(req.StartIndex)
                        .Take(req.Count ?? 10)
                        .ToArray(),

                    totalCount: filteredExamAttempts.Count());

            }
            catch
            {
                return BitDataGridItemsProviderResult.From(items: Array.Empty<PublisherWiseExamAttempt>(), totalCount: 0);
            }
            finally
            {
                _isLoading = false;
                // Re-render so the spinner shown while _isLoading was true is removed.
                StateHasChanged();
            }
        };
    }

    private async Task RefreshData()
    {
        await PrepareCheckedExamsData();
    }

    private async Task ViewAnswerSheet(PublisherWiseExamAttempt exam)
    {
        // The sheet path is handed over through the static AppConstants.LocalFilePath, so it must
        // be set before navigating.
        AppConstants.LocalFilePath = exam.StudentSheet;
        NavigationManager!.NavigateTo("/pdfpage", false, false);
    }

    bool isDialogOpen;
    string dialogTitle = default!;
    string dialogDescription = default!;
    private async Task ViewCheckedPaper(PublisherWiseExamAttempt checkedExam)
    {
        // Same hand-over as ViewAnswerSheet; this is the method wired to the grid's View Paper
        // button.
        AppConstants.LocalFilePath = checkedExam.StudentSheet;
        NavigationManager!.NavigateTo("/pdfpage", false, false);
    }
}
