/*
 * Loads one exam attempt from the local offline database and builds, in display order, a map from
 * each question to its options and the attempt's record for that question. Initialization reads
 * the attempt records, sorts the exam's questions, attaches shared text to grouped questions, and
 * then queries options for each question. The back action picks browser history, a playlist page
 * or a published message, based on the platform name and the carrier service's report flag.
 */
using System.Linq;
using System.Web;
using Microsoft.JSInterop;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Welsatro.Client.Core.Services;
using Welsatro.Client.Core.Services.Contracts;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Dtos.Playlists;
using Bit.BlazorUI;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.ExamSpace;

namespace Welsatro.Client.Core.Components.Pages.Exams;
[Route("/detailedreport/{AttemptId:guid}")]
public partial class DetailedExamReport : AppComponentBase
{
    [Parameter]
    public Guid AttemptId { get; set; }
    private bool _isLoading = false;

    [AutoInject]
    private IBitDeviceCoordinator deviceCoordinator = default!;
    [AutoInject]
    private CarrierService carrierService = default!;

    [AutoInject]
    public IDbContextFactory<OfflineDbContext> dbContextFactory { get; set; } = default!;

    public Dictionary<QuestionDto, KeyValuePair<List<QuestionOptionDto>, AttemptDataDto>> QuestionsList { get; set; } = default!;
    /// <summary>
    /// Counter for questions with no QuestionNumber. For example, numbers "", "5", "" give Index
    /// values "1", "5", "2".
    /// </summary>
    public int index = 1;

    protected override async Task OnInitAsync()
    {
        await using var dbContext = await dbContextFactory.CreateDbContextAsync();
        var attemptDataDtoList = await dbContext.AttemptsData.Where(e => e.AttemptId == AttemptId).ToListAsync();
        // With no attempt records, the map is set to empty rather than left unset, so the page
        // still has a map to render.
        if (attemptDataDtoList.Count == 0)
        {
            QuestionsList = new Dictionary<QuestionDto, KeyValuePair<List<QuestionOptionDto>, AttemptDataDto>>();
            await base.OnInitAsync();
            return;
        }
        var attempt = await dbContext.Exams.FirstOrDefaultAsync(e=>e.Id==attemptDataDtoList[0].ExamId);

        var questions = await dbContext.Questions.Where(q => q.ExamId == attemptDataDtoList[0].ExamId).ToListAsync();
        // Within a section, questions sort by QuestionNumber, or by SortOrder text when the number
        // is blank, parsed as a double. So "2" comes before "10". Text that doesn't parse, such as
        // "A", gets double.MaxValue and goes last. Ties are broken by plain string order.
        questions = questions.OrderBy(o => o.ExamSectionId).ThenBy(q => double.TryParse((!string.IsNullOrWhiteSpace(q.QuestionNumber)) ? q.QuestionNumber : q.SortOrder ?.ToString(), out var n) ? n : double.MaxValue).ThenBy(q => (!string.IsNullOrWhiteSpace(q.QuestionNumber)) ? q.QuestionNumber : q.SortOrder ?.ToString()).ToList();
        questions.ForEach(q => q.Index = (string.IsNullOrWhiteSpace(q.QuestionNumber)) ? index++.ToString() : q.QuestionNumber);

        // GroupBy keeps the sorted order, so First and Last in each group are its lowest and
        // highest sorted questions.
        var groups = questions.Where(q => q.QuestionCommonDataId!=null).GroupBy(q => q.QuestionCommonDataId);
        foreach (var grp in groups)
        {
            var commonData = await dbContext.QuestionCommonData.Where(e => e.ExamId == grp.First().ExamId && e.Id == grp.First().QuestionCommonDataId).FirstOrDefaultAsync();
            grp.First().CommonData = commonData?.CommonData;
            // Only the first question of a group carries the shared text, and its label becomes a
            // range. For questions 3 to 5 that gives " From 3 to 5".
            grp.First().Index = $" From {grp.First().Index} to {grp.Last().Index}";
        }

        QuestionsList = new Dictionary<QuestionDto, KeyValuePair<List<QuestionOptionDto>, AttemptDataDto>>();

        foreach (var question in questions)
        {
            var options = await dbContext.QuestionOptions.Where(qo => qo.QuestionId == question.QuestionId && qo.ExamId == question.ExamId).OrderBy(qo=>qo.SortOrder).ThenBy(qo=>qo.Id).ToListAsync();
            // Records are matched on question.Id, not QuestionId. A question with no record gets a
            // null value in the pair.
            var attemptData = attemptDataDtoList?.FirstOrDefault(aq => aq.QuestionId == question.Id);
            QuestionsList.Add(question, new(options, attemptData));
        }
        await base.OnInitAsync();
    }

    private async Task NavigateBack()
    {
        var platform = await deviceCoordinator.GetPlatformNameAsync();
        // Browser history is used whenever the report flag is set, and the flag is cleared after
        // going back.
        if (platform == "browser" || carrierService.IsReport)
        {
            await JSRuntime.InvokeVoidAsync("history.back");
            carrierService.IsReport = false;
        }
        else if (platform == "android" || platform == "ios" || platform == "maccatalyst" || platform == "maui-android" || platform == "maui-ios" || platform == "maui-maccatalyst")
        {
            // Native and MAUI platforms go to the playlist page for this exam when one can be
            // found.
            await NavigateToContentSection();
        }
        else
        {
            PubSubService.Publish("BACK_TO_EXAM_REPORT", AttemptId);
        }
    }

    private async Task NavigateToContentSection()
    {
        try
        {
            await using var dbContext = await dbContextFactory.CreateDbContextAsync();
            var attempt = await dbContext.Attempts.FirstOrDefaultAsync(a => a.AttemptId == AttemptId);;
            Guid? playlistId = null;

            Guid? examId = null;
            if (attempt != null)
            {
                var userAttempt = await dbContext.UserExamAttempts.FirstOrDefaultAsync(u => u.AttemptGuid == AttemptId);
                if (userAttempt != null)
                {
                    playlistId = userAttempt.PlayListId;
                    var playExam = await dbContext.PlayExams.FirstOrDefaultAsync(e => e.ExamId == attempt.ExamId && e.PlaylistId == playlistId);
                    if (playExam != null)
                    {
                        examId = playExam.ExamId;
                    }
                }
            }
            // The playlist URL is built only when the user attempt names a playlist and that
            // playlist contains the attempt's exam. Otherwise the report-back message is
            // published.
            if (playlistId != null && examId != null)
            {
                var currentUrl = $"/playlist/{playlistId}/{examId}";
                PubSubService.Publish("NAVIGATE_TO", currentUrl);
            }
            else
            {
                PubSubService.Publish("BACK_TO_EXAM_REPORT", AttemptId);
            }
        }
        catch (Exception ex)
        {
            // Any failure in the lookups falls back to the same report-back message.
            PubSubService.Publish("BACK_TO_EXAM_REPORT", AttemptId);
        }
    }
}
