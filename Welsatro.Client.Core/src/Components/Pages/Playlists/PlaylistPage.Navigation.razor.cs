using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.EntityFrameworkCore;

using Welsatro.Client.Core.Data;
using Welsatro.Shared.Dtos.ContentSpace;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Shared.Enums;
using Welsatro.Shared.Resources;

using Bit.BlazorUI;
using BlazorApplicationInsights;
using BlazorApplicationInsights.Interfaces;
using System.IO.Compression;
using System.Net.Http.Json;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Components.Authorization;
using Welsatro.Shared.Dtos.Content;
using Welsatro.Shared.Dtos.SerialKeyActivation;
using Welsatro.Shared.Dtos;
using Microsoft.Extensions.Localization;

namespace Welsatro.Client.Core.Components.Pages.Playlists;

public partial class PlaylistPage : AppPageBase
{
    private async Task NavigateTo(PlayContentDto gridContentItem)
        => await RenderContent(gridContentItem);

    private async Task NavigateTo(PlayExamDto examItem)
        => await ReloadPlaylist(examItem.Guid);

    private async Task ShowExamReport(PlayExamDto showReportExam)
    {
        currentExamGuid = showReportExam.Guid;
        currentTentId = showReportExam.TenantId;
        ShowExamDetail = true;
        await Task.Delay(100);
        StateHasChanged();
    }

    private async Task GoToTheoryExamGrid(PlayExamDto examItem)
    {
        currentExamGuid = examItem.Guid;
        ShowTheoryExamQuestion = true;
        await Task.Delay(100);
        StateHasChanged();
    }

    private async Task NavigateTo(PlayLiveSessionDto liveItem) => await ReloadPlaylist(liveItem.Guid);
    private async Task<string> RenderContentItem(PlayContentDto item)
        => (EContentType?)item.ContentType is EContentType.HtmlContent
            ? "<i class='welsatro-icon welsatro-icon-live-2' ></i>"
            : "<i class='welsatro-icon welsatro-icon-live-2'></i>";


