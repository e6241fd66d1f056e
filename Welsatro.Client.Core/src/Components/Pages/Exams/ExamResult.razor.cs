/*
 * Builds the result page for one exam attempt from the local offline database. OnInitAsync finds
 * the attempt, its exam and its questions. It turns each question into a QuestionAnalysis row and
 * collects the summary figures into a dictionary. For Theory exams it also loads the user attempt
 * record, fetching it from the server and storing it locally when absent, because that record
 * holds the paper paths used by the three paper buttons. BuildRenderTree draws the header, the
 * buttons and a paged grid whose items provider slices the prepared rows in memory, so the rows
 * must be built before the provider is created. Navigation publishes PubSub messages on devices
 * and routes in the browser.
 */
using Bit.BlazorUI;
using Welsatro.Client.Core.Data;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared;
using Welsatro.Shared.Controllers.Exams;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.ExamSpace;
using Welsatro.Shared.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.JSInterop;
using System.Globalization;
using System.Linq.Expressions;
using Welsatro.Shared.Dtos.Helpers;

namespace Welsatro.Client.Core.Components.Pages.Exams;

/// <summary>
/// Both routes take an optional guid; the second also accepts a leading culture segment.
/// </summary>
[Route("/exam-result/{AttemptId:guid?}")]
[Route("{culture?}/exam-result/{AttemptId:guid?}")]
public class ExamResult : AppPageBase
{
    /// <summary>
    /// Added as a valueless attribute to each element this class renders, including grid cells, so
    /// the component's scoped styles match them.
    /// </summary>
    private const string CssScope = "b-xqeo1mkm6s";

    /// <summary>
    /// Shared by the grid and the paginator so both agree on the current page; ten rows per page.
    /// </summary>
    private BitDataGridPaginationState _pagination = new BitDataGridPaginationState { ItemsPerPage = 10 };

