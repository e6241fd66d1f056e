/*
 * Runs an embedded script player for one content item and reloads it when the content URLs change
 * or the previous video has ended, passing the source, quiz, thumbnails and subtitles and then
 * seeking to the saved position. The player calls back into PlayerjsEvents, which keeps a running
 * event log and publishes screen-protection, logging, next-item and back messages. It also records
 * the playback time in PlayContentDto.SeekTo and keeps the audio-track list that the dropdown
 * shows. The DotNetObjectReference made in OnInitAsync is passed to both script registrations, so
 * PlayVideo does nothing before initialization.
 */
using System.Security.Claims;
using System.Text.Json;
using System.Runtime.InteropServices.JavaScript;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Welsatro.Shared.Dtos.Playlists;
using Welsatro.Client.Core.Services.Contracts;

namespace Welsatro.Client.Core.Components.Pages.Players;

public partial class VodPlayer
{
    #region Parameters
    [Parameter]
    public string Source { get; set; } = default!;

    [Parameter]
    public string QuizJson { get; set; } = default!;

    [Parameter]
    public string Thumbnails { get; set; } = default!;

    [Parameter]
    public string? SubtitleUrl { get; set; } = default!;

    [Parameter]
    public PlayContentDto PlayContentDto { get; set; } = default!;
    #endregion

    #region Properties
    private string Event = "";
    private string _log = string.Empty;
    [AutoInject] private IBitDeviceCoordinator deviceCoordinator = default!;
    private bool _disposed;
    /// <summary>
    /// primaryUrl and openContentUrl hold the URL pair last sent to the player, so a parameter pass
    /// with the same content does not reload it.
    /// </summary>
    private string primaryUrl = default!;
    private string openContentUrl = default!;
    private bool videoEnded;
    private bool paused;
    private DotNetObjectReference<VodPlayer>? _dotnetObj = default!;
    private string device = default!;
    private int seek = default!;

    private int UserId { get; set; }

    // Audio track selection
    private List<AudioTrack> _audioTracks = new();
    private int _currentAudioTrack = 0;
    #endregion

    #region Events

    protected override async Task OnParamsSetAsync()
    {
        // Reloads when the source is set and either URL differs from the stored pair, or when the
        // last video ended, even if the URLs are unchanged.
        if ((!string.IsNullOrEmpty(Source)
            && (PlayContentDto.ContentDownloadFilePrimaryUrl != primaryUrl
            || PlayContentDto.ContentDownloadFileFallback1Url != openContentUrl))
            || videoEnded)
        {
            videoEnded = false;
            primaryUrl = PlayContentDto.ContentDownloadFilePrimaryUrl;
            openContentUrl = PlayContentDto.ContentDownloadFileFallback1Url;
            await Task.Delay(300);
            await PlayVideo();
            await base.OnParamsSetAsync();
        }
    }

