/*
 * Shows the signed-in user's exam attempts in a paged, sortable grid with a name filter. For each
 * page it reads from the local offline database when that database holds enough rows, and
 * otherwise from the server, copying any new server rows into the local store. OnInitAsync
 * resolves the user id and builds the items provider. The grid calls the provider whenever it
 * needs a page, and the Refresh button and the name filter both ask it to reload. The markup is
 * built by hand with RenderTreeBuilder. A Report button per row either opens a stored report path
 * or rewrites the local attempt record and opens the result page.
 */
using System.Linq.Expressions;
using Amazon.S3;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Welsatro.Client.Core.Components.Layout;

namespace Welsatro.Client.Core.Components.Pages.Authorized.MyExams;

[Route("/my-exams")]
[Route("{culture?}/my-exams")]
public partial class ExamsPage : AppPageBase
{
    /// <summary>
    /// Added to each element as a valueless attribute so the page's scoped CSS selectors match the
    /// hand-built markup.
    /// </summary>
    private const string CssScope = "b-fni73k06ak";

    [AutoInject] private IAuthTokenProvider _tokenProvider = default!;
    [AutoInject] private IUserExamAttemptController userExamAttemptController = default!;
    [AutoInject] private ILogger<ExamsPage> Logger { get; set; } = default!;

    [AutoInject] private IAmazonS3 amazonS3 = default!;
    /// <summary>
    /// Each caller creates and disposes its own short-lived context, so the provider and
    /// LoadAttemptData never share tracked entities.
    /// </summary>
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    [AutoInject] private IExamService examService = default!;

    /// <summary>
    /// Set true for the whole provider call and cleared in its finally block, even when the load
    /// fails.
    /// </summary>
    private bool isLoading;
    private string _examNameFilter = string.Empty;
    /// <summary>
    /// Filled by the reference capture in BuildGrid, so RefreshData can only be used after the grid
    /// has rendered once.
    /// </summary>
    private BitDataGrid<UserExamAttemptDto> _dataGrid = default!;
    private ConfirmMessageBox _confirmMessageBox = default!;
    private BitDataGridItemsProvider<UserExamAttemptDto> userExamAttemptsProvider = null!;
    /// <summary>
    /// Shared by the grid and the paginator, so both see the same page index and total count; the
    /// page size of 10 matches the fallback page size in the provider.
    /// </summary>
    private BitDataGridPaginationState pagination = new BitDataGridPaginationState { ItemsPerPage = 10 };

    private bool isFilterDropdownOpen;
    private List<string> selectedCategories = new List<string>();
    /// <summary>
    /// Stays 0 when the user is not authenticated, because OnInitAsync returns before assigning it.
    /// </summary>
    private int userId;

    /// <summary>
    /// Starts empty, so the publisher group renders only its title.
    /// </summary>
    private readonly List<string> FilterByPublisherItems = new List<string>();
    private readonly List<string> ExamTypeItems = new List<string>
    {
        "MCQ",
        "Theory"
    };
    /// <summary>
    /// Shown as literal text; unlike the titles, these strings are not passed through Localizer.
    /// </summary>
    private readonly List<string> SortBydItems = new List<string>
    {
        "Number of Exam Attempts-max",
        "Number of Exam Attempts-min"
    };

    /// <summary>
    /// The setter starts a grid reload but does not await it, so it returns before the new page
    /// arrives.
    /// </summary>
    private string ExamNameFilter
    {
        get => _examNameFilter;
        set
        {
            _examNameFilter = value;
            RefreshData();
        }
    }

    /// <summary>
    /// For anonymous users this returns early, without building the provider and without calling
    /// the base initialiser.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        var user = (await AuthManager.GetAuthenticationStateAsync()).User;
        if (!user.IsAuthenticated())
            return;
        userId = user.GetUserId();

