using System.Security.Claims;
using Bit.BlazorUI;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Welsatro.Client.Core.Components.Pages;
using Welsatro.Client.Core.Components.Pages.Authorized.Courses;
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
}
