using Bunit;
using Welsatro.Client.Core.Components.Pages.Authorized.TeacherLiveSession;
using Welsatro.Client.Core.Tests.Exams;

namespace Welsatro.Client.Core.Tests.LiveSessions;

public class TeacherLiveSessionsTests : ExamTestBase, IAsyncLifetime
{
    Task IAsyncLifetime.InitializeAsync() => Task.CompletedTask;
    Task IAsyncLifetime.DisposeAsync() => ((IAsyncDisposable)this).DisposeAsync().AsTask();   // the typed clients' services dispose only asynchronously

    [Fact]
    public void The_teacher_live_sessions_page_renders_with_its_refresh_button()
    {
        var page = Render<TLiveSessionsPage>(p => p.AddCascadingValue(AuthState));

        page.WaitForAssertion(() => Assert.NotNull(page.Find("button.bit-btn")));
    }
}