    RenderFragment ContentTitle(PlayContentDto gridContentItem) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "content-type-icon");
        if (gridContentItem?.ContentEMediaType == EMediaType.Video
            || gridContentItem?.ContentEMediaType == EMediaType.Audio)
        {
            builder.OpenComponent<BitIcon>(2);
            builder.AddComponentParameter(3, "IconName", BitIconName.MSNVideos);
            builder.CloseComponent();
        }
        else if (gridContentItem?.ContentEMediaType == EMediaType.Pdf)
        {
            builder.OpenComponent<BitIcon>(4);
            builder.AddComponentParameter(5, "IconName", BitIconName.PDF);
            builder.CloseComponent();
        }
        else if (gridContentItem?.ContentEMediaType == EMediaType.Html)
        {
            builder.OpenComponent<BitIcon>(6);
            builder.AddComponentParameter(7, "IconName", BitIconName.FileHTML);
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenComponent<BitStack>(8);
        builder.AddComponentParameter(9, "Horizontal", true);
        builder.AddComponentParameter(10, "Gap", "1rem");
        builder.AddComponentParameter(11, "VerticalAlign", BitAlignment.Center);
        builder.AddComponentParameter(12, "HorizontalAlign", BitAlignment.End);
        builder.AddComponentParameter(13, "Style", "flex-grow: 1; justify-content: flex-end;");
        builder.AddAttribute(14, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenElement(15, "div");
            stackBuilder.AddAttribute(16, "class", "content-title-wrapper");
            stackBuilder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateTo(gridContentItem)));
            stackBuilder.OpenElement(18, "h4");
            stackBuilder.AddAttribute(19, "class", "content-title");
            stackBuilder.AddContent(20, gridContentItem.ContentName);
            stackBuilder.CloseElement();
            if (playlistDto.EVisibility != EVisibility.Private)
            {
                stackBuilder.OpenComponent<BitIcon>(21);
                stackBuilder.AddComponentParameter(22, "IconName", GetVisibilityIcons(gridContentItem.EVisibility));
                stackBuilder.AddComponentParameter(23, "Class", "visibility-icon");
                stackBuilder.AddComponentParameter(24, "Style", "font-size: 15px;");
                stackBuilder.CloseComponent();
            }
            stackBuilder.CloseElement();

            if (platformName != "browser" && !carrierService.IsPublic)
            {
                if (gridContentItem?.ContentEMediaType == EMediaType.Video || gridContentItem?.ContentEMediaType == EMediaType.Audio)
                {
                    stackBuilder.OpenComponent<BitButton>(25);
                    stackBuilder.AddComponentParameter(26, "Style", "width: 32px; height: 32px; border-radius: 50%; background-color: transparent; padding: 0; border: none;");
                    stackBuilder.AddComponentParameter(27, "OnClick", EventCallback.Factory.Create<bool>(this, () =>
                    {
                        if (!isDownloadStarted)
                        {
                            isDownloadStarted = true;
                            pubSubService.Publish("DOWNLOAD", gridContentItem);
                        }
                        else
                        {
                            isDialogOpen = true;
                            dialogTitle = new string(AppStrings.DownloadInProgress);
                            dialogDescription = new string(AppStrings.DownloadInProgressMsg);
                        }
                    }));
                    stackBuilder.AddComponentParameter(28, "Visibility", gridContentItem.IsDownloadBtnVisible ? BitVisibility.Visible : BitVisibility.Collapsed);
                    stackBuilder.AddAttribute(29, "ChildContent", (RenderFragment)(buttonBuilder =>
                    {
                        buttonBuilder.OpenElement(30, "div");
                        buttonBuilder.AddAttribute(31, "style", "display: flex; justify-content: center; align-items: center; width: 35px; height: 35px; background-color: transparent; border-radius: 50%;");
                        buttonBuilder.OpenComponent<BitIcon>(32);
                        buttonBuilder.AddComponentParameter(33, "IconName", "SaveToMobile");
                        buttonBuilder.AddComponentParameter(34, "Style", "font-size: 20spx; color: dimgray; background-color: transparent;");
                        buttonBuilder.CloseComponent();
                        buttonBuilder.CloseElement();
                    }));
                    stackBuilder.CloseComponent();
                }

                stackBuilder.OpenComponent<BitButton>(35);
                stackBuilder.AddComponentParameter(36, "Style", "width: 32px; height: 32px; border-radius: 50%; background-color:transparent; padding: 0; border: none;");
                stackBuilder.AddComponentParameter(37, "OnClick", EventCallback.Factory.Create<bool>(this, () => { pubSubService.Publish("STOP", gridContentItem); }));
                stackBuilder.AddComponentParameter(38, "Visibility", gridContentItem.IsStopBtnVisible ? BitVisibility.Visible : BitVisibility.Collapsed);
                stackBuilder.AddAttribute(39, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.OpenElement(40, "div");
                    buttonBuilder.AddAttribute(41, "style", "display: flex; justify-content: center; align-items: center; width: 35px; height: 35px; background-color: transparent; border-radius: 50%;");
                    buttonBuilder.OpenComponent<BitIcon>(42);
                    buttonBuilder.AddComponentParameter(43, "IconName", "StatusErrorFull");
                    buttonBuilder.AddComponentParameter(44, "Style", "font-size: 20spx; color: dimgray; background-color: transparent;");
                    buttonBuilder.CloseComponent();
                    buttonBuilder.CloseElement();
                }));
                stackBuilder.CloseComponent();

                stackBuilder.OpenComponent<BitButton>(45);
                stackBuilder.AddComponentParameter(46, "Style", "width: 32px; height: 32px; border-radius: 50%; background-color: transparent; padding: 0; border: none;");
                stackBuilder.AddComponentParameter(47, "OnClick", EventCallback.Factory.Create<bool>(this, () => { pubSubService.Publish("DELETE", gridContentItem); }));
                stackBuilder.AddComponentParameter(48, "Visibility", gridContentItem.IsDeleteBtnVisible ? BitVisibility.Visible : BitVisibility.Collapsed);
                stackBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.OpenElement(50, "div");
                    buttonBuilder.AddAttribute(51, "style", "display: flex; justify-content: center; align-items: center; width: 35px; height: 35px; background-color: transparent; border-radius: 50%;");
                    buttonBuilder.OpenComponent<BitIcon>(52);
                    buttonBuilder.AddComponentParameter(53, "IconName", "Delete");
                    buttonBuilder.AddComponentParameter(54, "Style", "font-size: 20spx; color: dimgray; background-color: transparent;");
                    buttonBuilder.CloseComponent();
                    buttonBuilder.CloseElement();
                }));
                stackBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    };