	protected override async Task OnInitAsync()
    {
        device = await deviceCoordinator.GetPlatformNameAsync();
        //getting current Authenticated user
        UserId = (await AuthManager.GetAuthenticationStateAsync()).User.GetUserId();
        _dotnetObj = DotNetObjectReference.Create(this);
        // If the saved position is within 10 seconds of the end, the DTO's SeekTo is reset to 0,
        // e.g. duration 600 and SeekTo 595 give 5.
        if ((PlayContentDto.ContentDurationInSeconds - PlayContentDto.SeekTo) <= 10)
        {
            PlayContentDto.SeekTo = 0;
        }
        seek = PlayContentDto.SeekTo;
		await base.OnInitAsync();
    }
    protected override async Task OnAfterFirstRenderAsync() { }
    private async Task PlayVideo()
    {
        try
        {
            if (_dotnetObj is null)
            {
                return;
            }
            // The element id must match the player div in the markup, and the reference lets
            // script call PlayerjsEvents and OnBackButtonPressed; the seek is sent only after init
            // has been awaited.
            await JSRuntime.InvokeVoidAsync("BitPlayerJSUtils.init", _dotnetObj, "playerjs-player", Source, UserId, QuizJson, Thumbnails, SubtitleUrl);
            await JSRuntime.InvokeVoidAsync("historyListener.registerBackButtonListener", _dotnetObj);
            await JSRuntime.InvokeVoidAsync("BitPlayerJSUtils.seek", seek);
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Every branch is checked on its own for each event, and StateHasChanged at the end re-renders
    /// after the call from script.
    /// </summary>
    [JSInvokable("PlayerjsEvents")]
    public void PlayerjsEvents(string e, string id, object data)
    {
        // Each entry is prepended, so the newest event comes first.
        _log = new string($"[{DateTimeOffset.Now.ToString("HH:mm:ss")}] event: {e}, id: {id}, data:{data}\n{_log}");
        if (e.Equals("start"))
        {
            PubSubService.Publish("PROTECT_SCREEN", true);
            //starting trace log
            PubSubService.Publish("LOG_CONTENT", PlayContentDto.ContentId);
        }
        if (e.Equals("pause") || e.Equals("userpause"))
        {
            //stoping trace log
            PubSubService.Publish("STOP_LOGGING");
            paused = true;
        }
        // The paused flag makes play restart logging only after a pause, since start has already
        // published LOG_CONTENT.
        if (e.Equals("play") && paused)
        {
            paused = false;
            PubSubService.Publish("LOG_CONTENT");
        }
        if (e.Equals("end") || e.Equals("loaderror") || e.Equals("error") || e.Equals("stop"))
        {
            //stoping trace log
            PubSubService.Publish("STOP_LOGGING", PlayContentDto.ContentId);
            if (e.Equals("end"))
            {
                // Setting videoEnded makes the next OnParamsSetAsync reload the player.
                videoEnded = true;
                PubSubService.Publish("PLAY_NEXT");
            }
        }
        if (e.Equals("time"))
        {
            // Time arrives as seconds and is cut to whole seconds, e.g. 42.7 becomes 42.
            PlayContentDto.SeekTo = (int)Convert.ToDouble(data.ToString(), System.Globalization.CultureInfo.InvariantCulture);
        }
        if (e.Equals("back"))
        {
            // On windows a message is published, while other platforms step back in browser
            // history.
            if (device == "windows")
            {
                PubSubService.Publish("BACK_BTN_PRESSED");
            }
            else if(device != "windows")
            {
                _ = JSRuntime.InvokeVoidAsync("history.back");
            }
                
        }
        
        // Handle audio track events
        if (e.Equals("audioTracksUpdated"))
        {
            HandleAudioTracksUpdated(data);
        }
        if (e.Equals("audioTrackSwitched"))
        {
            HandleAudioTrackSwitched(data);
        }
        
        StateHasChanged();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Replaces the whole list, and each element needs id, label and language properties. A null
    /// label becomes "Track n+1", so id 0 gives "Track 1". Data that is not a JsonElement leaves
    /// the list unchanged.
    /// </summary>
    private void HandleAudioTracksUpdated(object data)
    {
        // Parse audio tracks data
        if (data is JsonElement element)
        {
            _audioTracks.Clear();
            foreach (var trackElement in element.EnumerateArray())
            {
                _audioTracks.Add(new AudioTrack
                {
                    Id = trackElement.GetProperty("id").GetInt32(),
                    Label = trackElement.GetProperty("label").GetString() ?? $"Track {trackElement.GetProperty("id").GetInt32() + 1}",
                    Language = trackElement.GetProperty("language").GetString() ?? "unknown"
                });
            }
        }
    }

    private void HandleAudioTrackSwitched(object data)
    {
        // Update current track selection
        if (data is JsonElement element)
        {
            // Keeps the dropdown value in step with the track the player reports.
            _currentAudioTrack = element.GetProperty("id").GetInt32();
        }
    }

    /// <summary>
    /// Runs on a dropdown selection, and the player then reports the change through
    /// audioTrackSwitched.
    /// </summary>
    private async Task SwitchAudioTrack(int trackId)
    {
        // Call Player.js API to switch audio track
        await JSRuntime.InvokeVoidAsync("BitPlayerJSUtils.setAudioTrack", trackId);
    }

    protected async override ValueTask DisposeAsync(bool disposing)
    {
        await base.DisposeAsync(disposing);
        // Base disposal runs first, and the messages are published only when disposing is true.
        if (_disposed || !disposing) return;
        PubSubService.Publish("STOP_LOGGING", PlayContentDto.ContentId);
        PubSubService.Publish("PROTECT_SCREEN", false);
        _dotnetObj?.Dispose();
        _disposed = true;
    }

    /// <summary>
    /// Called from the script listener registered in PlayVideo, and it branches by device just as
    /// the back event does.
    /// </summary>
    [JSInvokable]
    public void OnBackButtonPressed()
    {
        if (device == "windows")
        {
            PubSubService.Publish("BACK_BTN_PRESSED");
        }
        else if (device != "windows")
        {
            _ = JSRuntime.InvokeVoidAsync("history.back");
        }
    }

    #endregion
}

/// <summary>
/// In the dropdown, Id is the value field and Label is the shown text.
/// </summary>
public class AudioTrack
{
    public int Id { get; set; }
    public string Label { get; set; } = string.Empty;
    public string Language { get; set; } = string.Empty;
}
