/*
 * Names for messages published and subscribed inside the app, covering session and profile
 * changes, content logging and playback, downloads, meetings, exams and app lifecycle. Each value
 * is spelled the same as its constant name, so a publisher and its subscriber match by plain,
 * case-sensitive string comparison.
 */
namespace Welsatro.Shared.Services;

public class SharedPubSubMessages
{
    /// <summary>
    /// Sits apart from the rest and signals that dashboard data has changed.
    /// </summary>
    public const string DASHBOARD_DATA_CHANGED = "DASHBOARD_DATA_CHANGED";
    
    public const string SESSION_REVOKED = "SESSION_REVOKED";
    public const string PROFILE_UPDATED = "PROFILE_UPDATED";
    public const string LOG_CONTENT = "LOG_CONTENT";
    public const string PLAY_NEXT = "PLAY_NEXT";
    public const string STOP_LOGGING = "STOP_LOGGING";
    public const string MARK_STATE = "MARK_STATE";
    public const string DOWNLOAD = "DOWNLOAD";
    public const string PAUSE = "PAUSE";
    public const string RESUME = "RESUME";
    public const string STOP = "STOP";
    public const string DELETE = "DELETE";
    public const string INVALIDATE = "INVALIDATE";
    public const string NAVIGATE_TO_ZOOM_MEETING_WITH_EXTERNAL_LINK = "NAVIGATE_TO_ZOOM_MEETING_WITH_EXTERNAL_LINK";
    public const string BACK_BTN_PRESSED = "BACK_BTN_PRESSED";
    public const string CLOSE_WINDOW = "CLOSE_WINDOW";
    public const string MEETING_STARTED = "MEETING_STARTED";
    public const string CLOSE_VIDEO = "CLOSE_VIDEO";
    public const string UPDATE_CONTENT = "UPDATE_CONTENT";
    public const string MEETING_CLOSED = "MEETING_CLOSED";
    public const string START_EXAM = "START_EXAM";
    /// <summary>
    /// This name is separate from START_EXAM, so a subscriber to one is not triggered by the other.
    /// </summary>
    public const string START_EXAM2 = "START_EXAM2";
    public const string CLOSE_EXAM = "CLOSE_EXAM";
    public const string FINISH_EXAM = "FINISH_EXAM";
    public const string EXAM_DETAILS = "EXAM_DETAILS";
    public const string SECTION_TIMER = "SECTION_TIMER";
    public const string CLOSE_APP = "CLOSE_APP";
    public const string APP_VERSION = "APP_VERSION";
    public const string SHOW_EXAM_PDF = "SHOW_EXAM_PDF";
    public const string BACK_TO_EXAM_REPORT = "BACK_TO_EXAM_REPORT";
}
