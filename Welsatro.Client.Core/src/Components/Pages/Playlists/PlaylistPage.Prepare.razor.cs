/*
 * Holds the playlist page's view state (category and sort choices, comments, like and dislike
 * flags, loading flag and media-type filter) and stamps play DTOs with a local owner before they
 * are used. Each Prepare method sets LocalUserId to 0 when IsPublic is true and to userId
 * otherwise; the collection variant also records PlaylistId.
 */
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.Json;
using Bit.BlazorUI;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Welsatro.Client.Core.Services;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;
using Syncfusion.Blazor.SplitButtons;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage
{
    /// <summary>
    /// Static, so one breadcrumb list is shared by every PlaylistPage instance rather than kept per
    /// page.
    /// </summary>
    private static List<BitBreadcrumbItem> _breadcrumbItems = new();

    private string selectedCategory = "All";

    private string selectedSortBy = "Most Consumed";

    /// <summary>
    /// The default of selectedSortBy is the first of these four labels.
    /// </summary>
    private readonly List<string> sortByItems = new()
        { "Most Consumed", "Least Consumed", "Title: A-Z", "Title: Z-A" };

    private List<CommentListEntity>? comments { get; set; } = new();
    public string AuthorName { get; set; } = "";
    private readonly string Avatar = "_content/Welsatro.Client.Core/images/logo.svg";
    public bool IsLikedEnabled { get; set; } = true;
    public bool IsDislikedEnabled { get; set; } = true;
    private bool isLoading = true;
    private List<EMediaType> selectedContentTypes = new();
    private PlaylistDto playlistDto = new();
    private int? collectionId = 0;
    /// <summary>
    /// Static like DownloadManager, so this flag is shared by all instances of the page.
    /// </summary>
    private static bool isDownloadStarted = false;
    public static DownloadManager DownloadManager { get; set; } = new();

    #region Playlist data

    private List<Content> ContentDtos { get; set; } = new();

    private void PrepareCollection(PlayCollectionDto c)
    {
        // A public page always stores 0 here: with IsPublic true, LocalUserId is 0 whatever userId
        // holds.
        c.LocalUserId = IsPublic ? 0 : userId;
        // Only the collection DTO also receives the playlist id.
        c.LocalPlaylistId = PlaylistId;
    }

    private void PrepareContent(PlayContentDto c)
    {
        c.LocalUserId = IsPublic ? 0 : userId;
    }

    private void PrepareExam(PlayExamDto c)
    {
        c.LocalUserId = IsPublic ? 0 : userId;
    }

    private void PrepareLiveSession(PlayLiveSessionDto c)
    {
        c.LocalUserId = IsPublic ? 0 : userId;
    }

    #endregion
}
