/*
 * Builds the details panel for either one item or the whole playlist, the body of the
 * copy-progress dialog and three small action icons as render fragments, and reacts to
 * content-action messages. ContentActionEventHandler receives an action with a string array. It
 * copies the array's values into page fields, then takes one of three routes: it publishes a
 * message on pubSubService for a native viewer, it navigates to a viewer route, or it sets
 * isContentLoaded so the page plays the video itself. The details panel asks validationService for
 * the activation detail on every render, so the Views and Watch Time rows follow the licence
 * settings. Every action ends by clearing isLoading2 and re-rendering.
 */
using System.Web;
using Bit.BlazorUI;
using Downloader;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Welsatro.Client.Core.Services;
using Welsatro.Shared;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage : AppPageBase
{
    /// <summary>
    /// Shows item figures when content is set and playlist totals otherwise. Each call uses a fixed
    /// sequence number that Blazor relies on to diff renders. The item branch uses 3–61 and the
    /// playlist branch uses 62–107, so the ranges never overlap; reusing or reordering numbers
    /// makes the diff match the wrong frames.
    /// </summary>
    private RenderFragment metaDataInformation => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "content-details");
        __builder.AddAttribute(2, "b-fgf2co7jyc");
        // Only the item branch has a Content Size row, because the playlist branch reads no size.
        if (content is not null)
        {
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "details-grid");
            __builder.AddAttribute(5, "b-fgf2co7jyc");

            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "detail-item");
            __builder.AddAttribute(8, "b-fgf2co7jyc");
            __builder.OpenComponent<BitIcon>(9);
            __builder.AddComponentParameter(10, "IconName", BitIconName.FileImage);
            __builder.AddComponentParameter(11, "Class", "detail-icon");
            __builder.CloseComponent();
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "b-fgf2co7jyc");
            __builder.AddMarkupContent(14, "<div class=\"detail-label\" b-fgf2co7jyc>Content Size</div>");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class", "detail-value");
            __builder.AddAttribute(17, "b-fgf2co7jyc");
            // FormatBytes receives the size through a null-conditional, so it must accept a
            // missing value.
            __builder.AddContent(18, FormatBytes(content?.ContentSizeInBytes));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.OpenElement(19, "div");
            __builder.AddAttribute(20, "class", "detail-item");
            __builder.AddAttribute(21, "b-fgf2co7jyc");
            __builder.OpenComponent<BitIcon>(22);
            __builder.AddComponentParameter(23, "IconName", BitIconName.History);
            __builder.AddComponentParameter(24, "Class", "detail-icon");
            __builder.CloseComponent();
            __builder.OpenElement(25, "div");
            __builder.AddAttribute(26, "b-fgf2co7jyc");
            __builder.AddMarkupContent(27, "<div class=\"detail-label\" b-fgf2co7jyc>Last Played</div>");
            __builder.OpenElement(28, "div");
            __builder.AddAttribute(29, "class", "detail-value");
            __builder.AddAttribute(30, "b-fgf2co7jyc");
            // A null LastPlayed yields null, which renders as an empty value. Otherwise the date
            // is shown as abbreviated month, two-digit day and four-digit year, with month names
            // from the current culture.
            __builder.AddContent(31, content?.LastPlayed?.ToString("MMM dd, yyyy"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            // The pattern is also true when validationService or its activation detail is null, so
            // the Views row is hidden only when the licence explicitly says NoView.
            if (validationService?.GetActivationDetail()?.EViewsType is not (int)ActivationViewsTypeEnum.NoView)
            {
                __builder.OpenElement(32, "div");
                __builder.AddAttribute(33, "class", "detail-item");
                __builder.AddAttribute(34, "b-fgf2co7jyc");
                __builder.OpenComponent<BitIcon>(35);
                __builder.AddComponentParameter(36, "IconName", BitIconName.View);
                __builder.AddComponentParameter(37, "Class", "detail-icon");
                __builder.CloseComponent();
                __builder.OpenElement(38, "div");
                __builder.AddAttribute(39, "b-fgf2co7jyc");
                __builder.AddMarkupContent(40, "<div class=\"detail-label\" b-fgf2co7jyc>Views</div>");
                __builder.OpenElement(41, "div");
                __builder.AddAttribute(42, "class", "detail-value");
                __builder.AddAttribute(43, "b-fgf2co7jyc");
                // Renders as consumed over allowed; for example 3 and 10 show "3 of 10".
                __builder.AddContent(44, content?.ViewsConsumed);
                __builder.AddContent(45, " of ");
                __builder.AddContent(46, content?.ContentViews);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // As with views, a missing activation detail still shows the row; only NoWatchTime
            // hides it.
            if (validationService?.GetActivationDetail()?.EWatchTimetype is not (int)ActivationWatchTimetypeEnum.NoWatchTime)
            {
                __builder.OpenElement(47, "div");
                __builder.AddAttribute(48, "class", "detail-item");
                __builder.AddAttribute(49, "b-fgf2co7jyc");
                __builder.OpenComponent<BitIcon>(50);
                __builder.AddComponentParameter(51, "IconName", BitIconName.Stopwatch);
                __builder.AddComponentParameter(52, "Class", "detail-icon");
                __builder.CloseComponent();
                __builder.OpenElement(53, "div");
                __builder.AddAttribute(54, "b-fgf2co7jyc");
                __builder.AddMarkupContent(55, "<div class=\"detail-label\" b-fgf2co7jyc>Watch Time</div>");
                __builder.OpenElement(56, "div");
                __builder.AddAttribute(57, "class", "detail-value");
                __builder.AddAttribute(58, "b-fgf2co7jyc");
                // Watch time is stored in seconds, and a null becomes 0, which is TimeSpan.Zero.
                // For example, 3725 becomes a TimeSpan of 1:02:05 before DurationFormat formats
                // it.
                __builder.AddContent(59, DurationFormat(TimeSpan.FromSeconds(content?.WatchTimeConsumed ?? 0)));
                __builder.AddMarkupContent(60, " of ");
                __builder.AddContent(61, DurationFormat(TimeSpan.FromSeconds(content?.AllowedDuration ?? 0)));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(62, "div");
            __builder.AddAttribute(63, "class", "details-grid");
            __builder.AddAttribute(64, "b-fgf2co7jyc");

            __builder.OpenElement(65, "div");
            __builder.AddAttribute(66, "class", "detail-item");
            __builder.AddAttribute(67, "b-fgf2co7jyc");
            __builder.OpenComponent<BitIcon>(68);
            __builder.AddComponentParameter(69, "IconName", BitIconName.History);
            __builder.AddComponentParameter(70, "Class", "detail-icon");
            __builder.CloseComponent();
            __builder.OpenElement(71, "div");
            __builder.AddAttribute(72, "b-fgf2co7jyc");
            __builder.AddMarkupContent(73, "<div class=\"detail-label\" b-fgf2co7jyc>Last Played</div>");
            __builder.OpenElement(74, "div");
            __builder.AddAttribute(75, "class", "detail-value");
            __builder.AddAttribute(76, "b-fgf2co7jyc");
            // In this branch every value comes from playlistDto, so a null playlistDto leaves the
            // values blank rather than throwing.
            __builder.AddContent(77, playlistDto?.LastPlayed?.ToString("MMM dd, yyyy"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            if (validationService?.GetActivationDetail()?.EViewsType is not (int)ActivationViewsTypeEnum.NoView)
            {
                __builder.OpenElement(78, "div");
                __builder.AddAttribute(79, "class", "detail-item");
                __builder.AddAttribute(80, "b-fgf2co7jyc");
                __builder.OpenComponent<BitIcon>(81);
                __builder.AddComponentParameter(82, "IconName", BitIconName.View);
                __builder.AddComponentParameter(83, "Class", "detail-icon");
                __builder.CloseComponent();
                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "b-fgf2co7jyc");
                __builder.AddMarkupContent(86, "<div class=\"detail-label\" b-fgf2co7jyc>Views</div>");
                __builder.OpenElement(87, "div");
                __builder.AddAttribute(88, "class", "detail-value");
                __builder.AddAttribute(89, "b-fgf2co7jyc");
                __builder.AddContent(90, playlistDto?.ViewsConsumed);
                __builder.AddContent(91, " of ");
                // At playlist level the views limit is TotalSubscription, not a per-item view
                // count.
                __builder.AddContent(92, playlistDto?.TotalSubscription);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            if (validationService?.GetActivationDetail()?.EWatchTimetype is not (int)ActivationWatchTimetypeEnum.NoWatchTime)
            {
                __builder.OpenElement(93, "div");
                __builder.AddAttribute(94, "class", "detail-item");
                __builder.AddAttribute(95, "b-fgf2co7jyc");
                __builder.OpenComponent<BitIcon>(96);
                __builder.AddComponentParameter(97, "IconName", BitIconName.Stopwatch);
                __builder.AddComponentParameter(98, "Class", "detail-icon");
                __builder.CloseComponent();
                __builder.OpenElement(99, "div");
                __builder.AddAttribute(100, "b-fgf2co7jyc");
                __builder.AddMarkupContent(101, "<div class=\"detail-label\" b-fgf2co7jyc>Watch Time</div>");
                __builder.OpenElement(102, "div");
                __builder.AddAttribute(103, "class", "detail-value");
                __builder.AddAttribute(104, "b-fgf2co7jyc");
                // The playlist field is named ConsumeWatchTime, unlike the item's
                // WatchTimeConsumed. Both hold seconds and default to 0.
                __builder.AddContent(105, DurationFormat(TimeSpan.FromSeconds(playlistDto?.ConsumeWatchTime ?? 0)));
                __builder.AddMarkupContent(106, " of ");
                __builder.AddContent(107, DurationFormat(TimeSpan.FromSeconds(playlistDto?.AllowedDuration ?? 0)));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
        }

        __builder.CloseElement();
    };

    /// <summary>
    /// Breadcrumb clicks are passed straight to the shared handler from the base page.
    /// </summary>
    private Task OnBreadcrumbItemClick(BitBreadcrumbItem item) => HandleBreadcrumbItemClick(item);

    /// <summary>
    /// Two-way binding callback: when the copy dialog closes itself, isCopyDialogOpen follows so
    /// the next render does not reopen it.
    /// </summary>
    private void CopyFileDialogIsOpenChanged(bool __value) => isCopyDialogOpen = __value;

    /// <summary>
    /// Dialog body that shows copyHeader, fileName and importPercent. New values appear only when
    /// something calls StateHasChanged.
    /// </summary>
    RenderFragment checkCopyFile => __builder2 =>
    {
        __builder2.OpenElement(0, "div");
        __builder2.AddAttribute(1, "class", "importing-container");
        __builder2.AddAttribute(2, "b-fgf2co7jyc");

        __builder2.OpenElement(3, "h1");
        __builder2.AddAttribute(4, "b-fgf2co7jyc");
        __builder2.AddContent(5, copyHeader);
        __builder2.CloseElement();

        __builder2.OpenElement(6, "p");
        __builder2.AddAttribute(7, "b-fgf2co7jyc");
        __builder2.AddContent(8, fileName);
        __builder2.CloseElement();

        // Static looping SVG: one rectangle slides from x=10 to x=60 over 2s while the second
        // fades in, repeating forever. It does not follow the real progress.
        __builder2.AddMarkupContent(9,
            "<div class=\"file-copy-animation\" b-fgf2co7jyc>" +
            "<svg width=\"300\" height=\"100\" xmlns=\"http://www.w3.org/2000/svg\" b-fgf2co7jyc>" +
            "<rect id=\"file\" x=\"10\" y=\"20\" width=\"30\" height=\"40\" fill=\"#4db8ff\" b-fgf2co7jyc></rect>\r\n" +
            "<rect id=\"file-copy\" x=\"60\" y=\"20\" width=\"30\" height=\"40\" fill=\"#ffa500\" b-fgf2co7jyc></rect>\r\n" +
            "<animate xlink:href=\"#file\" attributeName=\"x\" from=\"10\" to=\"60\" dur=\"2s\" begin=\"0s\" repeatCount=\"indefinite\" b-fgf2co7jyc></animate>\r\n" +
            "<animate xlink:href=\"#file-copy\" attributeName=\"opacity\" from=\"0\" to=\"1\" dur=\"2s\" begin=\"0s\" repeatCount=\"indefinite\" b-fgf2co7jyc></animate>" +
            "</svg></div>");

        // The circular ring shows the numeric percent from importPercent, at thickness 5 and
        // radius 12.
        __builder2.OpenComponent<BitProgress>(10);
        __builder2.AddComponentParameter(11, "Circular", true);
        __builder2.AddComponentParameter(12, "ShowPercentNumber", true);
        __builder2.AddComponentParameter(13, "Percent", importPercent);
        __builder2.AddComponentParameter(14, "Thickness", 5);
        __builder2.AddComponentParameter(15, "Radius", 12);
        // The ring is hidden while importVisibility is false, for example before any percent is
        // known.
        __builder2.AddComponentParameter(16, "Visibility", importVisibility ? BitVisibility.Visible : BitVisibility.Hidden);
        __builder2.CloseComponent();

        __builder2.CloseElement();
    };

    /// <summary>
    /// Keeps isDialogOpen in step with the warning dialog that the Warn action opens.
    /// </summary>
    private void DialogIsOpenChanged(bool __value) => isDialogOpen = __value;

    /// <summary>
    /// Each icon fragment is its own render scope, so its sequence numbers start again at 0.
    /// </summary>
    RenderFragment downloadButton => __builder4 =>
    {
        __builder4.OpenComponent<BitIcon>(0);
        __builder4.AddComponentParameter(1, "IconName", BitIconName.Download);
        __builder4.AddComponentParameter(2, "Style", "font-size: 14px; color: blue;");
        __builder4.CloseComponent();
    };

    RenderFragment cancelButton => __builder4 =>
    {
        __builder4.OpenComponent<BitIcon>(0);
        __builder4.AddComponentParameter(1, "IconName", BitIconName.StopSolid);
        __builder4.AddComponentParameter(2, "Style", "font-size: 14px;");
        __builder4.CloseComponent();
    };

    RenderFragment deleteButton => __builder4 =>
    {
        __builder4.OpenComponent<BitIcon>(0);
        __builder4.AddComponentParameter(1, "IconName", BitIconName.Delete);
        __builder4.AddComponentParameter(2, "Style", "font-size: 14px; color: teal;");
        __builder4.CloseComponent();
    };

    /// <summary>
    /// Item1 chooses the action, and Item2 carries position-dependent arguments whose required
    /// length depends on the action. A shorter array throws IndexOutOfRangeException.
    /// </summary>
    private async Task ContentActionEventHandler((ContentActions, string[]) messageArr)
    {
        // Reset first so the in-page player shows only when the Video action sets the flag again.
        // Download progress updates leave it as it is; every other action leaves it hidden.
        if (messageArr.Item1 is not (ContentActions.Progress or ContentActions.UpdateDownloadProgress))
            isContentLoaded = false;
        switch (messageArr.Item1)
        {
            // Warn needs Item2[0] as the title and Item2[1] as the description. It stops the
            // download flag and publishes CLOSE_WINDOW so any open viewer closes behind the
            // dialog.
            case ContentActions.AlertsClose:
            case ContentActions.ShowWarning:
            case ContentActions.Warn:
                isDialogOpen = true;
                dialogTitle = messageArr.Item2[0];
                dialogDescription = messageArr.Item2[1];
                isDownloadStarted = false;
                pubSubService.Publish("CLOSE_WINDOW");
                break;
            // Video needs four entries in this order: source, subtitle URL, thumbnail URL, quiz.
            // On windows the native viewer gets all of them plus content cast to PlayContentDto,
            // which throws if content is another type. On other platforms the page plays the video
            // itself.
            case ContentActions.Play:
            case ContentActions.Video:
                Source = messageArr.Item2[0];
                SubtitleUrl = messageArr.Item2[1];
                ThumbnailUrl = messageArr.Item2[2];
                Quiz = messageArr.Item2[3];
                if (platformName == "windows")
                {
                    pubSubService.Publish("SHOW_NATIVE_VOD_VIEWER",
                        Tuple.Create(Source, SubtitleUrl, ThumbnailUrl, Quiz, (PlayContentDto)content));
                }
                else
                {
                    isContentLoaded = true;
                }

                break;
            // The path is stored in AppConstants.LocalFilePath, because the navigations below pass
            // no file argument. Off the browser, an array with exactly one entry means an exam
            // PDF; for example ["a.pdf"] publishes SHOW_EXAM_PDF, while any longer array opens the
            // native PDF viewer with Source.
            case ContentActions.Html:
            case ContentActions.Pdf:
                Source = messageArr.Item2[0];
                AppConstants.LocalFilePath = Source;
                if (platformName != "browser")
                {
                    if (messageArr.Item2.Length == 1)
                        pubSubService.Publish("SHOW_EXAM_PDF");
                    else
                        pubSubService.Publish("SHOW_NATIVE_PDF_VIEWER", Source);
                }
                else
                {
                    AppConstants.LocalFilePath = Source;
                    // The route carries no parameter, so the path reaches the viewer only through
                    // AppConstants.LocalFilePath.
                    NavigationManager.NavigateTo("/pdfviewer");
                }

                break;
            // Off the browser, the whole argument array goes to the native web viewer, and the
            // inner break ends the case. In the browser, Item2[1] is compared with the Exe media
            // type name, so the array needs two entries.
            case ContentActions.Link:
            case ContentActions.OtherType:
                Source = messageArr.Item2[0];
                if (platformName != "browser")
                {
                    pubSubService.Publish("SHOW_NATIVE_WEB_VIEWER", messageArr.Item2);
                    break;
                }

                // For example, ["x", "Exe"] navigates straight to the source address. Any other
                // type is opened through /htmlviewer with the path in AppConstants.
                if (platformName == "browser" && EMediaType.Exe.ToString() == messageArr.Item2[1])
                    NavigationManager.NavigateTo(Source);
                else
                {
                    AppConstants.LocalFilePath = Source;
                    NavigationManager.NavigateTo("/htmlviewer");
                }

                break;
            // Exam and LiveSession cast content to their specific DTO types, so content must
            // already hold that type or the cast throws InvalidCastException.
            case ContentActions.Exam:
                await ShowExam((PlayExamDto)content);
                break;
            case ContentActions.LiveSession:
                await ShowLiveSession((PlayLiveSessionDto)content);
                break;
            case ContentActions.ShowLoginDialog:
                // After signing in, the return URL brings the user back to the root page.
                NavigationManager.NavigateTo("/sign-in?return-url=/");
                break;
            // Needs three entries: a question Guid, a content Guid and a numeric flag. The content
            // id is saved in carrierService for the next page. A flag of 0 opens the init exam,
            // and any other number opens the theory exam. Guid.Parse and Convert.ToInt16 throw on
            // malformed text.
            case ContentActions.ZeroGravity:
            case ContentActions.OpenInitExam:
                var downloadedQuestionId = messageArr.Item2[0];
                carrierService.ContentId = Guid.Parse(messageArr.Item2[1]);
                if (Convert.ToInt16(messageArr.Item2[2]) == 0)
                    NavigationManager.NavigateTo($"init-exam/{Guid.Parse(downloadedQuestionId)}");
                else
                    NavigationManager.NavigateTo($"/theory-exam/{Guid.Parse(downloadedQuestionId)}");

                break;
            // Needs an integer item id and a percent. For example, ["42","100"] finds item 42 and
            // marks it complete. SingleOrDefault throws if two items share the id, and an unknown
            // id is ignored.
            case ContentActions.Progress:
            case ContentActions.UpdateDownloadProgress:
                var downloadContent = playContentDtos?.SingleOrDefault(c => c.Id == Convert.ToInt32(messageArr.Item2[0]));
                if (downloadContent is null) break;
                downloadContent.DownloadProgress = Convert.ToDouble(messageArr.Item2[1]);
                // Completion requires exactly 100, so a final report such as 99.9 leaves the item
                // shown as in progress.
                if (downloadContent.DownloadProgress == 100)
                {
                    isDownloadStarted = false;
                    downloadContent?.DOWNLOADSTATE.Completed();
                    // Status holds the enum name as text, here "Completed".
                    downloadContent.Status = DownloadStatus.Completed.ToString();
                }

                StateHasChanged();
                break;
        }

        // Runs after every action, including any action value the switch does not match, so the
        // loading state always clears.
        isLoading2 = false;
        StateHasChanged();
    }
}
