/*
 * The native meeting SDK that App asks to join and leave a meeting (the ZOOM_MEETING_ANDROID and
 * CLOSE_MEETING messages). Only the Android build has an implementation; no file here holds one.
 */
namespace Welsatro.Client.Maui;

public interface IZoomSDKService
{
    void JoinMeeting(string? meetingNumber, string? meetingPassword, string? meetingName);

    void StopMeeting();
}
