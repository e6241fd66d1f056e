using System.Security.Claims;
using Bit.BlazorUI;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Components.Pages.Authorized.Courses;
using Welsatro.Client.Core.Components.Pages.Authorized.Dashboard;
using Welsatro.Shared.Dtos;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Tests.Playlists;

/// <summary>The public catalogue and My courses: the lists of courses that lead to the playlist page.</summary>
public class CourseListTests : PlaylistTestBase
{
    private static Task LoadMore(IRenderedComponent<IComponent> page)
        => page.InvokeAsync(() => page.FindComponent<BitInfiniteScrolling<PlaylistDto>>().Instance.LoadMore());

    [Fact]
    public async Task A_guest_sees_the_public_courses_and_opens_one()
    {
        PlaylistApi.ReturnsAsync("GetPublicPlaylistsWithTenantId", _ => new PagedResult<PlaylistDto>(
            [new PlaylistDto { PlaylistId = PlaylistId, Name = "Welcome tour", EVisibility = EVisibility.Public }], 1));
        var page = Render<HomePage>(p => p.AddCascadingValue(Task.FromResult(new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity())))));

        await LoadMore(page);
        Assert.Equal("Welcome tour", page.Find(".course-card-title").TextContent);
        page.Find(".course-card").Click();

        page.WaitForAssertion(() => Assert.EndsWith($"/playlist/{PlaylistId}", Services.GetRequiredService<NavigationManager>().Uri));
    }

    [Fact]
    public async Task My_courses_lists_only_what_the_filter_keeps_and_its_publishers_come_from_the_courses()
    {
        using (var db = Db())
        {
            db.Playlists.Add(new PlaylistDto { PlaylistId = Guid.NewGuid(), Name = "Algebra", TenantName = "North", LocalUserId = UserId, EVisibility = EVisibility.Private, ExpiryDate = DateTime.UtcNow.AddDays(-1) });
            db.Playlists.Add(new PlaylistDto { PlaylistId = PlaylistId, Name = "Physics", TenantName = "South", LocalUserId = UserId, EVisibility = EVisibility.Private, ExpiryDate = DateTime.UtcNow.AddDays(30) });
            db.SaveChanges();
        }
        var page = Render<MyCoursesPage>(p => p.AddCascadingValue(Task.FromResult(new AuthenticationState(User))));

        await LoadMore(page);
        Assert.Equal(["Algebra", "Physics"], page.FindAll(".course-card-title").Select(t => t.TextContent));
        page.FindAll("button").Single(b => b.TextContent.Contains("Filter")).Click();
        page.WaitForAssertion(() => Assert.Equal(["North", "South"], page.FindAll(".filters-group:first-child .filters-group-item").Select(i => i.TextContent.Trim())));
        page.FindAll(".filters-group-item").Single(i => i.TextContent.Trim() == "Expired").Click();

        page.WaitForAssertion(() => Assert.Equal(["Algebra"], page.FindAll(".course-card-title").Select(t => t.TextContent)));
    }

    [Fact]
    public async Task Refreshing_the_catalogue_keeps_the_courses_of_my_courses()
    {
        PlaylistApi.ReturnsAsync("GetPublicPlaylistsWithTenantId", _ => new PagedResult<PlaylistDto>(
            [new PlaylistDto { PlaylistId = Guid.NewGuid(), Name = "Welcome tour", EVisibility = EVisibility.Public }], 1));
        using (var db = Db())
        {
            db.Playlists.Add(new PlaylistDto { PlaylistId = PlaylistId, Name = "Physics", LocalUserId = UserId, EVisibility = EVisibility.Private });
            db.SaveChanges();
        }
        var page = Render<HomePage>(p => p.AddCascadingValue(Task.FromResult(new AuthenticationState(User))));
        await LoadMore(page);

        await page.InvokeAsync(() => page.FindAll("button").Single(b => b.TextContent.Contains("Refresh")).Click());

        page.WaitForAssertion(() => Assert.Equal("Welcome tour", page.Find(".course-card-title").TextContent));
        Assert.Equal("Physics", Db().Playlists.Single(p => p.LocalUserId == UserId).Name);
    }

    [Fact]
    public void The_dashboard_counts_every_course_the_server_lists_on_the_first_visit()
    {
        ServeJson("/api/PlaylistUser/GetPlaylistUserByTenantId", new PagedResult<PlaylistDto>(
            Enumerable.Range(1, 4).Select(i => new PlaylistDto { PlaylistId = Guid.NewGuid(), Name = $"Course {i}" }).ToArray(), 4));

        var page = Render<DashboardPage>(p => p.AddCascadingValue(Task.FromResult(new AuthenticationState(User))));

        page.WaitForAssertion(() => Assert.Equal("4", page.Find("span.rounded-full").TextContent));
    }
}
