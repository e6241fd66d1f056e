/*
 * Action codes. The uppercase members from ERROR take 0 through 6 in order, the negatives mark
 * navigation and progress, and the mixed-case members run from 7 to 24.
 */
namespace Welsatro.Shared.Enums
{
    public enum ContentActions
    {
        ERROR = 0,
        VIDEO,
        PDF,
        HTML,
        EXAM,
        LIVE_SESSION,
        EXAM_TEMPLATE,
        NAVIGATE = -1,
        PROGRESS = -2,
        AlertsClose = 7,
        Play = 8,
        Html = 9,
        Link = 10,
        /// <summary>
        /// Pdf is 11 while PDF is 2, so the two casings are different values.
        /// </summary>
        Pdf = 11,
        Video = 12,
        Exam = 13,
        LiveSession = 14,
        Progress = 15,
        SurveyJs = 16,
        MyQuizzes = 17,
        ZeroGravity = 18,
        OpenInitExam = 19,
        ShowLoginDialog = 20,
        ShowWarning = 21,
        Warn = 22,
        OtherType = 23,
        UpdateDownloadProgress = 24
    }
}
