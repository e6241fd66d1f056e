// The page-side functions that the components call through IJSRuntime.
window.App = {
    applyTheme: function (isDark) {
        document.body.classList.toggle('dark', isDark);
    }
};

// A step back while the course player is shown goes to the player (VodPlayer.OnBackButtonPressed), once: the step the
// player then takes itself, and steps once its video has left the page, are the page's own.
window.historyListener = {
    registerBackButtonListener: function (dotNetRef) {
        var video = BitPlayerJSUtils.video;
        window.addEventListener('popstate', function listener() {
            window.removeEventListener('popstate', listener);
            if (video.isConnected) dotNetRef.invokeMethodAsync('OnBackButtonPressed');
        });
    }
};

window.isScrolledPastTarget = function (id) {
    var element = document.getElementById(id);
    return !!element && element.getBoundingClientRect().bottom < 0;
};

// The course player (VodPlayer): an HTML5 video in the element named, started as it is given, with the subtitles given
// as "[Label]url,…".
// Its events go back to PlayerjsEvents(event, id, data) as the player names them: start, play, pause, time (whole
// seconds), end, error and the audio tracks.
window.BitPlayerJSUtils = {
    init: function (dotNetRef, id, source, userId, quizJson, thumbnails, subtitleUrl) {
        var send = function (e, data) { dotNetRef.invokeMethodAsync('PlayerjsEvents', e, id, data === undefined ? '' : data); };
        var video = document.createElement('video');
        video.controls = true;
        video.autoplay = true;
        video.style.width = '100%';
        (subtitleUrl || '').replace(/\[([^\]]*)\]([^,]+)/g, function (_, label, url) {
            var track = document.createElement('track');
            track.kind = 'subtitles'; track.label = label; track.src = url;
            video.appendChild(track);
        });
        var started = false, second = -1;
        video.addEventListener('play', function () { if (!started) { started = true; send('start'); } send('play'); });
        video.addEventListener('pause', function () { if (!video.ended) send('pause'); });
        video.addEventListener('ended', function () { send('end'); });
        video.addEventListener('error', function () { send('error', video.error ? video.error.message : ''); });
        video.addEventListener('timeupdate', function () {
            if (Math.floor(video.currentTime) !== second) { second = Math.floor(video.currentTime); send('time', video.currentTime); }
        });
        video.addEventListener('loadedmetadata', function () {
            if (video.audioTracks && video.audioTracks.length > 1) {
                send('audioTracksUpdated', Array.from(video.audioTracks).map(function (t, i) { return { id: i, label: t.label || null, language: t.language || null }; }));
            }
        });
        video.src = source;
        document.getElementById(id).replaceChildren(video);
        BitPlayerJSUtils.video = video;
        BitPlayerJSUtils.send = send;
    },
    seek: function (seconds) {
        var video = BitPlayerJSUtils.video;
        if (video.readyState > 0) video.currentTime = seconds;
        else video.addEventListener('loadedmetadata', function () { video.currentTime = seconds; }, { once: true });
    },
    setAudioTrack: function (trackId) {
        var tracks = BitPlayerJSUtils.video.audioTracks;
        for (var i = 0; tracks && i < tracks.length; i++) tracks[i].enabled = i === trackId;
        BitPlayerJSUtils.send('audioTrackSwitched', { id: trackId });
    }
};
