/*
 * Builds the playlist page: a loading overlay first, then, once loading ends, a header, an
 * optional filter dropdown, the current item's poster or viewer, a progress bar, like and dislike
 * buttons, tabbed details, the module and content lists, and two dialogs. Each branch reads fields
 * of this partial class, such as isLoading, content, IsShowPage, the filter flags and the loaded
 * DTO lists. Handlers therefore change what is shown by changing those fields. Each click is wired
 * to a handler on this page, and elements carry the CssScope marker so scoped styles apply.
 */
using System.Drawing;
using Bit.BlazorUI;
using System.Text.Json;
using BlazorApplicationInsights;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Forms;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.Playlists;
using Content = Welsatro.Shared.Dtos.Playlists.Content;
using PlayContentDto = Welsatro.Shared.Dtos.Playlists.PlayContentDto;
using System.ComponentModel;
using static Welsatro.Client.Core.Components.Pages.Playlists.PlaylistPage;
using Microsoft.AspNetCore.Components.WebAssembly.Services;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Forms.Mapping;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Linq;
using Microsoft.AspNetCore.Components.Rendering;
using Welsatro.Client.Core.Components.Layout;
using Welsatro.Client.Core.Components.Pages.Players;
namespace Welsatro.Client.Core.Components.Pages.Playlists;

[Route("/playlist/{PlaylistId:guid}")]
[Route($"/playlist/{{{nameof(PlaylistId)}:guid}}/{{{nameof(ContentId)}:guid}}")]
public partial class PlaylistPage : AppPageBase
{
    /// <summary>
    /// This attribute name is added with no value to the elements below. The same name is also
    /// written literally inside the raw markup strings, so scoped style rules match both kinds of
    /// output. Changing it means changing those embedded strings as well.
    /// </summary>
    private const string CssScope = "b-fgf2co7jyc";

    /// <summary>
    /// Runs top to bottom on every render. The integer given to each builder call is a sequence
    /// number the diff uses to match frames between renders, so these must stay fixed literals that
    /// follow source order. Inside loops the same numbers repeat on each iteration, and items are
    /// matched by position. Every Open call must be paired with its Close call in the right order,
    /// or the tree nesting breaks.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The tab title is always the localized "Course" string, whichever playlist or item is
        // open.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, Localizer["Course"]);
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        // This outermost section is closed only at the very end of the method, after both dialogs,
        // so everything else nests inside it.
        builder.OpenElement(4, "section");
        builder.AddAttribute(5, "class", "playlist-viewer");
        // AddAttribute with only a name emits a bare attribute, and that is how the scope marker
        // is applied to an element.
        builder.AddAttribute(6, CssScope);

        // The overlay sits outside the isLoading guard below so it can be on screen while the rest
        // of the page is absent. Its visibility follows isLoading directly.
        builder.OpenComponent<LoadingOverlay>(7);
        builder.AddComponentParameter(8, "IsVisible", isLoading);
        builder.AddComponentParameter(9, "Message", "Loading playlist. Please wait...");
        builder.CloseComponent();