    [AutoInject] private IStorageService _storageService = default!;
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject] private LazyAssemblyLoader lazyAssemblyLoader = default!;
    [AutoInject] private CarrierService carrierService = default!;
    [AutoInject] private IUserExamAttemptController attemptController = default!;

    private BitDataGrid<QuestionAnalysis> _dataGrid = default!;
    /// <summary>
    /// Created by PrepareGridDataProvider once questionAnalyses is filled; the grid calls it for
    /// each page.
    /// </summary>
    private BitDataGridItemsProvider<QuestionAnalysis> _questionsProvider = default!;

    [AutoInject]
    public IDbContextFactory<OfflineDbContext> dbContextFactory { get; set; }

    /// <summary>
    /// Matched against Attempts.AttemptId first and, as a fallback, against
    /// UserExamAttempts.AttemptGuid.
    /// </summary>
    [Parameter] public Guid AttemptId { get; set; }

    /// <summary>
    /// Running label counter for questions that have no QuestionNumber; starts at 1 and only
    /// advances for those questions.
    /// </summary>
    public int index = 1;
    /// <summary>
    /// Maps display labels to formatted values and is passed to ReportHeader as-is, so the keys are
    /// what the user sees.
    /// </summary>
    private Dictionary<string, string> examDetails;

    private List<QuestionAnalysis> questionAnalyses;

    public int OptionSelected;
    private string device;

    private bool _isLoading = false;
    private bool isLoadingAssemblies = true;
    private ExamDto currentExam;
    /// <summary>
    /// Holds the question paper, model answer and checked sheet paths used by the three Theory
    /// buttons.
    /// </summary>
    private UserExamAttemptDto? theoryExamAttempt;
    /// <summary>
    /// Loads the extra assembly and clears the stored submit id, then builds every row and the
    /// summary before setting up the grid provider.
    /// </summary>
    protected override async Task OnInitAsync()
    {
        try
        {
            // The lazy load is attempted only when running in the browser.
            if (OperatingSystem.IsBrowser())
            {
                await lazyAssemblyLoader.LoadAssembliesAsync(["Newtonsoft.Json.wasm"]);
            }
            await _storageService.RemoveItem("exam-id-submit");
        }
        finally
        {
            // Cleared in finally so ReportHeader can render even if the load or the storage call
            // throws.
            isLoadingAssemblies = false;
        }

        var attemptDto = new AttemptDto();
        try
        {
            device = await deviceCoordinator.GetPlatformNameAsync();
            await using var context = await dbContextFactory.CreateDbContextAsync();
            // Looks in the local Attempts table first; if nothing matches, the user-attempt table
            // is tried and converted through ToAttempt.
            attemptDto = await context.Attempts.Include(a => a.AttemptData)
                .SingleOrDefaultAsync(a => a.AttemptId == AttemptId);

            // The exam pages store the answers by AttemptId, which the model doesn't map as this navigation's key.
            if (attemptDto is not null)
            {
                attemptDto.AttemptData = await context.AttemptsData.Where(d => d.AttemptId == AttemptId).ToListAsync();
            }

            if (attemptDto is null)
            {
                attemptDto = (await context.UserExamAttempts.Include(a => a.AttemptData).SingleOrDefaultAsync(a => a.AttemptGuid == (Guid?)AttemptId))?.ToAttempt();
            }

            // The exam row decides every later branch: option columns and icons for non-Theory
            // exams, remarks and paper buttons for Theory exams.
            var exam = await context.Exams.FirstOrDefaultAsync(e => e.Id == attemptDto.ExamId);
            currentExam = exam;
            if (currentExam?.ExamType == ExamTypes.Theory)
            {
                // Reads the attempt from the local store first, so the server is only asked on the
                // first visit.
                theoryExamAttempt = await context.UserExamAttempts.SingleOrDefaultAsync(a => a.AttemptGuid == (Guid?)AttemptId);
                if (theoryExamAttempt is null)
                {
                    // The attempt id is sent as a query string; the returned record is saved to
                    // the local store so later visits can skip the network call.
                    attemptController.WithQuery($"attemptId={AttemptId}");
                    theoryExamAttempt = await attemptController.UserExamAttemptListWithAttemptId(CurrentCancellationToken);
                    await context.UserExamAttempts.AddAsync(theoryExamAttempt);
                    await context.SaveChangesAsync();
                }
            }

            // Rows are read first and then ordered in memory: by section, then by QuestionNumber,
            // or by SortOrder when the number is blank, numerically where the value is a number.
            var questions = (await context.Questions.Where(q => q.ExamId == attemptDto.ExamId).ToListAsync()).OrderBy(o => o.ExamSectionId).ThenBy(q => double.TryParse(string.IsNullOrWhiteSpace(q.QuestionNumber) ? q.SortOrder?.ToString() : q.QuestionNumber, out var n) ? n : double.MaxValue).ThenBy(q => string.IsNullOrWhiteSpace(q.QuestionNumber) ? q.SortOrder?.ToString() : q.QuestionNumber).ToList();
            
            questionAnalyses = new List<QuestionAnalysis>();
            foreach (var question in questions)
            {
                var questionAnalysis = new QuestionAnalysis();

                // Questions keep their own number where they have one; others get the running
                // counter. For example, numbers "", "", "Q5", "" give labels 1, 2, Q5, 3.
                question.Index = string.IsNullOrWhiteSpace(question.QuestionNumber) ? index++.ToString() : question.QuestionNumber;
                // Null when the learner never answered this question; the lookups below then treat
                // it as unanswered.
                var attemptedQuestion = attemptDto.AttemptData?.FirstOrDefault(aq => aq.QuestionId == question.Id);

                if (currentExam?.ExamType != ExamTypes.Theory)
                {
                    // Options are matched on the question's QuestionId within this exam; their
                    // list order sets the 1-based numbers shown for each option.
                    var options = context.QuestionOptions.Where(qo => qo.QuestionId == question.QuestionId && qo.ExamId == attemptDto.ExamId).ToList();
                    // If the first option has a Weightage, every option sharing the highest
                    // weightage counts as correct; otherwise the IsCorrect flags decide. For
                    // example, weightages 0, 2, 2 make the second and third options correct.
                    var correctOptions = options?.FirstOrDefault()?.Weightage is not null
                                       ? options.FindAll(o => o.Weightage == options.Max(e => e.Weightage))
                                       : options.Where(o => Convert.ToBoolean(o.IsCorrect)).ToList();

                    // Sorted by Id so the correct and selected lists show options in a stable
                    // order.
                    correctOptions = correctOptions?.OrderBy(o => o.Id).ToList();
                    // An option counts as selected when its Id, as text, appears in the attempt's
                    // SelectedOptions; an unanswered question gives an empty list.
                    var selectedOptions = options?.Where(o => attemptedQuestion?.SelectedOptions?.Any(so => so == o.Id.ToString()) ?? false).OrderBy(o => o.Id).ToList();

                    var correctOptionsTexts = new List<string>();
                    var selectedOptionsTexts = new List<string>();
                    var selectedOptionIcons = new List<Tuple<string, string>>();
                    foreach (var o in correctOptions)
                    {
                        // IndexOf gives -1 for an option not in the list, which becomes 0 here;
                        // that case shows an empty entry instead of a number. The <b> markup is
                        // rendered raw by the grid.
                        var optionIndex = options?.IndexOf(o) + 1;
                        correctOptionsTexts.Add(optionIndex != 0 ? $@"<b>{optionIndex}</b>. {o?.QuestionOptionText}" : "");
                    }
                    foreach (var chosenOption in selectedOptions)
                    {
                        var optionIndex = options?.IndexOf(chosenOption) + 1;
                        selectedOptionsTexts.Add(optionIndex != 0 ? $@"<b>{optionIndex}</b>. {chosenOption?.QuestionOptionText}" : "None");
                        // One icon per selected option, in the same order as selectedOptionsTexts:
                        // a green tick when the choice is in the correct set, otherwise a red
                        // cross.
                        if (correctOptions.Any(o => o.Id == chosenOption.Id))
                            selectedOptionIcons.Add(Tuple.Create("AcceptMedium", "Green"));
                        else
                            selectedOptionIcons.Add(Tuple.Create("ChromeClose", "Red"));
                    }
                    questionAnalysis.Icons = selectedOptionIcons;
                    questionAnalysis.OptionsSelected = selectedOptionsTexts;
                    questionAnalysis.CorrectOptions = correctOptionsTexts;
                }
                if (currentExam?.ExamType == ExamTypes.Theory)
                {
                    // For Theory exams the teacher's note for the answer is shown in the Remark
                    // column.
                    questionAnalysis.Comment = attemptedQuestion?.TeacherNote;
                }
                questionAnalysis.Index = question.Index;
                questionAnalysis.Question = question.QuestionText;
                questionAnalysis.QuestionMarks = question.Marks;
                // An unanswered question scores 0, so it adds nothing to the total and does not
                // count as correct.
                questionAnalysis.MarksObtained = attemptedQuestion?.MarksObtained ?? 0;
                questionAnalyses.Add(questionAnalysis);
            }

            var totalMarks = questionAnalyses.Sum(qa => qa.MarksObtained);

            // For Theory exams only entries with status Correct count as attempted; for other
            // exams the entries with a chosen option (a skipped question keeps an empty one).
            var totalAttempted = (currentExam?.ExamType == ExamTypes.Theory) ? attemptDto.AttemptData?.Where(a => a.AttemptedStatus == (int)AttemptedStatus.Correct)?.Count() ?? 0 : attemptDto.AttemptData?.Count(a => a.SelectedOptions?.Length > 0) ?? 0;
            
            // A question counts as correct when it scored anything other than zero.
            var totalCorrect = (from qa in questionAnalyses where qa.MarksObtained != 0 select qa).Count();

            // With negative marking the score is total minus wrong attempts times NegativeMarks.
            // For example, 12 marks with 8 attempted, 6 correct and 0.5 negative gives 12 - 2 *
            // 0.5 = 11, shown as "11/20" when MaxMarks is 20.
            examDetails = new Dictionary<string, string>
            {
                { "Exam Code", currentExam.Name },
                { "Attempt Date", attemptDto.AttemptStartDate.ToString("d MMM yyyy h:mm tt", CultureInfo.InvariantCulture) },
                { "Exam Duration", Utility.FormatTime(currentExam.ExamDurationInSeconds) },
                { "Time Consumed", Utility.FormatTime(currentExam.ExamDurationInSeconds - currentExam.ExamDuration) },
                { "Marks", $"{(currentExam.HasNegativeMarking == true ? totalMarks - ((totalAttempted - totalCorrect) * currentExam.NegativeMarks) : totalMarks)}/{currentExam.MaxMarks.ToString()}" },
                { "Total Questions", questions?.Count.ToString() ?? ""},
                { "Attempted Questions", totalAttempted.ToString() ?? ""},
                { "Correct Answers", totalCorrect.ToString() ?? ""}
            };

            // Parses the figure before the slash; a negative score replaces the whole entry with
            // "0".
            if (Convert.ToDouble(examDetails["Marks"].Split('/')[0]) < 0)
                examDetails["Marks"] = "0";

            // Must come after questionAnalyses is complete, because the provider reads that list
            // each time the grid asks for items.
            PrepareGridDataProvider();

        }
        catch (Exception exp)
        {
            ExceptionHandler.Handle(exp);
        }

        await base.OnInitAsync();
    }

    /// <summary>
    /// Paging happens in memory: with 23 rows, page three asks for StartIndex 20 and Count 10 and
    /// gets the last 3 rows, with 23 as the total.
    /// </summary>
    private void PrepareGridDataProvider()
        => _questionsProvider = new BitDataGridItemsProvider<QuestionAnalysis>(async req =>
        {
            _isLoading = true;

            try
            {
                // Count falls back to 10, matching ItemsPerPage; the total lets the paginator work
                // out the page count.
                return BitDataGridItemsProviderResult.From(questionAnalyses.Skip(req.StartIndex).Take(req.Count ?? 10).ToArray(), questionAnalyses.Count);
            }
            catch
            {
                return BitDataGridItemsProviderResult.From(new List<QuestionAnalysis>(), 0);
            }
            finally
            {
                // Re-renders after each request so the loading flag and page state are shown.
                _isLoading = false;
                StateHasChanged();
            }
        });
    /// <summary>
    /// On devices it publishes CLOSE_EXAM and then steps back in browser history; in the browser it
    /// goes to the home page.
    /// </summary>
    public async Task NavigateBack()
    {
        if (device != "browser")
        {
            PubSubService.Publish("CLOSE_EXAM");
            await JSRuntime.InvokeVoidAsync("history.back");
        }
        else
        {
            NavigationManager.NavigateTo("/");
        }
    }

    /// <summary>
    /// On devices, outside report mode, it publishes EXAM_DETAILS with this attempt id; otherwise
    /// it routes to the detailed report page.
    /// </summary>
    private async Task GoToQuestionsAnalysis()
    {
        if (device != "browser" && !carrierService.IsReport)
        {
            PubSubService.Publish("EXAM_DETAILS", AttemptId);
        }
        else
        {
            NavigationManager.NavigateTo($"/detailedreport/{AttemptId}");

        }
    }


    private async Task GoToQuestionPaper()
    {
        // Each paper button stores its path in AppConstants.LocalFilePath before navigating to
        // /pdfpage, so the assignment must come first.
        AppConstants.LocalFilePath = theoryExamAttempt?.ExamQuestionPaperPath;
        NavigationManager.NavigateTo("/pdfpage");
    }

    private async Task GoToModelAnswerPaper()
    {
        AppConstants.LocalFilePath = theoryExamAttempt?.ModelAnswerPaperPath;
        NavigationManager.NavigateTo("/pdfpage");
    }

    private async Task GoToAnswerPaper()
    {
        // The checked sheet path has "json" replaced by "pdf", e.g. "sheet.json" becomes
        // "sheet.pdf"; every occurrence in the path is replaced.
        AppConstants.LocalFilePath = theoryExamAttempt?.TeacherSheet?.Replace("json", "pdf");
        NavigationManager.NavigateTo("/pdfpage");
    }

    /// <summary>
    /// Writes the render tree by hand. Each sequence number belongs to one fixed call site and must
    /// not change between renders, or Blazor's diffing will mismatch elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Exam Report")));
        builder.CloseComponent();

        // Outer scroll container holding the back icon, the buttons, the header and the grid.
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "mobile-scroll-container");
        builder.AddAttribute(6, CssScope);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, CssScope);
        builder.OpenComponent<BitIcon>(9);
        builder.AddComponentParameter(10, "IconName", "NavigateBack");
        builder.AddComponentParameter(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateBack));
        builder.AddComponentParameter(12, "Class", "back-icon");
        builder.AddComponentParameter(13, "Style", "color:#0d558c");
        builder.CloseComponent();
        builder.CloseElement();

        // The Details button appears only for non-Theory exams, and only after the rows have been
        // built.
        if (questionAnalyses != null && currentExam?.ExamType != ExamTypes.Theory)
        {
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "button-right");
            builder.AddAttribute(16, CssScope);
            builder.OpenComponent<BitButton>(17);
            builder.AddComponentParameter(18, "IconName", "ContextMenu");
            builder.AddComponentParameter(19, "Style", "margin:10px");
            builder.AddComponentParameter(20, "OnClick", EventCallback.Factory.Create<bool>(this, GoToQuestionsAnalysis));
            builder.AddComponentParameter(21, "Size", (BitSize?)BitSize.Small);
            builder.AddAttribute(22, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(23, "Details")));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Theory exams get three buttons that open the question paper, the model answer and the
        // checked paper.
        if (currentExam?.ExamType == ExamTypes.Theory)
        {
            builder.OpenComponent<BitButton>(24);
            builder.AddComponentParameter(25, "IconName", "ContextMenu");
            builder.AddComponentParameter(26, "Style", "margin-top:10px");
            builder.AddComponentParameter(27, "OnClick", EventCallback.Factory.Create<bool>(this, GoToQuestionPaper));
            builder.AddAttribute(28, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(29, "Q.Paper")));
            builder.CloseComponent();
            builder.AddMarkupContent(30, "\r\n        ");

            builder.OpenComponent<BitButton>(31);
            builder.AddComponentParameter(32, "IconName", "ContextMenu");
            builder.AddComponentParameter(33, "Style", "margin-top:10px");
            builder.AddComponentParameter(34, "OnClick", EventCallback.Factory.Create<bool>(this, GoToModelAnswerPaper));
            builder.AddAttribute(35, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(36, "Model Ans.Paper")));
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\r\n        ");

            builder.OpenComponent<BitButton>(38);
            builder.AddComponentParameter(39, "IconName", "ContextMenu");
            builder.AddComponentParameter(40, "Style", "margin-top:10px");
            builder.AddComponentParameter(41, "OnClick", EventCallback.Factory.Create<bool>(this, GoToAnswerPaper));
            builder.AddAttribute(42, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(43, "Checked Paper")));
            builder.CloseComponent();
        }

        // The header waits for both the summary figures and the assembly load.
        if (examDetails != null && !isLoadingAssemblies)
        {
            builder.OpenComponent<ReportHeader>(44);
            builder.AddComponentParameter(45, "MCQExamDetails", examDetails);
            builder.CloseComponent();
        }

        builder.OpenElement(46, "div");
        builder.AddAttribute(47, CssScope);
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, CssScope);

        // The grid gets its rows from the provider and its columns from BuildColumns, and the
        // component reference is captured into _dataGrid.
        builder.OpenComponent<BitDataGrid<QuestionAnalysis>>(50);
        builder.AddComponentParameter(51, "ItemsProvider", _questionsProvider);
        builder.AddComponentParameter(52, "ResizableColumns", true);
        builder.AddComponentParameter(53, "Pagination", _pagination);
        builder.AddAttribute(54, "ChildContent", (RenderFragment)BuildColumns);
        builder.AddComponentReferenceCapture(120, value => _dataGrid = (BitDataGrid<QuestionAnalysis>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(121, "\r\n            ");

        // Bound to the same pagination state as the grid, so page changes here make the grid fetch
        // again.
        builder.OpenComponent<BitDataGridPaginator>(122);
        builder.AddComponentParameter(123, "Value", _pagination);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Column set depends on exam type: option, selection and icon columns for non-Theory exams, a
    /// Remark column for Theory exams.
    /// </summary>
    private void BuildColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<BitDataGridPropertyColumn<QuestionAnalysis, string>>(55);
        builder.AddComponentParameter(56, "Sortable", (bool?)true);
        builder.AddComponentParameter(57, "Property", (Expression<Func<QuestionAnalysis, string>>)(c => c.Index));
        builder.AddComponentParameter(58, "Title", "Q.No.");
        builder.AddComponentParameter(59, "Align", BitDataGridAlign.Left);
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(61);
        builder.AddComponentParameter(62, "Title", "Question");
        builder.AddComponentParameter(63, "Align", BitDataGridAlign.Left);
        builder.AddComponentParameter(64, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
        {
            cell.OpenElement(65, "div");
            cell.AddAttribute(66, CssScope);
            // Question text is inserted as raw markup, so any HTML it holds is rendered rather
            // than shown as text.
            cell.AddContent(67, (MarkupString)question.Question);
            cell.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(69);
        builder.AddComponentParameter(70, "Title", "Marks");
        builder.AddComponentParameter(71, "Align", BitDataGridAlign.Left);
        builder.AddComponentParameter(72, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
        {
            cell.OpenElement(73, "div");
            cell.AddAttribute(74, CssScope);
            cell.AddContent(75, question.QuestionMarks);
            cell.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(77);
        builder.AddComponentParameter(78, "Title", "Marks Obtained");
        builder.AddComponentParameter(79, "Align", BitDataGridAlign.Left);
        builder.AddComponentParameter(80, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
        {
            cell.OpenElement(81, "div");
            cell.AddAttribute(82, CssScope);
            cell.AddContent(83, question.MarksObtained);
            cell.CloseElement();
        }));
        builder.CloseComponent();

        // These three columns read CorrectOptions, OptionsSelected and Icons, which are only
        // filled for non-Theory exams.
        if (currentExam?.ExamType != ExamTypes.Theory)
        {
            builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(84);
            builder.AddComponentParameter(85, "Title", "Correct Options");
            builder.AddComponentParameter(86, "Align", BitDataGridAlign.Left);
            builder.AddComponentParameter(87, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
            {
                cell.OpenComponent<BitStack>(88);
                cell.AddComponentParameter(89, "Gap", "10px;");
                cell.AddAttribute(90, "ChildContent", (RenderFragment)(stack =>
                {
                    foreach (var correctOption in question.CorrectOptions)
                    {
                        stack.OpenElement(91, "div");
                        stack.AddAttribute(92, CssScope);
                        // Raw markup so the <b> option numbers built in OnInitAsync render in
                        // bold.
                        stack.AddContent(93, (MarkupString)correctOption);
                        stack.CloseElement();
                    }
                }));
                cell.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(95);
            builder.AddComponentParameter(96, "Title", "Selected Options");
            builder.AddComponentParameter(97, "Align", BitDataGridAlign.Left);
            builder.AddComponentParameter(98, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
            {
                cell.OpenComponent<BitStack>(99);
                cell.AddComponentParameter(100, "Gap", "10px;");
                cell.AddAttribute(101, "ChildContent", (RenderFragment)(stack =>
                {
                    foreach (var selectedOption in question.OptionsSelected)
                    {
                        stack.OpenElement(102, "div");
                        stack.AddAttribute(103, CssScope);
                        stack.AddContent(104, (MarkupString)selectedOption);
                        stack.CloseElement();
                    }
                }));
                cell.CloseComponent();
            }));
            builder.CloseComponent();

            // Untitled column with one transparent, icon-only button per selected option, coloured
            // by the tuple's second item.
            builder.OpenComponent<BitDataGridTemplateColumn<QuestionAnalysis>>(106);
            builder.AddComponentParameter(107, "Align", BitDataGridAlign.Center);
            builder.AddComponentParameter(108, "ChildContent", (RenderFragment<QuestionAnalysis>)(question => cell =>
            {
                foreach (var icon in question.Icons)
                {
                    cell.OpenElement(109, "div");
                    cell.AddAttribute(110, CssScope);
                    cell.OpenComponent<BitButton>(111);
                    cell.AddComponentParameter(112, "IconOnly", true);
                    cell.AddComponentParameter(113, "IconName", icon.Item1);
                    cell.AddComponentParameter(114, "Style", "color:" + icon.Item2 + ";background-color:transparent");
                    cell.CloseComponent();
                    cell.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        // Sortable Remark column showing the teacher's note for each answer.
        if (currentExam?.ExamType == ExamTypes.Theory)
        {
            builder.OpenComponent<BitDataGridPropertyColumn<QuestionAnalysis, string>>(115);
            builder.AddComponentParameter(116, "Sortable", (bool?)true);
            builder.AddComponentParameter(117, "Property", (Expression<Func<QuestionAnalysis, string>>)(c => c.Comment));
            builder.AddComponentParameter(118, "Title", "Remark");
            builder.AddComponentParameter(119, "Align", BitDataGridAlign.Left);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// One grid row. Icons runs parallel to OptionsSelected; for Theory exams the option lists and
    /// Icons stay null and only Comment is filled.
    /// </summary>
    private class QuestionAnalysis
    {
        public string Index { get; set; }
        public string Question { get; set; }
        public List<string> OptionsSelected { get; set; }
        public List<string> CorrectOptions { get; set; }
        public List<Tuple<string, string>> Icons { get; set; }
        public float? QuestionMarks { get; set; }
        public double? MarksObtained { get; set; }
        public string? Comment { get; set; }
    }
}