#if PLAYLISTPAGE_OTHER_VERSION // from another version of the page: nothing here calls it, and it needs PlayExamDto members and helpers that exist nowhere
    RenderFragment RenderExamItem(PlayExamDto examItem) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "content-title-wrapper");
        builder.AddAttribute(2, "style", "");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateTo(examItem)));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "content-type-icon");
        builder.OpenComponent<BitIcon>(6);
        builder.AddComponentParameter(7, "IconName", BitIconName.Education);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "content-title-wrapper");
        builder.OpenElement(10, "h4");
        builder.AddAttribute(11, "style", "display: inline-block;");

        var borderStyle = examItem.SessionId is null ? "#ccc" : "#e63946";

        builder.OpenElement(12, "span");
        builder.AddAttribute(13, "style", $"border:1px solid {borderStyle}; padding: 2px;");
        if (examItem.IsContentComplete)
        {
            if (examItem.SessionEMark is int mark)
            {
                builder.AddContent(14, $"کسب {mark} از {examItem.TotalContentMark}");
            }
            else
            {
                builder.AddContent(15, examItem.TotalContentMark);
            }
        }
        else
        {
            builder.AddContent(16, examItem.TotalContentMark);
        }
        builder.CloseElement();

        if (examItem.IsContentComplete is false && examItem.ContentStartDateTime is not null)
        {
            builder.OpenElement(17, "small");
            builder.AddContent(18, "شروع آزمون از تاریخ ");
            builder.AddContent(19, examItem.ContentStartDateTime.UtcToPersianDateTimeString());
            builder.CloseElement();
        }

        builder.AddContent(20, examItem.ContentName);

        if (examItem.IsContentComplete is false && examItem.ContentEndDateTime is not null)
        {
            builder.OpenElement(21, "small");
            if (examItem.SessionId is null)
            {
                builder.AddContent(22, "پایان آزمون در تاریخ ");
                builder.AddContent(23, examItem.ContentEndDateTime.UtcToPersianDateTimeString());
            }
            else
            {
                var finishDate = examItem.SessionStartDateTime.Value + examItem.ContentDuration;
                builder.AddContent(24, $"(بروزرسانی: {finishDate.UtcToPersianDateTimeString()})");
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<BitStack>(25);
        builder.AddComponentParameter(26, "Horizontal", true);
        builder.AddComponentParameter(27, "VerticalAlign", BitAlignment.Center);
        builder.AddComponentParameter(28, "HorizontalAlign", BitAlignment.End);
        builder.AddComponentParameter(29, "Style", "flex-grow: 1; justify-content: flex-end;");
        builder.AddAttribute(30, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<BitContextualMenu>(31);
            stackBuilder.AddComponentParameter(32, "Visibility", examItem.IsAccessAllowed is false ? BitVisibility.Collapsed : BitVisibility.Visible);
            stackBuilder.AddAttribute(33, "Template", (RenderFragment)(menuBuilder =>
            {
                menuBuilder.OpenComponent<BitContextualMenuItem>(34);
                menuBuilder.AddComponentParameter(35, "Text", examItem.ContentName);
                menuBuilder.AddComponentParameter(36, "OnClick", EventCallback.Factory.Create(this, () => NavigateTo(examItem)));
                menuBuilder.CloseComponent();

                if (examItem.SessionId is not null)
                {
                    menuBuilder.OpenComponent<BitContextualMenuItem>(37);
                    menuBuilder.AddComponentParameter(38, "Text", "گزارش آزمون");
                    menuBuilder.AddComponentParameter(39, "Visibility", showTheoricalExamReport ? BitVisibility.Visible : BitVisibility.Collapsed);
                    menuBuilder.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create(this, () => ShowExamReport(examItem)));
                    menuBuilder.CloseComponent();

                    menuBuilder.OpenComponent<BitContextualMenuItem>(41);
                    menuBuilder.AddComponentParameter(42, "Text", "کارنامه آزمون");
                    menuBuilder.AddComponentParameter(43, "Visibility", showTheoricalExamReport ? BitVisibility.Visible : BitVisibility.Collapsed);
                    menuBuilder.AddComponentParameter(44, "OnClick", EventCallback.Factory.Create(this, () => GoToTheoryExamGrid(examItem)));
                    menuBuilder.CloseComponent();
                }
            }));
            stackBuilder.AddAttribute(45, "ChildContent", (RenderFragment)(menuBuilder =>
            {
                menuBuilder.OpenElement(46, "div");
                menuBuilder.AddAttribute(47, "style", "display: flex; justify-content: center; align-items: center; width: 35px; height: 35px; background-color: transparent; border-radius: 50%;");
                menuBuilder.OpenComponent<BitIcon>(48);
                menuBuilder.AddComponentParameter(49, "IconName", BitIconName.MoreVertical);
                menuBuilder.CloseComponent();
                menuBuilder.CloseElement();
            }));
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    };
#endif

    RenderFragment RenderLiveItem(PlayLiveSessionDto liveItem) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "content-title-wrapper");
        builder.AddAttribute(2, "style", "");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateTo(liveItem)));

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "content-type-icon");
        switch (liveItem.EStateType)
        {
            case EStateType.NotStarted:
                builder.OpenComponent<BitIcon>(6);
                builder.AddComponentParameter(7, "IconName", BitIconName.StatusCircleCheckmark);
                builder.CloseComponent();
                break;
            case EStateType.Started:
                builder.OpenComponent<BitIcon>(8);
                builder.AddComponentParameter(9, "IconName", BitIconName.Camera);
                builder.CloseComponent();
                break;
            case EStateType.Finished:
                builder.OpenComponent<BitIcon>(10);
                builder.AddComponentParameter(11, "IconName", BitIconName.StatusCircleErrorX);
                builder.CloseComponent();
                break;
            default:
                break;
        }
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "content-title-wrapper");
        builder.OpenElement(14, "h4");
        builder.AddAttribute(15, "style", "display: inline-block;");
        builder.AddContent(16, liveItem.Title);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    };

    private async Task<bool> CheckMultipleScreensAsync()
    {
        try
        {
            var screenCount = await bitDeviceCoordinator.GetScreenCountAsync();
            var activationDetail = validationService.GetActivationDetail();
            if (activationDetail?.AllowedSecondScreen != true && screenCount > 1)
                return true;

            if (platformName == "windows")
            {
                if (bitDeviceCoordinator.IsRemoteDesktop()
                    || bitDeviceCoordinator.IsRunningInVirtualMachineAsync()
                    || bitDeviceCoordinator.HasMultipleScreensAsync())
                    return true;
            }

            if (await bitDeviceCoordinator.IsVirtualizedEnvironmentAsync())
                return true;

            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private async Task<List<CommentListEntity>> LoadComments()
    {
        try
        {
            var request = new CommentListRequestDto
            {
                ContentId = content.Guid,
                TenantId = content.TenantId
            };
            var result = await contentCommentsController.GetContentComment(request, default);
            var comments = result?.Items?.OrderByDescending(e => e.CommentTime).ToList() ?? new List<CommentListEntity>();

            if (!showAllComments)
                return comments.Take(5).ToList();

            return comments;
        }
        catch (Exception)
        {
            return new List<CommentListEntity>();
        }
    }

    public async Task HandleScroll()
    {
        await Task.Delay(100);
        isScrolled = await oldJsRuntime.InvokeAsync<bool>("isScrolledPastTarget", "PlaylistHeaderDivId");

        StateHasChanged();
    }

    
}