        // Everything from here on, including both dialogs, is built only while isLoading is false.
        // During a load the section therefore holds just the overlay.
        if (!isLoading)
        {
            builder.OpenComponent<BitHeader>(10);
            builder.AddComponentParameter(11, "Style", "gap: 1rem;");
            builder.AddAttribute(12, "ChildContent", (RenderFragment)(headerBuilder =>
            {
                headerBuilder.OpenComponent<BitButton>(13);
                headerBuilder.AddComponentParameter(14, "IconName", "NavigateBack");
                // The page is passed as the receiver, so the click is dispatched through this
                // component rather than through the child button.
                headerBuilder.AddComponentParameter(15, "OnClick", EventCallback.Factory.Create<bool>(this, Back));
                headerBuilder.AddComponentParameter(16, "IconOnly", true);
                headerBuilder.AddComponentParameter(17, "Variant", BitVariant.Text);
                headerBuilder.CloseComponent();
                headerBuilder.AddMarkupContent(18, "\r\n            ");
                headerBuilder.OpenComponent<BitSpacer>(19);
                headerBuilder.CloseComponent();
                headerBuilder.AddMarkupContent(20, "\r\n            ");
                headerBuilder.OpenComponent<BitButton>(21);
                headerBuilder.AddComponentParameter(22, "IconName", "Filter");
                // The Filter button and the overlay inside the dropdown call the same toggle, so
                // one flag, isFilterDropdownOpen, controls both opening and closing.
                headerBuilder.AddComponentParameter(23, "OnClick", EventCallback.Factory.Create<bool>(this, ToggleFilterDropdown));
                headerBuilder.AddComponentParameter(24, "Variant", BitVariant.Text);
                headerBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(26, Localizer["Filter"]);
                }));
                headerBuilder.CloseComponent();
                headerBuilder.AddMarkupContent(27, "\r\n            ");
                headerBuilder.OpenComponent<BitButton>(28);
                headerBuilder.AddComponentParameter(29, "IconName", "Refresh");
                headerBuilder.AddComponentParameter(30, "OnClick", EventCallback.Factory.Create<bool>(this, async () =>
                {
                    // Setting the flag before the await makes the following render hide the body
                    // and show the overlay. Nothing in this lambda clears the flag, so the body
                    // comes back only once isLoading is set to false again.
                    isLoading = true;
                    await LoadPlaylistAsync(true);
                }));
                headerBuilder.AddComponentParameter(31, "IsEnabled", !isLoading);
                headerBuilder.AddComponentParameter(32, "Variant", BitVariant.Text);
                headerBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(34, Localizer["Refresh"]);
                }));
                headerBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // The dropdown is added to the tree only while it is open. Closing it removes the
            // overlay and the panel entirely rather than hiding them.
            if (isFilterDropdownOpen)
            {
                builder.OpenElement(35, "div");
                builder.AddAttribute(36, "class", "filter-dropdown-overlay");
                // This element exists only while the dropdown is open, so a click on it always
                // closes the dropdown through the shared toggle.
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleFilterDropdown));
                builder.AddAttribute(38, CssScope);
                builder.CloseElement();

                builder.OpenElement(39, "section");
                builder.AddAttribute(40, "class", "filter-dropdown-wrapper");
                builder.AddAttribute(41, CssScope);
                builder.OpenComponent<BitText>(42);
                builder.AddComponentParameter(43, "Class", "dropdown-title");
                builder.AddComponentParameter(44, "Typography", BitTypography.H6);
                builder.AddAttribute(45, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(46, Localizer["SearchFilters"]);
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(47, "\r\n\r\n                ");

                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "filters-container");
                builder.AddAttribute(50, CssScope);

                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "filters-group");
                builder.AddAttribute(53, CssScope);
                builder.OpenComponent<BitText>(54);
                builder.AddComponentParameter(55, "Class", "filter-title");
                builder.AddComponentParameter(56, "Typography", BitTypography.Subtitle1);
                builder.AddAttribute(57, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    // The group titles and row labels in this panel are fixed English strings,
                    // while the header's Filter and Refresh labels and the panel title go through
                    // Localizer.
                    textBuilder.AddContent(58, "Content Type");
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(59, "\r\n                        ");

                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "filters-group-item");
                // Each media-type row passes its own enum value to ToggleContentTypeFilter. On the
                // next render a row shows CheckboxCompositeReversed exactly when its type is in
                // selectedContentTypes. For example, with Audio and Pdf in the set, only those two
                // rows look checked and Video and HTML stay plain.
                builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleContentTypeFilter(EMediaType.Audio)));
                builder.AddAttribute(63, CssScope);
                builder.OpenComponent<BitIcon>(64);
                builder.AddComponentParameter(65, "IconName", selectedContentTypes.Contains(EMediaType.Audio) ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(66, "\r\n                            Audio\r\n                        ");
                builder.CloseElement();
                builder.AddMarkupContent(67, "\r\n                        ");

                builder.OpenElement(68, "div");
                builder.AddAttribute(69, "class", "filters-group-item");
                builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleContentTypeFilter(EMediaType.Video)));
                builder.AddAttribute(71, CssScope);
                builder.OpenComponent<BitIcon>(72);
                builder.AddComponentParameter(73, "IconName", selectedContentTypes.Contains(EMediaType.Video) ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(74, "\r\n                            Video\r\n                        ");
                builder.CloseElement();
                builder.AddMarkupContent(75, "\r\n                        ");

                builder.OpenElement(76, "div");
                builder.AddAttribute(77, "class", "filters-group-item");
                builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleContentTypeFilter(EMediaType.Html)));
                builder.AddAttribute(79, CssScope);
                builder.OpenComponent<BitIcon>(80);
                builder.AddComponentParameter(81, "IconName", selectedContentTypes.Contains(EMediaType.Html) ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(82, "\r\n                            HTML\r\n                        ");
                builder.CloseElement();
                builder.AddMarkupContent(83, "\r\n                        ");

                builder.OpenElement(84, "div");
                builder.AddAttribute(85, "class", "filters-group-item");
                builder.AddAttribute(86, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ToggleContentTypeFilter(EMediaType.Pdf)));
                builder.AddAttribute(87, CssScope);
                builder.OpenComponent<BitIcon>(88);
                builder.AddComponentParameter(89, "IconName", selectedContentTypes.Contains(EMediaType.Pdf) ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(90, "\r\n                            PDF\r\n                        ");
                builder.CloseElement();
                builder.AddMarkupContent(91, "\r\n                        ");

                builder.OpenElement(92, "div");
                builder.AddAttribute(93, "class", "filters-group-item");
                // The Exam, Is Live and Downloaded rows differ from the media-type rows. Each is
                // backed by a single boolean field and its own toggle method, not by membership in
                // selectedContentTypes.
                builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleExamFilter));
                builder.AddAttribute(95, CssScope);
                builder.OpenComponent<BitIcon>(96);
                builder.AddComponentParameter(97, "IconName", showExams ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(98, "\r\n                            Exam\r\n                        ");
                builder.CloseElement();
                builder.AddMarkupContent(99, "\r\n                        ");

                builder.OpenElement(100, "div");
                builder.AddAttribute(101, "class", "filters-group-item");
                builder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleLiveSessionFilter));
                builder.AddAttribute(103, CssScope);
                builder.OpenComponent<BitIcon>(104);
                builder.AddComponentParameter(105, "IconName", showLiveSessions ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(106, "\r\n                            Is Live\r\n                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(107, "\r\n\r\n                    ");

                builder.OpenElement(108, "div");
                builder.AddAttribute(109, "class", "filters-group");
                builder.AddAttribute(110, CssScope);
                builder.OpenComponent<BitText>(111);
                builder.AddComponentParameter(112, "Class", "filter-title");
                builder.AddComponentParameter(113, "Typography", BitTypography.Subtitle1);
                builder.AddAttribute(114, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(115, "Downloads");
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(116, "\r\n                        ");
                builder.OpenElement(117, "div");
                builder.AddAttribute(118, "class", "filters-group-item");
                builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleDownloadedFilter));
                builder.AddAttribute(120, CssScope);
                builder.OpenComponent<BitIcon>(121);
                builder.AddComponentParameter(122, "IconName", showDownloadedOnly ? "CheckboxCompositeReversed" : "Checkbox");
                builder.CloseComponent();
                builder.AddMarkupContent(123, "\r\n                            Downloaded\r\n                        ");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(124, "\r\n\r\n                    ");

                builder.OpenElement(125, "div");
                builder.AddAttribute(126, "class", "filters-group");
                builder.AddAttribute(127, CssScope);
                builder.OpenComponent<BitText>(128);
                builder.AddComponentParameter(129, "Class", "filter-title");
                builder.AddComponentParameter(130, "Typography", BitTypography.Subtitle1);
                builder.AddAttribute(131, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddContent(132, "Sort by");
                }));
                builder.CloseComponent();
                // Each string in sortByItems becomes one clickable row. A C# foreach variable is
                // fresh on every iteration, so each click lambda passes its own item to SetSortBy.
                foreach (var item in sortByItems)
                {
                    builder.OpenElement(133, "div");
                    // A row equal to selectedSortBy gets "filters-group-item selected". Any other
                    // row gets "filters-group-item " with a trailing space, which is harmless in a
                    // class list.
                    builder.AddAttribute(134, "class", "filters-group-item " + (selectedSortBy == item ? "selected" : ""));
                    builder.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SetSortBy(item)));
                    builder.AddAttribute(136, CssScope);
                    builder.AddContent(137, item);
                    builder.CloseElement();
                }
                // These two calls close the Sort by group and then the filters container. The
                // actions row that follows still sits inside the dropdown section, which closes
                // after it.
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(138, "\r\n\r\n                ");

                builder.OpenElement(139, "div");
                builder.AddAttribute(140, "class", "filter-actions");
                builder.AddAttribute(141, CssScope);
                builder.OpenComponent<BitButton>(142);
                // Clear is the only action in the panel. Resetting the filter fields is left to
                // ClearFilters, and the checkboxes redraw from those fields.
                builder.AddComponentParameter(143, "OnClick", EventCallback.Factory.Create<bool>(this, ClearFilters));
                builder.AddAttribute(144, "ChildContent", (RenderFragment)(textBuilder =>
                {
                    textBuilder.AddMarkupContent(145, "\r\n                        Clear\r\n                    ");
                }));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(146, "div");
            // Concatenating null adds nothing, so the class is either "page-container" or
            // "page-container theatre-mode".
            builder.AddAttribute(147, "class", "page-container" + (isTheatreMode ? " theatre-mode" : null));
            builder.AddAttribute(148, CssScope);
            builder.OpenElement(149, "section");
            builder.AddAttribute(150, "class", "page-section");
            builder.AddAttribute(151, CssScope);
            builder.OpenElement(152, "div");
            builder.AddAttribute(153, "class", "course-section");
            builder.AddAttribute(154, CssScope);

            builder.OpenElement(155, "div");
            builder.AddAttribute(156, "class", "course-poster-container");
            builder.AddAttribute(157, CssScope);
            // Until an item is loaded, the poster area shows an image. After that, the loaded
            // item's type picks which viewer is shown.
            if (!isContentLoaded)
            {
                builder.OpenElement(158, "img");
                builder.AddAttribute(159, "class", "course-poster");
                // The image source falls back in order: a non-empty Thumbnail, then the playlist
                // thumbnail when it is not null, then the bundled sample picture. An empty
                // playlist thumbnail string is not null, so it is used as it is.
                builder.AddAttribute(160, "src", !string.IsNullOrEmpty(Thumbnail)
                    ? Thumbnail
                    : playlistDto?.Thumbnail ?? "_content/Welsatro.Client.Core/images/sample_thumbnail.jpg");
                builder.AddAttribute(161, CssScope);
                builder.CloseElement();
                // isLoading2 is separate from isLoading. It only lays a spinner over the poster
                // and leaves the rest of the page visible.
                if (isLoading2)
                {
                    builder.OpenElement(162, "div");
                    builder.AddAttribute(163, "class", "loading-overlay");
                    builder.AddAttribute(164, CssScope);
                    builder.OpenComponent<BitProgress>(165);
                    builder.AddComponentParameter(166, "Indeterminate", true);
                    builder.AddComponentParameter(167, "Thickness", 5);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
            else if (content.IsVideo)
            {
                // The IsVideo check runs before the media-type checks, so a video item always gets
                // this player. A loaded item that matches none of the three branches leaves the
                // poster container empty. The player receives the shared Source plus the quiz,
                // thumbnail and subtitle values, and the current item cast to PlayContentDto.
                builder.OpenComponent<VodPlayer>(168);
                builder.AddComponentParameter(169, "Source", Source);
                builder.AddComponentParameter(170, "QuizJson", Quiz);
                builder.AddComponentParameter(171, "Thumbnails", ThumbnailUrl);
                builder.AddComponentParameter(172, "SubtitleUrl", SubtitleUrl);
                builder.AddComponentParameter(173, "PlayContentDto", (PlayContentDto)content);
                builder.CloseComponent();
            }
            else if (content?.ContentEMediaType == EMediaType.Pdf)
            {
                // Source is shared by all three viewers. Only the parameter name differs here,
                // DocumentPath instead of Source.
                builder.OpenComponent<PdfViewer>(174);
                builder.AddComponentParameter(175, "DocumentPath", Source);
                builder.CloseComponent();
            }
            else if (content?.ContentEMediaType == EMediaType.Html)
            {
                builder.OpenComponent<HtmlViewer>(176);
                builder.AddComponentParameter(177, "Source", Source);
                builder.CloseComponent();
            }
            // Closes the poster container, whichever branch ran inside it.
            builder.CloseElement();

            // IsShowPage switches the bar between the current item's progress and the whole
            // playlist's progress. Both versions use the same layout with the number followed by a
            // percent sign, so a value of 42 shows "42%".
            if (IsShowPage)
            {
                builder.OpenElement(178, "div");
                builder.AddAttribute(179, "class", "content-progress-section");
                builder.AddAttribute(180, "style", "margin: 1.5rem; display: flex; align-items: center;");
                builder.AddAttribute(181, CssScope);
                builder.OpenComponent<BitProgress>(182);
                builder.AddComponentParameter(183, "Percent", ContentProgressPercent);
                builder.AddComponentParameter(184, "Thickness", 5);
                builder.AddComponentParameter(185, "Style", "width: 95%; align-self:center;");
                builder.CloseComponent();
                builder.AddMarkupContent(186, "\r\n                            ");
                builder.OpenElement(187, "span");
                builder.AddAttribute(188, "style", "min-width: 48px; text-align: right; margin-left: 0.5rem; font-weight: 500; color: #333;");
                builder.AddAttribute(189, CssScope);
                builder.AddContent(190, ContentProgressPercent);
                builder.AddMarkupContent(191, "%\r\n                            ");
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                // Mirrors the branch above but reads PlaylistProgressPercent and uses the
                // course-progress-section class.
                builder.OpenElement(192, "div");
                builder.AddAttribute(193, "class", "course-progress-section");
                builder.AddAttribute(194, "style", "margin: 1.5rem; display: flex; align-items: center;");
                builder.AddAttribute(195, CssScope);
                builder.OpenComponent<BitProgress>(196);
                builder.AddComponentParameter(197, "Percent", PlaylistProgressPercent);
                builder.AddComponentParameter(198, "Thickness", 5);
                builder.AddComponentParameter(199, "Style", "width: 95%; align-self:center;");
                builder.CloseComponent();
                builder.AddMarkupContent(200, "\r\n                            ");
                builder.OpenElement(201, "span");
                builder.AddAttribute(202, "style", "min-width: 48px; text-align: right; margin-left: 0.5rem; font-weight: 500; color: #333;");
                builder.AddAttribute(203, CssScope);
                builder.AddContent(204, PlaylistProgressPercent);
                builder.AddMarkupContent(205, "%\r\n                            ");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(206, "div");
            builder.AddAttribute(207, "class", "content-header");
            builder.AddAttribute(208, CssScope);
            builder.OpenElement(209, "div");
            builder.AddAttribute(210, "class", "content-title-wrapper");
            builder.AddAttribute(211, CssScope);
            builder.OpenElement(212, "h2");
            builder.AddAttribute(213, "class", "custom-content-title");
            builder.AddAttribute(214, CssScope);
            // content is read null-conditionally here, so with no item the heading renders empty.
            builder.AddContent(215, content?.Name);
            builder.CloseElement();
            builder.CloseElement();
            // The like and dislike buttons appear under the same IsShowPage condition that shows
            // per-item progress and the description.
            if (IsShowPage)
            {
                builder.OpenElement(216, "div");
                builder.AddAttribute(217, "class", "engagement-buttons");
                builder.AddAttribute(218, CssScope);
                builder.OpenComponent<BitToggleButton>(219);
                // IsChecked and the icon both follow IsLiked, switching between Like and
                // LikeSolid. The count comes from likeDislikeResponseDto and stays empty while
                // that is null. Whether the button can be clicked is controlled separately by
                // IsLikedEnabled.
                builder.AddComponentParameter(220, "IsChecked", IsLiked);
                builder.AddComponentParameter(221, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, LikeStatus));
                builder.AddComponentParameter(222, "IsEnabled", IsLikedEnabled);
                builder.AddComponentParameter(223, "IconName", IsLiked ? "LikeSolid" : "Like");
                builder.AddComponentParameter(224, "Text", likeDislikeResponseDto?.Likes.ToString());
                builder.AddComponentParameter(225, "Class", "engagement-button");
                builder.CloseComponent();
                builder.AddMarkupContent(226, "\r\n\r\n                                ");
                builder.OpenComponent<BitToggleButton>(227);
                // The dislike button follows the same pattern, driven by IsDisliked,
                // IsDislikedEnabled and the Dislikes count.
                builder.AddComponentParameter(228, "IsChecked", IsDisliked);
                builder.AddComponentParameter(229, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, DislikeStatus));
                builder.AddComponentParameter(230, "IsEnabled", IsDislikedEnabled);
                builder.AddComponentParameter(231, "IconName", IsDisliked ? "DislikeSolid" : "Dislike");
                builder.AddComponentParameter(232, "Text", likeDislikeResponseDto?.Dislikes.ToString());
                builder.AddComponentParameter(233, "Class", "engagement-button");
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(234, "\r\n\r\n                    ");

            // Three tabs keyed "1", "2" and "3": Overview and Comments are built inline, and
            // Details is produced by RenderDetailsTab.
            builder.OpenComponent<BitPivot>(235);
            builder.AddComponentParameter(236, "Class", "course-pivot");
            builder.AddAttribute(237, "ChildContent", (RenderFragment)(pivotBuilder =>
            {
                pivotBuilder.OpenComponent<BitPivotItem>(238);
                pivotBuilder.AddComponentParameter(239, "Key", "1");
                pivotBuilder.AddComponentParameter(240, "HeaderText", "Overview");
                pivotBuilder.AddAttribute(241, "ChildContent", (RenderFragment)(tabBuilder =>
                {
                    tabBuilder.OpenElement(242, "div");
                    tabBuilder.AddAttribute(243, "class", "course-info");
                    tabBuilder.AddAttribute(244, CssScope);
                    tabBuilder.OpenElement(245, "h3");
                    tabBuilder.AddAttribute(246, "class", "course-display-title");
                    tabBuilder.AddAttribute(247, CssScope);
                    // DisplayTitle, AuthorName and PublishDate appear in every mode. Only the
                    // description block below depends on IsShowPage.
                    tabBuilder.AddContent(248, DisplayTitle);
                    tabBuilder.CloseElement();
                    tabBuilder.AddMarkupContent(249, "\r\n\r\n                                ");
                    tabBuilder.OpenElement(250, "div");
                    tabBuilder.AddAttribute(251, "class", "course-author-info");
                    tabBuilder.AddAttribute(252, CssScope);
                    tabBuilder.OpenElement(253, "img");
                    // The author avatar falls back to the bundled logo when the playlist's tenant
                    // thumbnail is null or empty.
                    tabBuilder.AddAttribute(254, "src", !string.IsNullOrEmpty(playlistDto?.TenantThumbnail) ? playlistDto?.TenantThumbnail : "_content/Welsatro.Client.Core/images/logo.svg");
                    tabBuilder.AddAttribute(255, "class", "author-avatar");
                    tabBuilder.AddAttribute(256, CssScope);
                    tabBuilder.CloseElement();
                    tabBuilder.AddMarkupContent(257, "\r\n                                    ");
                    tabBuilder.OpenElement(258, "div");
                    tabBuilder.AddAttribute(259, "class", "author-details");
                    tabBuilder.AddAttribute(260, CssScope);
                    tabBuilder.OpenElement(261, "div");
                    tabBuilder.AddAttribute(262, "class", "author-name");
                    tabBuilder.AddAttribute(263, CssScope);
                    tabBuilder.AddContent(264, AuthorName);
                    tabBuilder.CloseElement();
                    tabBuilder.AddMarkupContent(265, "\r\n                                        ");
                    tabBuilder.OpenElement(266, "div");
                    tabBuilder.AddAttribute(267, "class", "publish-date");
                    tabBuilder.AddAttribute(268, CssScope);
                    tabBuilder.AddMarkupContent(269, "\r\n                                            Published on ");
                    // The pattern gives the full month name, a two-digit day and a four-digit
                    // year, formatted in the current culture. A null PublishDate leaves only the
                    // "Published on" text.
                    tabBuilder.AddContent(270, PublishDate?.ToString("MMMM dd, yyyy"));
                    tabBuilder.CloseElement();
                    tabBuilder.CloseElement();
                    tabBuilder.CloseElement();
                    if (IsShowPage)
                    {
                        tabBuilder.OpenElement(271, "div");
                        tabBuilder.AddAttribute(272, "class", "course-description-section max-w-4xl mx-auto mt-6 p-6 bg-white shadow-md rounded-xl border border-gray-200");
                        tabBuilder.AddAttribute(273, CssScope);
                        // This heading is raw markup, so its scope marker is written literally in
                        // the string rather than taken from CssScope.
                        tabBuilder.AddMarkupContent(274, "<div class=\"mb-4 border-b pb-2 border-gray-300 flex items-center gap-2\" b-fgf2co7jyc><span class=\"text-2xl font-semibold text-gray-800\" b-fgf2co7jyc>📄 Description</span></div>");
                        if (!string.IsNullOrEmpty(contentDescription))
                        {
                            tabBuilder.OpenElement(275, "div");
                            // When collapsed, the class includes description-compact. When
                            // expanded it is "course-description " with a trailing space, because
                            // concatenating null adds nothing.
                            tabBuilder.AddAttribute(276, "class", "course-description " + (isDescriptionExpanded ? null : "description-compact"));
                            tabBuilder.AddAttribute(277, CssScope);
                            tabBuilder.OpenElement(278, "div");
                            tabBuilder.AddAttribute(279, "class", "description-content text-gray-700 leading-relaxed");
                            tabBuilder.AddAttribute(280, CssScope);
                            // The cast makes the description's HTML render as markup instead of as
                            // escaped text.
                            tabBuilder.AddContent(281, (MarkupString)contentDescription);
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(282, "\r\n\r\n                                                ");
                            tabBuilder.OpenElement(283, "button");
                            tabBuilder.AddAttribute(284, "class", "description-toggle mt-4 text-blue-600 hover:text-blue-800 font-medium transition");
                            // The click flips isDescriptionExpanded inline. The button label below
                            // is derived from the same flag, so the label and the compact class
                            // always agree.
                            tabBuilder.AddAttribute(285, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => isDescriptionExpanded = !isDescriptionExpanded));
                            tabBuilder.AddAttribute(286, CssScope);
                            tabBuilder.AddContent(287, isDescriptionExpanded ? "Show less" : "Show more");
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                        }
                        else
                        {
                            // An empty or null contentDescription shows this fixed placeholder,
                            // and the toggle button is not rendered.
                            tabBuilder.AddMarkupContent(288, "<div class=\"course-description text-gray-500\" b-fgf2co7jyc><p class=\"italic\" b-fgf2co7jyc>No description available for this content.</p></div>");
                        }
                        tabBuilder.CloseElement();
                    }
                    tabBuilder.CloseElement();
                }));
                pivotBuilder.CloseComponent();
                pivotBuilder.AddMarkupContent(289, "\r\n\r\n                        ");

                pivotBuilder.OpenComponent<BitPivotItem>(290);
                pivotBuilder.AddComponentParameter(291, "Key", "2");
                pivotBuilder.AddComponentParameter(292, "HeaderText", "Comments");
                pivotBuilder.AddAttribute(293, "ChildContent", (RenderFragment)(tabBuilder =>
                {
                    tabBuilder.OpenElement(294, "div");
                    tabBuilder.AddAttribute(295, "class", "comments-section");
                    tabBuilder.AddAttribute(296, CssScope);
                    tabBuilder.AddMarkupContent(297, "<div class=\"comments-header\" b-fgf2co7jyc><h3 b-fgf2co7jyc>Comments</h3></div>");
                    // A null list and an empty list both fall through to the "No comments yet"
                    // message.
                    if (comments != null && comments.Any())
                    {
                        tabBuilder.OpenElement(298, "div");
                        tabBuilder.AddAttribute(299, "class", "comments-list");
                        tabBuilder.AddAttribute(300, CssScope);
                        // Each comment reuses the same sequence numbers, so rows are matched by
                        // position from one render to the next.
                        foreach (var comment in comments)
                        {
                            tabBuilder.OpenElement(301, "div");
                            tabBuilder.AddAttribute(302, "class", "comment-item");
                            tabBuilder.AddAttribute(303, CssScope);
                            tabBuilder.OpenElement(304, "div");
                            tabBuilder.AddAttribute(305, "class", "comment-header");
                            tabBuilder.AddAttribute(306, CssScope);
                            tabBuilder.OpenElement(307, "div");
                            tabBuilder.AddAttribute(308, "class", "user-info");
                            tabBuilder.AddAttribute(309, CssScope);
                            tabBuilder.OpenElement(310, "img");
                            // The avatar comes from the page's Avatar field and is the same for
                            // every row. The name, time and text come from each comment.
                            tabBuilder.AddAttribute(311, "src", Avatar);
                            tabBuilder.AddAttribute(312, "alt", "User Avatar");
                            tabBuilder.AddAttribute(313, "class", "user-avatar");
                            tabBuilder.AddAttribute(314, CssScope);
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(315, "\r\n                                                        ");
                            tabBuilder.OpenElement(316, "span");
                            tabBuilder.AddAttribute(317, "class", "user-name");
                            tabBuilder.AddAttribute(318, CssScope);
                            tabBuilder.AddContent(319, comment.UserName);
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(320, "\r\n                                                    ");
                            tabBuilder.OpenElement(321, "span");
                            tabBuilder.AddAttribute(322, "class", "comment-time");
                            tabBuilder.AddAttribute(323, CssScope);
                            // The comment's timestamp is passed through CommentTime before
                            // display.
                            tabBuilder.AddContent(324, CommentTime(comment.CommentTime));
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(325, "\r\n                                                ");
                            tabBuilder.OpenElement(326, "div");
                            tabBuilder.AddAttribute(327, "class", "comment-content");
                            tabBuilder.AddAttribute(328, CssScope);
                            tabBuilder.AddContent(329, comment.CommentText);
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                        }
                        tabBuilder.CloseElement();
                        // The View More button sits inside the non-empty branch, so it can appear
                        // only while at least one comment is already listed, and then only if
                        // ShouldShowViewMoreButton agrees.
                        if (ShouldShowViewMoreButton())
                        {
                            tabBuilder.OpenElement(330, "div");
                            tabBuilder.AddAttribute(331, "class", "view-more-container");
                            tabBuilder.AddAttribute(332, CssScope);
                            tabBuilder.OpenElement(333, "button");
                            tabBuilder.AddAttribute(334, "class", "view-more-btn");
                            // LoadMoreComments is expected to extend the comments list. The next
                            // render then adds the extra rows and checks the button condition
                            // again.
                            tabBuilder.AddAttribute(335, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoadMoreComments));
                            tabBuilder.AddAttribute(336, CssScope);
                            tabBuilder.AddMarkupContent(337, "\r\n                                                View More Comments\r\n                                            ");
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                        }
                    }
                    else
                    {
                        tabBuilder.AddMarkupContent(338, "<div class=\"no-comments\" b-fgf2co7jyc><p b-fgf2co7jyc>No comments yet. Be the first to comment!</p></div>");
                    }
                    // The input form is added only for a non-zero userId, so with userId 0 the tab
                    // is read-only.
                    if (userId != 0)
                    {
                        tabBuilder.OpenElement(339, "div");
                        tabBuilder.AddAttribute(340, "class", "add-comment");
                        tabBuilder.AddAttribute(341, CssScope);
                        tabBuilder.OpenElement(342, "textarea");
                        tabBuilder.AddAttribute(343, "placeholder", COMMENT);
                        tabBuilder.AddAttribute(344, "Underlined");
                        tabBuilder.AddAttribute(345, "MaxLength", "100");
                        tabBuilder.AddAttribute(346, "Resizable");
                        tabBuilder.AddAttribute(347, "class", "comment-input");
                        // Two-way binding done by hand. value is formatted from commentText, the
                        // onchange binder writes the new text back, and SetUpdatesAttributeName
                        // tells the renderer the browser changes value itself, so later diffs
                        // compare against it. Because onchange fires when the textarea loses
                        // focus, commentText and the button's disabled state update then, not on
                        // each keystroke.
                        tabBuilder.AddAttribute(348, "value", BindConverter.FormatValue(commentText));
                        tabBuilder.AddAttribute(349, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => commentText = value, commentText));
                        tabBuilder.SetUpdatesAttributeName("value");
                        tabBuilder.AddAttribute(350, CssScope);
                        tabBuilder.CloseElement();
                        tabBuilder.AddMarkupContent(351, "\r\n                                        ");
                        tabBuilder.OpenElement(352, "button");
                        tabBuilder.AddAttribute(353, "class", "submit-comment-btn");
                        tabBuilder.AddAttribute(354, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CreateComment));
                        // disabled is true for null, empty or whitespace-only text. A false value
                        // omits the attribute, which enables the button.
                        tabBuilder.AddAttribute(355, "disabled", string.IsNullOrWhiteSpace(commentText));
                        tabBuilder.AddAttribute(356, CssScope);
                        tabBuilder.AddMarkupContent(357, "\r\n                                            Comment\r\n                                        ");
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                    }
                    tabBuilder.CloseElement();
                }));
                pivotBuilder.CloseComponent();
                pivotBuilder.AddMarkupContent(358, "\r\n\r\n                        ");

                pivotBuilder.OpenComponent<BitPivotItem>(359);
                pivotBuilder.AddComponentParameter(360, "Key", "3");
                pivotBuilder.AddComponentParameter(361, "HeaderText", "Details");
                // The method group is cast to RenderFragment, so the Details tab body is written
                // by RenderDetailsTab using the builder it is given.
                pivotBuilder.AddAttribute(362, "ChildContent", (RenderFragment)RenderDetailsTab);
                pivotBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            // Closes course-section. The content section that follows is its sibling inside
            // page-section.
            builder.CloseElement();
            builder.AddMarkupContent(479, "\r\n\r\n                ");

            builder.OpenElement(480, "div");
            builder.AddAttribute(481, "class", "content-section");
            builder.AddAttribute(482, CssScope);
            builder.OpenElement(483, "div");
            builder.AddAttribute(484, "class", "course-header");
            // The whole header block, title and duration included, is one click target for
            // OnProductClick.
            builder.AddAttribute(485, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnProductClick));
            builder.AddAttribute(486, CssScope);
            builder.OpenElement(487, "div");
            builder.AddAttribute(488, "class", "course-header-content");
            builder.AddAttribute(489, CssScope);
            builder.OpenElement(490, "div");
            builder.AddAttribute(491, "class", "course-title-container");
            builder.AddAttribute(492, CssScope);
            builder.OpenElement(493, "h3");
            builder.AddAttribute(494, "class", "course-title");
            builder.AddAttribute(495, CssScope);
            builder.AddContent(496, playlistDto?.Name);
            builder.CloseElement();
            builder.AddMarkupContent(497, "\r\n                                ");
            builder.OpenElement(498, "div");
            builder.AddAttribute(499, "class", "course-duration");
            builder.AddAttribute(500, CssScope);
            builder.AddMarkupContent(501, "\r\n                                    Duration: ");
            // The playlist's total duration goes through FormatDuration, which receives null when
            // playlistDto is null.
            builder.AddContent(502, FormatDuration(playlistDto?.TotalPlaylistDuration));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(503, "\r\n                            ");
            builder.OpenComponent<BitButton>(504);
            builder.AddComponentParameter(505, "OnClick", EventCallback.Factory.Create<bool>(this, ImportFiles));
            // The Import button is given Hidden visibility, so ImportFiles is wired up but the
            // button is not shown by this markup.
            builder.AddComponentParameter(506, "Visibility", BitVisibility.Hidden);
            builder.AddAttribute(507, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddMarkupContent(508, "\r\n                                Import\r\n                            ");
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(509, "\r\n\r\n                    ");

            builder.OpenElement(510, "div");
            builder.AddAttribute(511, "class", "content-container");
            builder.AddAttribute(512, CssScope);
            if (isLoading)
            {
                builder.OpenElement(513, "div");
                builder.AddAttribute(514, "class", "loading-state");
                builder.AddAttribute(515, CssScope);
                builder.OpenComponent<BitRollerLoading>(516);
                builder.AddComponentParameter(517, "Color", BitColor.Primary);
                builder.AddComponentParameter(518, "Size", BitSize.Medium);
                builder.CloseComponent();
                builder.AddMarkupContent(519, "\r\n                                ");
                builder.AddMarkupContent(520, "<p b-fgf2co7jyc>Loading content...</p>");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(521, "div");
                builder.AddAttribute(522, "class", "content-navigation");
                builder.AddAttribute(523, CssScope);
                builder.OpenComponent<BitBreadcrumb<BitBreadcrumbItem>>(524);
                builder.AddComponentParameter(525, "Class", "content-breadcrumb");
                builder.AddComponentParameter(526, "Style", "white-space: normal; word-wrap: break-word; overflow-wrap: break-word; display: flex; flex-wrap: wrap; line-height: 1.5;");
                // Breadcrumb items come from _breadcrumbItems. The display limits are unsigned
                // parameters, hence the u suffix on 3 and 2. A clicked item is passed to
                // HandleBreadcrumbItemClick.
                builder.AddComponentParameter(527, "Items", _breadcrumbItems);
                builder.AddComponentParameter(528, "MaxDisplayedItems", 3u);
                builder.AddComponentParameter(529, "OverflowIndex", 2u);
                builder.AddComponentParameter(530, "OnItemClick", EventCallback.Factory.Create<BitBreadcrumbItem>(this, item => HandleBreadcrumbItemClick(item)));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(531, "div");
                builder.AddAttribute(532, "class", "scroll-wrapper");
                builder.AddAttribute(533, CssScope);
                builder.OpenElement(534, "div");
                builder.AddAttribute(535, "class", "modules-container");
                builder.AddAttribute(536, CssScope);
                // When noResultsFound is set, the no-results message replaces every module card.
                if (noResultsFound)
                {
                    builder.OpenElement(537, "div");
                    builder.AddAttribute(538, "class", "no-results-message");
                    builder.AddAttribute(539, CssScope);
                    builder.OpenComponent<BitIcon>(540);
                    builder.AddComponentParameter(541, "IconName", "SearchIssue");
                    builder.AddComponentParameter(542, "Size", BitSize.Large);
                    builder.CloseComponent();
                    builder.AddMarkupContent(543, "\r\n                                            ");
                    builder.AddMarkupContent(544, "<p b-fgf2co7jyc>No related content found</p>");
                    builder.CloseElement();
                }
                else
                {
                    // A null playCollectionDtos is replaced by an empty list, so no cards render
                    // and the loop does not throw.
                    foreach (var collection in playCollectionDtos ?? new List<PlayCollectionDto>())
                    {
                        builder.OpenElement(545, "div");
                        builder.AddAttribute(546, "class", "module-card");
                        // Each card's lambda captures its own collection, so a click opens the
                        // module it was drawn for.
                        builder.AddAttribute(547, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnModuleClick(collection)));
                        builder.AddAttribute(548, CssScope);
                        builder.OpenElement(549, "div");
                        builder.AddAttribute(550, "class", "module-icon");
                        builder.AddAttribute(551, CssScope);
                        builder.OpenComponent<BitIcon>(552);
                        builder.AddComponentParameter(553, "IconName", "FabricFolder");
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.AddMarkupContent(554, "\r\n                                                ");
                        builder.OpenElement(555, "div");
                        builder.AddAttribute(556, "class", "module-info");
                        builder.AddAttribute(557, CssScope);
                        builder.OpenElement(558, "h4");
                        builder.AddAttribute(559, "class", "module-title");
                        builder.AddAttribute(560, CssScope);
                        builder.AddContent(561, collection.Name);
                        builder.CloseElement();
                        builder.AddMarkupContent(562, "\r\n                                                    ");
                        builder.OpenElement(563, "span");
                        builder.AddAttribute(564, "class", "module-count");
                        builder.AddAttribute(565, CssScope);
                        // The shown count is TotalContentInCollection plus CollectionCount, so
                        // values 4 and 2 display "6 items".
                        builder.AddContent(566, collection.TotalContentInCollection + collection.CollectionCount);
                        builder.AddMarkupContent(567, " items\r\n                                                    ");
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.AddMarkupContent(568, "\r\n                                                ");
                        builder.OpenComponent<BitIcon>(569);
                        builder.AddComponentParameter(570, "IconName", "ChevronRight");
                        builder.AddComponentParameter(571, "Class", "module-arrow");
                        builder.CloseComponent();
                        builder.CloseElement();
                    }
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(572, "div");
                builder.AddAttribute(573, "class", "content-items");
                builder.AddAttribute(574, CssScope);
                // Each entry is dispatched on its runtime type, checked in order: content, then
                // exam, then live session. A type that matches more than one pattern takes the
                // first branch. An entry matching none still produces an empty content-item div.
                foreach (var contentItem in ContentDtos)
                {
                    builder.OpenElement(575, "div");
                    builder.AddAttribute(576, "class", "content-item");
                    builder.AddAttribute(577, CssScope);
                    if (contentItem is PlayContentDto playContent)
                    {
                        builder.OpenElement(578, "div");
                        // The completed class is added once WatchTimeProgress reaches 100 or more.
                        // At 99 the class is just "content-card ".
                        builder.AddAttribute(579, "class", "content-card " + (playContent.WatchTimeProgress >= 100 ? "completed" : ""));
                        builder.AddAttribute(580, CssScope);
                        builder.OpenComponent<BitStack>(581);
                        builder.AddComponentParameter(582, "Horizontal", true);
                        builder.AddComponentParameter(583, "VerticalAlign", BitAlignment.Center);
                        builder.AddComponentParameter(584, "HorizontalAlign", BitAlignment.SpaceBetween);
                        builder.AddComponentParameter(585, "Gap", "1rem");
                        // The card body comes from RenderContentCardBody(playContent) and is
                        // passed as the stack's child content.
                        builder.AddAttribute(586, "ChildContent", RenderContentCardBody(playContent));
                        builder.CloseComponent();
                        builder.AddMarkupContent(640, "\r\n\r\n                                                    \r\n                                                        ");
                        builder.OpenComponent<BitProgress>(641);
                        builder.AddComponentParameter(642, "Percent", playContent.DownloadProgress);
                        builder.AddComponentParameter(643, "Thickness", 4);
                        builder.AddComponentParameter(644, "ShowPercentNumber", true);
                        builder.AddComponentParameter(645, "Style", "margin-top: 0.5rem");
                        // The download bar follows DownloadProgressVisibility: true maps to Hidden
                        // and false maps to Visible.
                        builder.AddComponentParameter(646, "Visibility", playContent.DownloadProgressVisibility ? BitVisibility.Hidden : BitVisibility.Visible);
                        builder.CloseComponent();
                        // The status bar is added only for items IsContentUpcoming reports as
                        // upcoming, and it shows the text from GetContentReleaseDate.
                        if (IsContentUpcoming(playContent))
                        {
                            builder.OpenElement(647, "div");
                            builder.AddAttribute(648, "class", "content-status-bar");
                            builder.AddAttribute(649, CssScope);
                            builder.AddMarkupContent(650, "<span class=\"content-status upcoming\" b-fgf2co7jyc>\r\n                                                                Upcoming Content\r\n                                                            </span>\r\n                                                            ");
                            builder.OpenElement(651, "span");
                            builder.AddAttribute(652, "class", "content-status-note");
                            builder.AddAttribute(653, CssScope);
                            builder.AddMarkupContent(654, "\r\n                                                                Releases on ");
                            builder.AddContent(655, GetContentReleaseDate(playContent));
                            builder.CloseElement();
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                    else if (contentItem is PlayExamDto exam)
                    {
                        builder.OpenElement(656, "div");
                        builder.AddAttribute(657, "class", "exam-card");
                        builder.AddAttribute(658, CssScope);
                        builder.OpenElement(659, "div");
                        builder.AddAttribute(660, "class", "exam-header");
                        builder.AddAttribute(661, CssScope);
                        builder.OpenElement(662, "div");
                        builder.AddAttribute(663, "class", "exam-main");
                        // Only the icon-and-title area opens the exam. The report button,
                        // visibility icon and upload icon next to it have their own handlers or
                        // none.
                        builder.AddAttribute(664, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnExamClick(exam)));
                        builder.AddAttribute(665, CssScope);
                        builder.OpenComponent<BitIcon>(666);
                        // An ExamEExamType of 1 uses the OpenEnrollment icon, and any other value
                        // uses AccountActivity. The same value 1 also adds the upload icon and
                        // selects the Status text below.
                        builder.AddComponentParameter(667, "IconName", exam.ExamEExamType == 1 ? "OpenEnrollment" : "AccountActivity");
                        builder.AddComponentParameter(668, "Class", "exam-type-icon");
                        builder.CloseComponent();
                        builder.AddMarkupContent(669, "\r\n                                                            ");
                        builder.OpenElement(670, "h4");
                        builder.AddAttribute(671, "class", "exam-title");
                        builder.AddAttribute(672, CssScope);
                        builder.AddContent(673, exam.ExamName);
                        builder.CloseElement();
                        builder.CloseElement();
                        // View Report is offered only once ExamGiven is true, and it passes this
                        // card's exam to OnViewExamReportClick.
                        if (exam.ExamGiven)
                        {
                            builder.OpenComponent<BitButton>(674);
                            builder.AddComponentParameter(675, "IconName", "ReportDocument");
                            builder.AddComponentParameter(676, "OnClick", EventCallback.Factory.Create<bool>(this, () => OnViewExamReportClick(exam)));
                            builder.AddComponentParameter(677, "Class", "exam-report-button");
                            builder.AddComponentParameter(678, "Text", "View Report");
                            builder.CloseComponent();
                        }
                        // The per-exam visibility icon appears only when the playlist itself is
                        // not private. Its icon name comes from the exam's own EVisibility.
                        if (playlistDto.EVisibility != EVisibility.Private)
                        {
                            builder.OpenComponent<BitIcon>(679);
                            builder.AddComponentParameter(680, "IconName", GetVisibilityIcons(exam.EVisibility));
                            builder.AddComponentParameter(681, "Class", "visibility-icon");
                            builder.AddComponentParameter(682, "Style", "font-size:15px");
                            builder.CloseComponent();
                        }
                        if (exam.ExamEExamType == 1)
                        {
                            builder.OpenComponent<BitIcon>(683);
                            builder.AddComponentParameter(684, "IconName", "FabricOpenFolderHorizontal");
                            builder.AddComponentParameter(685, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnExamUploadClick(exam)));
                            builder.AddComponentParameter(686, "Size", BitSize.Large);
                            builder.AddComponentParameter(687, "title", "Upload File");
                            builder.CloseComponent();
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(688, "\r\n\r\n                                                    ");
                        builder.OpenElement(689, "div");
                        builder.AddAttribute(690, "class", "exam-actions");
                        builder.AddAttribute(691, CssScope);
                        // For type 1 exams, a non-empty Status is shown and also appended as a
                        // class, so a status "Pending" gives "exam-status theory-exam-status
                        // Pending", and a status with spaces becomes several classes. An empty
                        // Status shows "Not assigned". Other types show Attempted or Not attempted
                        // depending on ExamGiven.
                        if (exam.ExamEExamType == 1)
                        {
                            if (!string.IsNullOrEmpty(exam.Status))
                            {
                                builder.OpenElement(692, "span");
                                builder.AddAttribute(693, "class", "exam-status theory-exam-status " + exam.Status);
                                builder.AddAttribute(694, CssScope);
                                builder.AddContent(695, exam.Status);
                                builder.CloseElement();
                            }
                            else
                            {
                                builder.AddMarkupContent(696, "<span class=\"exam-status\" b-fgf2co7jyc>Not assigned</span>");
                            }
                        }
                        else if (exam.ExamGiven)
                        {
                            builder.AddMarkupContent(697, "<span class=\"exam-status\" b-fgf2co7jyc>Attempted</span>");
                        }
                        else
                        {
                            builder.AddMarkupContent(698, "<span class=\"exam-status\" b-fgf2co7jyc>Not attempted</span>");
                        }
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else if (contentItem is PlayLiveSessionDto liveSession)
                    {
                        builder.OpenElement(699, "div");
                        builder.AddAttribute(700, "class", "live-session-card");
                        // The whole live-session card is one click target, and each card captures
                        // its own liveSession for OnLiveSessionClick.
                        builder.AddAttribute(701, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnLiveSessionClick(liveSession)));
                        builder.AddAttribute(702, CssScope);
                        builder.OpenElement(703, "div");
                        builder.AddAttribute(704, "class", "live-session-icon");
                        builder.AddAttribute(705, CssScope);
                        builder.OpenComponent<BitIcon>(706);
                        builder.AddComponentParameter(707, "IconName", "PBILiveConnect");
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.AddMarkupContent(708, "\r\n                                                        ");
                        builder.OpenElement(709, "div");
                        builder.AddAttribute(710, "class", "live-session-info");
                        builder.AddAttribute(711, CssScope);
                        builder.OpenElement(712, "h4");
                        builder.AddAttribute(713, "class", "live-session-title");
                        builder.AddAttribute(714, CssScope);
                        builder.AddContent(715, liveSession.LiveSessionName);
                        builder.CloseElement();
                        builder.AddMarkupContent(716, "\r\n                                                            ");
                        builder.AddMarkupContent(717, "<span class=\"live-session-badge\" b-fgf2co7jyc>Live Session</span>");
                        builder.CloseElement();
                        builder.AddMarkupContent(718, "\r\n                                                        ");
                        builder.OpenComponent<BitIcon>(719);
                        builder.AddComponentParameter(720, "IconName", "ChevronRight");
                        builder.AddComponentParameter(721, "Class", "live-session-arrow");
                        builder.CloseComponent();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            // These four calls close, in order, content-container, content-section, page-section
            // and page-container. The dialogs that follow sit outside the page container but
            // inside the outer section.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(722, "\r\n        ");

            // A blocking dialog with all of its built-in buttons turned off, so it offers no
            // control of its own for closing. Its open state is driven by isCopyDialogOpen, and
            // IsOpenChanged writes any change made by the dialog back to that field, keeping both
            // in step.
            builder.OpenComponent<BitDialog>(723);
            builder.AddComponentParameter(724, "IsBlocking", true);
            builder.AddComponentParameter(725, "ShowCancelButton", false);
            builder.AddComponentParameter(726, "ShowCloseButton", false);
            builder.AddComponentParameter(727, "ShowOkButton", false);
            builder.AddComponentParameter(728, "Style", "z-index:10000;");
            builder.AddComponentParameter(729, "IsOpen", isCopyDialogOpen);
            builder.AddComponentParameter(730, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool value) => isCopyDialogOpen = value));
            builder.AddAttribute(731, "ChildContent", (RenderFragment)(dialogBuilder =>
            {
                dialogBuilder.OpenElement(732, "div");
                dialogBuilder.AddAttribute(733, "class", "importing-container");
                dialogBuilder.AddAttribute(734, CssScope);
                dialogBuilder.OpenElement(735, "h1");
                dialogBuilder.AddAttribute(736, CssScope);
                // The header text and file name are read from copyHeader and fileName on each
                // render, so changing those fields updates the open dialog.
                dialogBuilder.AddContent(737, copyHeader);
                dialogBuilder.CloseElement();
                dialogBuilder.AddMarkupContent(738, "\r\n                ");
                dialogBuilder.OpenElement(739, "p");
                dialogBuilder.AddAttribute(740, CssScope);
                dialogBuilder.AddContent(741, fileName);
                dialogBuilder.CloseElement();
                dialogBuilder.AddMarkupContent(742, "\r\n\r\n                ");
                dialogBuilder.AddMarkupContent(743, "<div class=\"file-copy-animation\" b-fgf2co7jyc><svg width=\"300\" height=\"100\" xmlns=\"http://www.w3.org/2000/svg\" b-fgf2co7jyc><rect id=\"file\" x=\"10\" y=\"20\" width=\"30\" height=\"40\" fill=\"#4db8ff\" b-fgf2co7jyc></rect>\r\n                        <rect id=\"file-copy\" x=\"60\" y=\"20\" width=\"30\" height=\"40\" fill=\"#ffa500\" b-fgf2co7jyc></rect>\r\n\r\n                        <animate xlink:href=\"#file\" attributeName=\"x\" from=\"10\" to=\"60\" dur=\"2s\" begin=\"0s\" repeatCount=\"indefinite\" b-fgf2co7jyc></animate>\r\n                        <animate xlink:href=\"#file-copy\" attributeName=\"opacity\" from=\"0\" to=\"1\" dur=\"2s\" begin=\"0s\" repeatCount=\"indefinite\" b-fgf2co7jyc></animate></svg></div>\r\n\r\n                ");
                dialogBuilder.OpenComponent<BitProgress>(744);
                dialogBuilder.AddComponentParameter(745, "Circular", true);
                dialogBuilder.AddComponentParameter(746, "ShowPercentNumber", true);
                dialogBuilder.AddComponentParameter(747, "Percent", importPercent);
                dialogBuilder.AddComponentParameter(748, "Thickness", 5);
                dialogBuilder.AddComponentParameter(749, "Radius", 12);
                // The circular bar shows importPercent and is visible only while importVisibility
                // is true. The animation above runs regardless.
                dialogBuilder.AddComponentParameter(750, "Visibility", importVisibility ? BitVisibility.Visible : BitVisibility.Hidden);
                dialogBuilder.CloseComponent();
                dialogBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(751, "\r\n        ");

            // A plain message dialog whose title and text come from dialogTitle and
            // dialogDescription. Its open state is bound the same way as the dialog above, through
            // isDialogOpen.
            builder.OpenComponent<BitDialog>(752);
            builder.AddComponentParameter(753, "Title", dialogTitle);
            builder.AddComponentParameter(754, "Message", dialogDescription);
            builder.AddComponentParameter(755, "IsOpen", isDialogOpen);
            builder.AddComponentParameter(756, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, (bool value) => isDialogOpen = value));
            builder.CloseComponent();
        }
        // Closes the outer section opened at the start, which wraps the overlay and, when not
        // loading, everything else.
        builder.CloseElement();
    }
}
