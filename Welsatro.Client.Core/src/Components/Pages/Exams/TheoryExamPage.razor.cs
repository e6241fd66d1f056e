/*
 * Shows one exam's questions one at a time, with Previous and Next paging and an on-demand
 * explanation. On start it loads the exam from the exam service and sends the user to a not-found
 * page if there is none. Anonymous visitors to a private exam are sent to sign-in instead.
 * Otherwise the questions and their shared passages are read from the offline database and sorted.
 * After that, the shared `index` field picks which question is drawn, and `Next`, `Prev` and
 * `GetExplanation` change it and the button flags that the render tree reads.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.EntityFrameworkCore;
using Bit.BlazorUI;

namespace Welsatro.Client.Core.Components.Pages.Exams;

[Route("/theory-exam")]
[Route("{culture?}/theory-exam")]
[Route("/theory-exam/{ExamId:guid?}")]
[Route("{culture?}/theory-exam/{ExamId:guid?}")]

public partial class TheoryExamPage : AppPageBase
{
    /// <summary>
    /// Added as a bare attribute to the page's own elements so that scoped CSS rules match them.
    /// </summary>
    private const string CssScope = "b-oseoxy12l2";

    [AutoInject] private IExamService examService = default!;
    [AutoInject] private IDbContextFactory<OfflineDbContext> dbContextFactory = default!;
    /// <summary>
    /// Replaced during init by the exam the service returns, and read by the header on every
    /// render.
    /// </summary>
    private ExamDto currentExam = new();
    [Parameter] public Guid ExamId { get; set; }

    private List<QuestionDto>? questions;
    private List<QuestionCommonDataDto>? commonData;
    /// <summary>
    /// Zero-based position in the sorted `questions` list; the render tree draws only this
    /// question.
    /// </summary>
    private int index;

    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        currentExam = await examService.GetExamAsync(ExamId);

        if (currentExam is null)
        {
            NavigationManager.NavigateTo("/not-found");
            return;
        }

        var authState = await AuthenticationStateTask;
        var currentUserId = authState.User?.GetUserId();

        // Only a user id of 0 on a private exam triggers the redirect. The current relative path
        // is passed as `returnUrl` so sign-in can come back here.
        if (currentUserId is 0 && currentExam?.Visibility is Visibility.Private)
        {
            NavigationManager.NavigateTo($"/sign-in?returnUrl={NavigationManager.ToBaseRelativePath(NavigationManager.Uri)}");
            return;
        }

        // `await using` disposes the context when this method ends, after both queries have
        // finished.
        await using var offlineDb = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);

        questions = await offlineDb.Questions
                .Where(e => e.ExamId == ExamId)
                .ToListAsync();

        // The key is `QuestionNumber` when it has non-blank text, otherwise the `SortOrder` value
        // as a string. Sorting runs in memory because the custom comparer cannot be turned into a
        // database query.
        questions = questions.OrderBy(q =>
            !string.IsNullOrWhiteSpace(q.QuestionNumber)
                ? q.QuestionNumber
                : q.SortOrder?.ToString(), Comparer<string?>.Create(CompareQuestionKeys))
            .ToList();

        // The Next button starts disabled when there are zero or one questions, since there is
        // nothing to move forward to.
        hideNxtBtn = questions.Count <= 1;

        // Shared passages for this exam, kept so each render can look up the one a question points
        // to.
        commonData = await offlineDb.QuestionCommonData.Where(e => e.ExamId == ExamId).ToListAsync();
    }

    /// <summary>
    /// Compares two keys so numbers sort by value and come before text. For example, the keys "10",
    /// "2" and "A" sort as "2", "10", "A": "2" and "10" both parse, so 2 &lt; 10, and "A" follows
    /// both because it does not parse. Two non-numeric keys fall back to the default string order,
    /// where null sorts first.
    /// </summary>
    private static int CompareQuestionKeys(string? a, string? b)
    {
        var aIsNumber = long.TryParse(a, out var aNumber);
        var bIsNumber = long.TryParse(b, out var bNumber);

        if (aIsNumber && bIsNumber) return aNumber.CompareTo(bNumber);
        if (aIsNumber) return -1;
        if (bIsNumber) return 1;

        return Comparer<string?>.Default.Compare(a, b);
    }
    /// <summary>
    /// Moves one question forward and re-enables both buttons and the Explanation button. It also
    /// clears the explanation shown for the previous question.
    /// </summary>
    private async Task Next()
    {
        index = index += 1;
        hideNxtBtn = false;
        hidePrevBtn = false;
        disableExBtn = false;
        explanation = "";

        // With 3 questions, moving from index 1 to 2 matches Count - 1 = 2, so Next is disabled on
        // the last question.
        if (index == questions?.Count - 1)
        {
            hideNxtBtn = true;
        }

        StateHasChanged();
    }

    /// <summary>
    /// Starts true because `index` starts at 0, the first question.
    /// </summary>
    private bool hidePrevBtn = true;
    private bool hideNxtBtn;
    private async Task Prev()
    {
        // Mirrors `Next`: steps back, clears the explanation and re-enables Next. Previous is
        // disabled again once index reaches 0.
        index = index -= 1;
        hidePrevBtn = false;
        hideNxtBtn = false;
        disableExBtn = false;
        explanation = "";

        if (index == 0)
        {
            hidePrevBtn = true;
        }

        StateHasChanged();
    }

    private bool disableExBtn;
    private string? explanation;
    public async Task GetExplanation()
    {
        // Copies the current question's explanation into the field the render reads. The button
        // stays disabled until `Next` or `Prev` resets it. No `StateHasChanged` call is needed,
        // because an `EventCallback` created with `this` re-renders the component after the
        // handler.
        explanation = questions?[index]?.Explaination;
        disableExBtn = true;
    }

    /// <summary>
    /// The sequence numbers are fixed constants, and each branch uses its own range. This lets
    /// Blazor's diff tell the two layouts apart when the current question switches between having a
    /// shared passage and not.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "header");
        builder.AddAttribute(2, CssScope);
        // The exam display name is inserted as raw HTML, not as escaped text.
        builder.AddContent(3, (MarkupString)currentExam?.DisplayName);
        builder.CloseElement();
        builder.AddMarkupContent(4, "\r\n");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "content-container");
        builder.AddAttribute(7, CssScope);

        // With no questions, the content container is left empty and only the header and footer
        // appear.
        if (questions?.Count > 0)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "bit-splitter-container");
            builder.AddAttribute(10, CssScope);

            // A question linked to shared data gets a horizontal splitter with the passage on the
            // left. On the right, a vertical splitter stacks the question text above the
            // explanation.
            if (questions?[index].QuestionCommonDataId is not null)
            {
                builder.OpenComponent<BitSplitter>(11);
                builder.AddComponentParameter(12, "FirstPanelMinSize", (int?)300);
                builder.AddComponentParameter(13, "FirstPanelSize", (int?)400);
                builder.AddComponentParameter(14, "SecondPanelMinSize", (int?)300);
                builder.AddComponentParameter(15, "Class", "horizontal-splitter");
                builder.AddAttribute(16, "FirstPanel", (RenderFragment)(commonPanel =>
                {
                    commonPanel.OpenElement(17, "p");
                    commonPanel.AddAttribute(18, CssScope);
                    // Finds the passage whose Id matches the current question's link.
                    // `SingleOrDefault` throws if two passages share that Id, and shows nothing if
                    // none match.
                    commonPanel.AddContent(19, (MarkupString)commonData?.SingleOrDefault(cd => cd.Id == questions?[index].QuestionCommonDataId)?.CommonData);
                    commonPanel.CloseElement();
                }));
                builder.AddAttribute(20, "SecondPanel", (RenderFragment)(questionPanel =>
                {
                    questionPanel.OpenComponent<BitSplitter>(21);
                    questionPanel.AddComponentParameter(22, "Vertical", true);
                    questionPanel.AddComponentParameter(23, "FirstPanelMinSize", (int?)150);
                    questionPanel.AddComponentParameter(24, "FirstPanelSize", (int?)300);
                    questionPanel.AddComponentParameter(25, "Class", "vertical-splitter");
                    questionPanel.AddAttribute(26, "FirstPanel", (RenderFragment)(textPanel =>
                    {
                        // The shown number is 1-based, so index 0 is displayed as "1. " followed
                        // by the question's HTML.
                        textPanel.AddContent(27, (MarkupString)((index + 1).ToString() + ". " + questions?[index]?.QuestionText));
                    }));
                    questionPanel.AddAttribute(28, "SecondPanel", (RenderFragment)(explanationPanel =>
                    {
                        explanationPanel.OpenComponent<BitButton>(29);
                        explanationPanel.AddComponentParameter(30, "Style", "margin:1rem");
                        explanationPanel.AddComponentParameter(31, "OnClick", EventCallback.Factory.Create<bool>(this, GetExplanation));
                        explanationPanel.AddComponentParameter(32, "IsEnabled", !disableExBtn);
                        explanationPanel.AddAttribute(33, "ChildContent", (RenderFragment)(content => content.AddContent(34, "Explanation")));
                        explanationPanel.CloseComponent();
                        explanationPanel.AddMarkupContent(35, "\r\n                                ");
                        explanationPanel.OpenElement(36, "p");
                        explanationPanel.AddAttribute(37, CssScope);
                        explanationPanel.AddContent(38, (MarkupString)explanation);
                        explanationPanel.CloseElement();
                    }));
                    questionPanel.CloseComponent();
                }));
                builder.CloseComponent();
            }
            else
            {
                // Questions without shared data use one horizontal splitter: the question text on
                // the left, the explanation on the right.
                builder.OpenComponent<BitSplitter>(39);
                builder.AddComponentParameter(40, "FirstPanelMinSize", (int?)300);
                builder.AddComponentParameter(41, "FirstPanelSize", (int?)400);
                builder.AddComponentParameter(42, "SecondPanelMinSize", (int?)300);
                builder.AddComponentParameter(43, "Class", "horizontal-splitter");
                builder.AddAttribute(44, "FirstPanel", (RenderFragment)(textPanel =>
                {
                    textPanel.AddContent(45, (MarkupString)((index + 1).ToString() + ". " + questions?[index]?.QuestionText));
                }));
                builder.AddAttribute(46, "SecondPanel", (RenderFragment)(explanationPanel =>
                {
                    explanationPanel.OpenComponent<BitButton>(47);
                    explanationPanel.AddComponentParameter(48, "Style", "margin:1rem");
                    explanationPanel.AddComponentParameter(49, "OnClick", EventCallback.Factory.Create<bool>(this, GetExplanation));
                    explanationPanel.AddComponentParameter(50, "IsEnabled", !disableExBtn);
                    explanationPanel.AddAttribute(51, "ChildContent", (RenderFragment)(content => content.AddContent(52, "Explanation")));
                    explanationPanel.CloseComponent();
                    explanationPanel.AddMarkupContent(53, "\r\n                        ");
                    explanationPanel.OpenElement(54, "p");
                    explanationPanel.AddAttribute(55, CssScope);
                    explanationPanel.AddContent(56, (MarkupString)explanation);
                    explanationPanel.CloseElement();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.AddMarkupContent(57, "\r\n");

        builder.OpenElement(58, "footer");
        builder.AddAttribute(59, "class", "footer");
        builder.AddAttribute(60, CssScope);

        // The "hide" flags disable the footer buttons without removing them, so the layout stays
        // the same on the first and last question.
        builder.OpenComponent<BitButton>(61);
        builder.AddComponentParameter(62, "OnClick", EventCallback.Factory.Create<bool>(this, Prev));
        builder.AddComponentParameter(63, "IsEnabled", !hidePrevBtn);
        builder.AddAttribute(64, "ChildContent", (RenderFragment)(content => content.AddContent(65, "Previous")));
        builder.CloseComponent();
        builder.AddMarkupContent(66, "\r\n    ");

        builder.OpenComponent<BitButton>(67);
        builder.AddComponentParameter(68, "OnClick", EventCallback.Factory.Create<bool>(this, Next));
        builder.AddComponentParameter(69, "IsEnabled", !hideNxtBtn);
        builder.AddAttribute(70, "ChildContent", (RenderFragment)(content => content.AddContent(71, "Next")));
        builder.CloseComponent();

        builder.CloseElement();
    }
}
