/*
 * Looks up the offline database for an exam linked to the playlist and content ids, then
 * redirects. Depending on the exam's visibility and whether the user is signed in, it goes to the
 * exam, to sign-in or to the playlist view. The page never renders content of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Welsatro.Shared.Dtos.ContentSpace;
using System.Security.Claims;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Options;
using Welsatro.Shared.Enums;
using Welsatro.Client.Core.Data;

namespace Welsatro.Client.Core.Components.Pages;
public partial class ContentInitPage : AppPageBase
{
    PlaylistDto playlistDto = new();

    [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    protected override string Title => Localizer["About"];
    protected override string Subtitle => string.Empty;

    [Parameter] public Guid PlaylistId { get; set; }
    [Parameter] public Guid? ContentId { get; set; }
    bool isLoading;
    bool HideNavPanel;
    int userId;

    protected override async Task OnInitAsync()
    {
        try
        {
            isLoading = true;

            var authState = await AuthenticationStateTask;
            var user = authState.User;

            await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);


            // The first matching row wins. No match means the item has no exam to open.
            var playExam = await dbContext.PlayExams.FirstOrDefaultAsync(p => p.PlaylistId == PlaylistId && p.ExamId == ContentId);

            if (playExam != null)
            {
                switch (playExam.EVisibility)
                {
                    case Welsatro.Shared.Enums.EVisibility.AnonymousUsers:
                        NavigationManager.NavigateTo($"init-exam/{playExam.ExamId}");
                        break;

                    // Member-only exams open only for signed-in users, and guests are sent to the
                    // sign-in page.
                    case Welsatro.Shared.Enums.EVisibility.MemberUsers:
                        if (!user.IsAuthenticated()) { NavigationManager.NavigateTo("/sign-in"); break; }

                        NavigationManager.NavigateTo($"init-exam/{playExam.ExamId}");
                        break;

                    // Any other visibility value also requires sign-in, and guests are sent to the
                    // sign-in page.
                    default:
                        if (user.IsAuthenticated())
                            NavigationManager.NavigateTo($"init-exam/{playExam.ExamId}");
                        else
                            NavigationManager.NavigateTo("/sign-in");
                        break;
                }
            }
            else
            {
                // Without a linked exam, the item is shown inside its playlist.
                NavigationManager.NavigateTo($"playlist/{PlaylistId}/{ContentId}");
            }
        }
        finally
        {
            // This runs even if the query or a navigation throws, so the loading flag is always
            // cleared.
            isLoading = false;
        }

        await base.OnInitAsync();

    }
}
