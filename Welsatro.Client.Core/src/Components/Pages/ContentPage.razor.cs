/*
 * Opens an offline database context and runs the shared page setup, which publishes the title,
 * while the loading flag is raised.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.EntityFrameworkCore;
using Welsatro.Client.Core.Data;

namespace Welsatro.Client.Core.Components.Pages;
public partial class ContentPage : AppPageBase
{

    [AutoInject] IDbContextFactory<OfflineDbContext> dbContextFactory = default!;

    protected override string Title => Localizer["About"];
    protected override string Subtitle => string.Empty;
    [Parameter] public Guid PlaylistId { get; set; }
    [Parameter] public Guid? ContentId { get; set; }
    bool isLoading;
    bool HideNavPanel;

    protected override async Task OnInitAsync()
    {
        // The context is disposed when the method ends, after the base setup has finished.
        await using var dbContext = await dbContextFactory.CreateDbContextAsync(CurrentCancellationToken);
        try
        {
            isLoading = true;
            await base.OnInitAsync();
        }
        finally { isLoading = false; }

    }
}
