/*
 * Opens the result page for the clicked exam's latest closed attempt, unless that exam is graded
 * manually.
 */
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Enums;
using AttemptDto = Welsatro.Shared.Dtos.Exams.AttemptDto;
using ExamDto = Welsatro.Shared.Dtos.Exams.ExamDto;
using PlayExamDto = Welsatro.Shared.Dtos.Playlists.PlayExamDto;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage : AppPageBase
{
    public async Task OnItemClicked(PlayExamDto examDto)
    {
        // The report flag is set before any lookup, so it stays set even when no navigation
        // follows.
        carrierService.IsReport = true;
        await using var ctx = await dbContextFactory.CreateDbContextAsync();
        var exam = await ctx.Exams.FirstOrDefaultAsync(e => e.Id == examDto.ExamId);
        // A missing exam gives null, which also passes this check, so only a found MANUAL exam
        // stops here.
        if (exam?.ResultType is not ExamResultTypes.MANUAL)
        {
            await using var attemptCtx = await dbContextFactory.CreateDbContextAsync();
            // Sorting by ascending start date and taking the last row picks the latest closed
            // attempt; with none, the click does nothing.
            var attempt = await attemptCtx.Attempts.Where(e=>e.ExamId == examDto.ExamId && e.ExamAttemptStatus == ExamAttemptStatus.Closed).OrderBy(e => e.AttemptStartDate).LastOrDefaultAsync();
            if (attempt is not null)
                navigationManager.NavigateTo($"/exam-result/{attempt.AttemptId}");
        }
    }
}
