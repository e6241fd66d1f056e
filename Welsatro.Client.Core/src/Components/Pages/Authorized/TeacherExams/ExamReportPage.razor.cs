/*
 * Shows the per-question results of one exam attempt, chosen by the route's AttemptId, in a paged
 * grid. On init it reads the user id from storage, then uses rows already stored locally for that
 * attempt if any exist. Otherwise it downloads the attempt's JSON from S3, numbers the rows and
 * replaces the local copy. Both paths end in PrepareGridDataProvider, which pages the in-memory
 * CheckedQuestions list.
 */
namespace Welsatro.Client.Core.Components.Pages.Authorized.TeacherExams;

[Route("/report/{AttemptId:guid}")]
public partial class ExamReportPage : AppComponentBase
{
    #region Injected Properties
    [AutoInject]
    IStorageService _storageService;
    [AutoInject]
    IAuthTokenProvider _tokenProvider;
    [AutoInject]
    IAmazonS3 amazonS3;
    #endregion

    #region Properties
    [AutoInject]
    public IDbContextFactory<OfflineDbContext> OfflineDbContextFactory { get; set; } = default!;

    [Parameter]
    public Guid AttemptId { get; set; }

    private BitDataGrid<AttemptDataDto>? _dataGrid;
    private BitDataGridItemsProvider<AttemptDataDto> _questionsProvider;
    /// <summary>
    /// Grid pages hold 10 rows, and the provider also uses 10 when a request gives no count.
    /// </summary>
    private BitDataGridPaginationState _pagination = new() { ItemsPerPage = 10 };
    List<AttemptDataDto> CheckedQuestions { get; set; }
    bool _isLoading;
    int userId;
    #endregion

    protected override async Task OnInitAsync()
    {
        var userIdInString = await _storageService.GetItem("UserId");
        // A null stored value converts to 0, while non-numeric text throws FormatException.
        userId = Convert.ToInt32(userIdInString);

        var dbContext = await OfflineDbContextFactory.CreateDbContextAsync();
        // Rows already stored for this attempt mean the report was fetched before, so no S3 call
        // is made.
        var attempts = dbContext.AttemptsData.Any(qr => qr.AttemptId == AttemptId);
        if (attempts)
        {
            CheckedQuestions = dbContext.AttemptsData.Where(qr => qr.AttemptId == AttemptId).ToList();
            PrepareGridDataProvider();
        }
        else
        {
            await PrepareReportData();
        }

        await base.OnInitAsync();
    }

    private async Task PrepareReportData()
    {
        _isLoading = true;
        try
        {
            var dbContext = await OfflineDbContextFactory.CreateDbContextAsync();

            var attempt = await dbContext.TheoryExamsAttempts.FirstOrDefaultAsync(t => t.AttemptId == AttemptId);

            // The object key is built from the tenant and exam ids of the locally stored attempt
            // row.
            var res = await amazonS3.GetObjectAsync(AppConstants.BucketName, $"tenant_{attempt.TenantId}/exam_{attempt.ExamId}/attemptDataDto_{AttemptId}.json");

            List<AttemptDataDto> data = (await JsonSerializer.DeserializeAsync<AttemptDto>(res.ResponseStream)).AttemptData;

            CheckedQuestions = data;

            if (CheckedQuestions.Count > 0)
            {
                //From index start to add proper sno for questions
                var index = 0;
                // The prefix increment numbers rows from 1, so three rows get "1", "2", "3".
                CheckedQuestions.ForEach(cq => cq.Index = Convert.ToString(++index));

                // Old rows are removed and saved before inserting, so a new download does not
                // duplicate rows.
                dbContext.RemoveRange(dbContext.AttemptsData.Where(e => e.AttemptId == AttemptId));
                await dbContext.SaveChangesAsync();

                await dbContext.AddRangeAsync(CheckedQuestions);
                await dbContext.SaveChangesAsync();

                CheckedQuestions = dbContext.AttemptsData.Where(q => q.AttemptId == AttemptId).ToList();
                PrepareGridDataProvider();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandler.Handle(ex);
        }
        finally
        {
            _isLoading = false;
        }
    }

    /// <summary>
    /// Each request reads the field when it runs, so StartIndex 20 with Count 10 returns rows 21 to
    /// 30.
    /// </summary>
    private void PrepareGridDataProvider() => _questionsProvider = async req =>
    {
        _isLoading = true;
        try
        {
            return BitDataGridItemsProviderResult.From(
            items: CheckedQuestions.Skip(req.StartIndex).Take(req.Count ?? 10).ToArray(),
            totalItemCount: CheckedQuestions.Count);
        }
        catch
        {
            return BitDataGridItemsProviderResult.From<AttemptDataDto>(
           items: [],
           totalItemCount: 0);
        }
        finally
        {
            _isLoading = false;

            // Re-renders so the cleared loading flag and the new rows show.
            StateHasChanged();
        }
    };

    private async Task GoToQuestionsAnalysis() { }
    private async Task NavigateBack() => await JSRuntime.InvokeVoidAsync("history.back");
}
