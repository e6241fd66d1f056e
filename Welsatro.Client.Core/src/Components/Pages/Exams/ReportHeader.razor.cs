/*
 * Turns the exam detail dictionary into score counts and two groups of entries for the markup.
 * After the first render, it builds a pie chart from the same counts.
 */
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components;

namespace Welsatro.Client.Core.Components.Pages.Exams;

public partial class ReportHeader : AppComponentBase
{
    [Parameter] public Dictionary<string, string> MCQExamDetails { get; set; }
    IEnumerable<KeyValuePair<string, string>> leftSideItems;
    IEnumerable<KeyValuePair<string, string>> rightSideItems;
    RenderFragment chart = default!;
    BitChartPieConfig _config = default!;
    int totalQuestions;
    int attempted;
    int correct;
    int unattempted;
    int wrong;

    protected override Task OnInitAsync()
    {
        // A missing key throws KeyNotFoundException, and non-numeric text throws FormatException.
        totalQuestions = Convert.ToInt32(MCQExamDetails["Total Questions"]);
        attempted = Convert.ToInt32(MCQExamDetails["Attempted Questions"]);
        correct = Convert.ToInt32(MCQExamDetails["Correct Answers"]);
        // For example, 20 total, 15 attempted and 12 correct give 5 unattempted and 3 wrong.
        unattempted = totalQuestions - attempted;
        wrong = attempted - correct;
        // Entries are picked by position: the first is the title shown by the markup, the next
        // three form the left column, and the three after those form the right table.
        leftSideItems = MCQExamDetails.Skip(1).Take(3);
        rightSideItems = MCQExamDetails.Skip(4).Take(3);
        return base.OnInitAsync();   
    }

    protected override async Task OnAfterFirstRenderAsync()
    {
        _config = new BitChartPieConfig
        {
            Options = new()
            {
                Responsive = true,
                Title = new()
                {
                    Display = true,
                    Text = "Exam Report"
                }
            }
        };
        // These values line up by index with the labels and colors.
        BitChartPieDataset<int> dataset = new([unattempted, correct, wrong])
        {
            BackgroundColor = new[] { "Blue", "Green", "Red" },
        };
        _config.Data.Labels.AddRange(["Unattempted", "Correct", "Wrong"]);
        _config.Data.Datasets.Add(dataset);
        chart = builder =>
        {
            builder.OpenComponent<BitChart>(0);
            builder.AddAttribute(1, "Config", _config);
            builder.CloseComponent();
        };
        // The chart fragment is only set after the first render, so a re-render is requested for
        // it to appear.
        StateHasChanged();
        await base.OnAfterFirstRenderAsync();
    }

}