        // The provider must exist before the first render, because BuildGrid passes it to the
        // grid.
        await PrepareGridDataProvider();
        await base.OnInitAsync();
    }

    private async Task PrepareCloudExamsData()
    {

    }

    /// <summary>
    /// For each request, the provider decides where the page comes from. Example with 25 local
    /// rows: StartIndex 10, Count 10 gives 25 &gt; 20, so the local database is used; StartIndex 20
    /// gives 25 &gt; 30, which is false, so the server is used. When req.Count is null, the sum is
    /// null, the comparison is false, and the server is always used.
    /// </summary>
    private async Task PrepareGridDataProvider()
    {
        var data = Array.Empty<UserExamAttemptDto>();

        userExamAttemptsProvider = new(async req =>
        {
            isLoading = true;

            try
            {
                await using var dbContext = await dbContextFactory.CreateDbContextAsync();
                var totalCount = 0;
                // This counts all of the user's local rows for the tenant and ignores the name
                // filter, so it only decides the source, not the total shown.
                var localCount = dbContext.UserExamAttempts.Count(a => a.UserId == userId && a.TenantId == AppConstants.TenantId);
                if (localCount > (req.StartIndex + req.Count))
                {
                    // Copied into a local variable so EF translates it as a query parameter.
                    var nameFilter = ExamNameFilter;
                    // Both sides are lowercased, which makes the match case-insensitive; an empty
                    // filter keeps every row.
                    IQueryable<UserExamAttemptDto> query = dbContext.UserExamAttempts.Where(a=> a.UserId == userId && a.TenantId == AppConstants.TenantId && (string.IsNullOrEmpty(nameFilter) || a.ExamName!.ToLower().Contains(nameFilter.ToLower())));
                    // Counted before sorting and paging, so the paginator gets the full filtered
                    // size.
                    totalCount = query.Count();
                    // The first sort key must use OrderBy and later keys ThenBy on the ordered
                    // query. For example, StartDateTime descending then ExamName ascending becomes
                    // OrderByDescending then ThenBy. EF.Property looks up each column by the name
                    // the grid reports.
                    var isFirstSort = true;
                    foreach (var p in req.GetSortByProperties())
                    {
                        var name = p.PropertyName;
                        var asc = p.Direction == BitDataGridSortDirection.Ascending;
                        query = isFirstSort
                            ? (asc ? query.OrderBy(a => EF.Property<object>(a, name)) : query.OrderByDescending(a => EF.Property<object>(a, name)))
                            : (asc ? ((IOrderedQueryable<UserExamAttemptDto>)query).ThenBy(a => EF.Property<object>(a, name)) : ((IOrderedQueryable<UserExamAttemptDto>)query).ThenByDescending(a => EF.Property<object>(a, name)));
                        isFirstSort = false;
                    }
                    // Defaults to 10 rows when the grid gives no count.
                    data = query
                        .Skip(req.StartIndex)
                        .Take(req.Count ?? 10)
                        .ToArray();
                }
                else
                {
                    // Sorting becomes an OData orderby such as "ExamName asc, StartDateTime desc".
                    // In the filter, single quotes are doubled, so O'Neil becomes
                    // contains(tolower(ExamName),'o''neil').
                    var odataQuery = new ODataQuery
                    {
                        Top = req.Count ?? 10,
                        Skip = req.StartIndex,
                        OrderBy = string.Join(", ", req.GetSortByProperties().Select(p => $"{p.PropertyName} {(p.Direction == BitDataGridSortDirection.Ascending ? "asc" : "desc")}")),
                        Filter = string.IsNullOrEmpty(_examNameFilter) ? null : $"contains(tolower({nameof(UserExamAttemptDto.ExamName)}),'{_examNameFilter.ToLower().Replace("'", "''")}')"
                    };

                    // The server call is scoped by tenant only; the user comes from the caller's
                    // authentication.
                    var input = new UserExamAttemptSingleTenant
                    {
                        TenantId = AppConstants.TenantId,
                    };

                    // The OData query string is attached to the controller before the call that
                    // uses it.
                    userExamAttemptController.WithQuery(odataQuery.ToString());
                    var result = await userExamAttemptController.UserExamAttemptByTenantList(input, CurrentCancellationToken);
                    data = result?.Items;
                    // The server total is cast to int for the grid.
                    totalCount = (int)result!.TotalCount;

                    if (data?.Count() > 0)
                    {
                        // Collects every AttemptGuid stored locally, across all users, and keeps
                        // only the server rows whose guid is not already present. This means
                        // repeated loads of the same page add no duplicates.
                        var ids = new HashSet<Guid?>(dbContext.UserExamAttempts.Select(x => x.AttemptGuid));
                        var differences = data?.Where(a => !ids.Contains(a.AttemptGuid)).ToList();

                        if (differences?.Count() > 0)
                        {
                            await dbContext.UserExamAttempts.AddRangeAsync(differences!);
                            await dbContext.SaveChangesAsync();
                        }
                    }
                }

                // The grid receives this page together with totalCount, which sets the paginator's
                // page count.
                return BitDataGridItemsProviderResult.From(data!, totalCount);
            }
            catch (Exception exp)
            {
                // On any failure, the error goes to the shared handler and the grid shows an empty
                // result with a total of 0 instead of throwing.
                ExceptionHandler.Handle(exp);
                return BitDataGridItemsProviderResult.From(new List<UserExamAttemptDto>(), 0);
            }
            finally
            {
                // Clears the flag and re-renders whether the load succeeded or failed.
                isLoading = false;
                StateHasChanged();
            }
        });
    }

    /// <summary>
    /// Makes the grid call the provider again with its current page and sort.
    /// </summary>
    private async Task RefreshData()
    {
        await _dataGrid.RefreshDataAsync();
    }

    /// <summary>
    /// Ignores duplicates, then re-renders so the selection shows.
    /// </summary>
    private void AddSelection(string item)
    {
        if (!selectedCategories.Contains(item))
        {
            selectedCategories.Add(item);
        }
        StateHasChanged();
    }

    /// <summary>
    /// Called by both the overlay click and the opening control, so one method opens and closes the
    /// panel.
    /// </summary>
    private void ToggleFilterDropdown()
    {
        isFilterDropdownOpen = !isFilterDropdownOpen;
    }

    /// <summary>
    /// Replaces the local copy of this attempt with the row's data, then opens its result page. The
    /// old AttemptsData rows are deleted before their Attempts row, and ExecuteDeleteAsync runs
    /// straight against the database, so those deletes do not wait for SaveChangesAsync.
    /// </summary>
    private async Task LoadAttemptData(UserExamAttemptDto data)
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        await dbContext.AttemptsData.Where(d => d.AttemptId == data.AttemptGuid).ExecuteDeleteAsync();
        await dbContext.Attempts.Where(a => a.AttemptId == data.AttemptGuid).ExecuteDeleteAsync();
        await dbContext.SaveChangesAsync();

        var exam = await examService.GetExamAsync(data.ExamId, false, null);
        if (data.AttemptData != null)
        {
            data.AttemptData.ForEach(d =>
            {
                // Re-keys each child item to this attempt's guid; this needs AttemptGuid to have a
                // value whenever AttemptData is present.
                d.AttemptId = data.AttemptGuid!.Value;
            });
        }

        // The attempt is stored under the same guid that the result page route below uses.
        await dbContext.Attempts.AddAsync(data.ToAttempt());
        await dbContext.SaveChangesAsync();

        NavigationManager.NavigateTo($"/exam-result/{data.AttemptGuid}");
    }

    /// <summary>
    /// Sequence numbers are fixed per call site so the renderer's diff can match frames between
    /// renders. Changing them makes elements rebuild instead of update.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(b => b.AddContent(2, (string)Localizer["MyExams"])));
        builder.CloseComponent();

        builder.OpenElement(4, "section");
        builder.AddAttribute(5, CssScope);
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "page-container");
        builder.AddAttribute(8, CssScope);
        builder.OpenComponent<BitStack>(9);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildPageContent);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildPageContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "page-row");
        builder.AddAttribute(13, CssScope);
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "page-title1");
        builder.AddAttribute(16, CssScope);
        builder.OpenComponent<BitButton>(17);
        builder.AddComponentParameter(18, "Classes", new BitButtonClassStyles { Root = "seeall-categories", Icon = "seeall-categories-icon" });
        builder.AddComponentParameter(19, "IconName", "Refresh");
        // The button's bool OnClick callback is bound to RefreshData, which reloads the current
        // page.
        builder.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<bool>(this, RefreshData));
        builder.AddAttribute(21, "ChildContent", (RenderFragment)(b => b.AddContent(22, (string)Localizer["Refresh"])));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // The dropdown exists in the markup only while it is open. The full-size overlay closes it
        // when clicked outside the panel.
        if (isFilterDropdownOpen)
        {
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "filter-dropdown-overlay");
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleFilterDropdown));
            builder.AddAttribute(26, CssScope);
            builder.CloseElement();

            builder.OpenElement(27, "section");
            builder.AddAttribute(28, "class", "filter-dropdown-wrapper");
            builder.AddAttribute(29, CssScope);
            builder.OpenComponent<BitText>(30);
            builder.AddComponentParameter(31, "Typography", (BitTypography?)BitTypography.H6);
            builder.AddComponentParameter(32, "Class", "dropdown-title");
            builder.AddAttribute(33, "ChildContent", (RenderFragment)(b => b.AddContent(34, (string)Localizer["SearchFilters"])));
            builder.CloseComponent();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "filters-container");
            builder.AddAttribute(38, CssScope);
            // Each group opens its own region, so the inner numbers 0 to 13 restart per group; the
            // outer numbers 39, 53 and 67 only need to differ.
            BuildFilterGroup(builder, 39, "FilterByPublisher", BitTypography.Subtitle1, null, FilterByPublisherItems);
            BuildFilterGroup(builder, 53, "ExamType", BitTypography.Subtitle1, null, ExamTypeItems);
            BuildFilterGroup(builder, 67, "SortBy", BitTypography.H6, null, SortBydItems);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenComponent<BitStack>(81);
        builder.AddComponentParameter(82, "Gap", "0");
        builder.AddComponentParameter(83, "FillContent", true);
        builder.AddAttribute(84, "ChildContent", (RenderFragment)BuildGrid);
        builder.CloseComponent();
    }

    private void BuildFilterGroup(RenderTreeBuilder builder, int sequence, string titleKey, BitTypography typography, string? variant, List<string> items)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "filters-group");
        builder.AddAttribute(2, CssScope);
        builder.OpenComponent<BitText>(3);
        builder.AddComponentParameter(4, "Typography", (BitTypography?)typography);
        builder.AddComponentParameter(5, "Class", "filter-title");
        // All three calls here pass null, so sequence 6 is never emitted.
        if (variant is not null)
        {
            builder.AddComponentParameter(6, "Variant", variant);
        }
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(b => b.AddContent(8, (string)Localizer[titleKey])));
        builder.CloseComponent();

        // Every item reuses the same sequence numbers, and with no keys the items diff by
        // position. Clicking an item adds its text to selectedCategories.
        foreach (var item in items)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "filters-group-item");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddSelection(item)));
            builder.AddAttribute(12, CssScope);
            builder.AddContent(13, item);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseRegion();
    }

    private void BuildGrid(RenderTreeBuilder builder)
    {
        builder.OpenElement(85, "div");
        builder.AddAttribute(86, "class", "grid-container");
        builder.AddAttribute(87, CssScope);

        // The grid pulls its rows through the provider rather than from a fixed list, so paging
        // and sorting go back to PrepareGridDataProvider.
        builder.OpenComponent<BitDataGrid<UserExamAttemptDto>>(88);
        builder.AddComponentParameter(89, "Class", "categories-grid");
        builder.AddComponentParameter(90, "Pagination", pagination);
        builder.AddComponentParameter(91, "ItemsProvider", userExamAttemptsProvider);
        builder.AddAttribute(92, "ChildContent", (RenderFragment)BuildGridColumns);
        builder.AddComponentReferenceCapture(127, grid => _dataGrid = (BitDataGrid<UserExamAttemptDto>)grid);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPaginator>(129);
        builder.AddComponentParameter(130, "Value", pagination);
        // The localized format string receives the total item count as {0}.
        builder.AddComponentParameter(131, "SummaryFormat", (Func<BitDataGridPaginationState, string>)(state => string.Format((string)Localizer["PaginatorSummary"], state.TotalItemCount)));
        builder.AddComponentParameter(132, "GoToFirstButtonTitle", "Go to first page");
        builder.AddComponentParameter(133, "GoToPrevButtonTitle", "Go to previous page");
        builder.AddComponentParameter(134, "GoToNextButtonTitle", "Go to next page");
        builder.AddComponentParameter(135, "GoToLastButtonTitle", "Go to last page");
        // Page numbers are shown 1-based. With 25 items at 10 per page, LastPageIndex is 2, so the
        // first page shows "Page 1 Of 3".
        builder.AddAttribute(136, "TextTemplate", (RenderFragment<BitDataGridPaginationState>)(state => b =>
        {
            b.OpenElement(137, "span");
            b.AddAttribute(138, CssScope);
            b.AddContent(139, (string)Localizer["Page"]);
            b.AddContent(140, " ");
            b.OpenElement(141, "b");
            b.AddAttribute(142, CssScope);
            b.AddContent(143, state.CurrentPageIndex + 1);
            b.CloseElement();
            b.AddContent(144, " ");
            b.AddContent(145, (string)Localizer["Of"]);
            b.AddContent(146, " ");
            b.OpenElement(147, "b");
            b.AddAttribute(148, CssScope);
            b.AddContent(149, state.LastPageIndex + 1);
            b.CloseElement();
            b.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void BuildGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitDataGridPropertyColumn<UserExamAttemptDto, MarkupString>>(93);
        builder.AddComponentParameter(94, "Sortable", (bool?)true);
        // ExamName is cast to MarkupString, so the grid renders the name as markup rather than
        // encoded text.
        builder.AddComponentParameter(95, "Property", (Expression<Func<UserExamAttemptDto, MarkupString>>)(c => (MarkupString)c.ExamName));
        builder.AddComponentParameter(96, "Title", (string)Localizer["Name"]);
        builder.AddComponentParameter(97, "Align", BitDataGridAlign.Left);
        // The column's options panel holds the name search box.
        builder.AddAttribute(98, "ColumnOptions", (RenderFragment)BuildNameFilter);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridTemplateColumn<UserExamAttemptDto>>(106);
        builder.AddComponentParameter(107, "Title", (string)Localizer["Report"]);
        builder.AddComponentParameter(108, "Align", BitDataGridAlign.Center);
        builder.AddAttribute(109, "ChildContent", (RenderFragment<UserExamAttemptDto>)(attempt => b =>
        {
            b.OpenComponent<BitButton>(110);
            b.AddComponentParameter(111, "IconOnly", true);
            b.AddComponentParameter(112, "IconName", "ReportDocument");
            b.AddComponentParameter(113, "Title", (string)Localizer["Report"]);
            // The button acts only when EResultStatus is 1: a stored ReportFilePath is opened
            // directly, otherwise the local record is rebuilt first. Any other status does
            // nothing.
            b.AddComponentParameter(114, "OnClick", EventCallback.Factory.Create<bool>(this, (Func<Task>)(async () =>
            {
                if (attempt.EResultStatus == 1)
                {
                    if (attempt.ReportFilePath != null)
                    {
                        NavigationManager.NavigateTo(attempt.ReportFilePath);
                    }
                    else
                    {
                        await LoadAttemptData(attempt);
                    }
                }
            })));
            b.CloseComponent();
        }));
        builder.CloseComponent();

        // The start and end date columns are sortable, and their property names feed both the
        // local and the OData sort.
        builder.OpenComponent<BitDataGridPropertyColumn<UserExamAttemptDto, DateTime?>>(116);
        builder.AddComponentParameter(117, "Sortable", (bool?)true);
        builder.AddComponentParameter(118, "Property", (Expression<Func<UserExamAttemptDto, DateTime?>>)(c => c.StartDateTime));
        builder.AddComponentParameter(119, "Title", (string)Localizer["StartDate"]);
        builder.AddComponentParameter(120, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridPropertyColumn<UserExamAttemptDto, DateTime?>>(122);
        builder.AddComponentParameter(123, "Sortable", (bool?)true);
        builder.AddComponentParameter(124, "Property", (Expression<Func<UserExamAttemptDto, DateTime?>>)(c => c.EndDateTime));
        builder.AddComponentParameter(125, "Title", (string)Localizer["EndDate"]);
        builder.AddComponentParameter(126, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();
    }

    private void BuildNameFilter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitSearchBox>(99);
        builder.AddComponentParameter(100, "Placeholder", (string)Localizer["SearchOnName"]);
        // Focuses the search box when the column options open.
        builder.AddComponentParameter(101, "InputHtmlAttributes", new Dictionary<string, object> { { "autofocus", true } });
        builder.AddComponentParameter(102, "Value", ExamNameFilter);
        // Every value change goes through the property setter, which triggers a reload of the
        // grid.
        builder.AddComponentParameter(103, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ExamNameFilter = value));
        builder.AddComponentParameter(104, "ValueExpression", (Expression<Func<string>>)(() => ExamNameFilter));
        builder.CloseComponent();
    }
}
