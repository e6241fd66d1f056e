using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.Exams;
using Welsatro.Shared.Enums;
using AttemptDto = Welsatro.Shared.Dtos.Exams.AttemptDto;
using ExamDto = Welsatro.Shared.Dtos.Exams.ExamDto;
using PlayExamDto = Welsatro.Shared.Dtos.Playlists.PlayExamDto;
using UserDetailsView = Welsatro.Shared.Dtos.Users.UserDetailsView;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

[Route("/playlist/{PlaylistId:guid}")]
[Route("/playlist/{PlaylistId:guid}/{ContentId:guid}")]
public partial class PlaylistPage : AppPageBase
{
    public async Task OnItemClicked(PlayExamDto examDto)
    {
        carrierService.IsReport = true;
        var ctx = await dbContextFactory.CreateDbContextAsync();
        var exam = await ctx.Exams.FirstOrDefaultAsync(e => e.Id == examDto.ExamId);
        if (exam?.ResultType is not ExamResultTypes.Punctuatiable)
        {
            ctx = await dbContextFactory.CreateDbContextAsync();
            var attempt = await ctx.Attempts.Where(e=>e.ExamId == examDto.ExamId && e.ExamAttemptStatus == ExamAttemptStatus.Closed).OrderBy(e => e.AttemptStartDate).LastOrDefaultAsync();
            navigationManager.NavigateTo($"/exam-result/{attempt?.AttemptId}");
        }
    }
}
