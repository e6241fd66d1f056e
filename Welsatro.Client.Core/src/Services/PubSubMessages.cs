/*
 * The messages that a host's windows subscribe to, each equal to what the pages publish for that job.
 */
namespace Welsatro.Client.Core.Services;

public static class PubSubMessages
{
    public const string RESTART_APP = nameof(RESTART_APP);
    public const string SET_SECURE_MODE = "PROTECT_SCREEN";
    public const string OPEN_MESSENGER = "SHOW_NATIVE_PDF_VIEWER";
    public const string OPEN_WINDOW_ZOOM = "SHOW_NATIVE_WEB_VIEWER";
    public const string OPEN_PLAYBACK_WINDOW = "SHOW_NATIVE_VOD_VIEWER";
    public const string START_STUDIO_CALL = "SHOW_ZOOM_MEETING_VIEWER";
    public const string CALL_REQUESTED = "START_EXAM";
    public const string OPEN_EXAM_WINDOW = "START_EXAM2";
    public const string OPEN_PDF_VIEWER_WINDOW = "SHOW_EXAM_PDF";
    public const string CLOSE_ALL_WINDOWS = "CLOSE_WINDOW";
    public const string OPEN_EXTERNAL_URL = nameof(OPEN_EXTERNAL_URL);
    public const string CHANGE_WINDOW_TITLE = nameof(CHANGE_WINDOW_TITLE);

    public const string ExamPauseForSuspend = "CLOSE_EXAM";
    public const string ExamCommitCandidatedAnswers = WelsatroCommonConstants.AppMessageBusKeys.FinishExam;
    public const string ExamCommitCandidatedAnswersOnExitPage = "BACK_TO_EXAM_REPORT";
    public const string ExamLoadResultPage = "EXAM_DETAILS";
}
