/*
 * Central table of app page paths, each one a public constant string beginning with a slash, so
 * pages and navigation code use the same literal. All gathers every one of these paths at runtime
 * through reflection. SettingsSections holds the lowercase names of the settings page's sections.
 * InitExamPage and ExamInitPage are distinct paths, and so are ExamPage and ExamPage2.
 */
using System.Reflection;

namespace Welsatro.Shared;

public static class Urls
{
    public const string HomePage = "/home";
    public const string PublicPlaylists = "/publicplaylists";
    public const string ActivationPage = "/activation";
    public const string MyCoursesPage = "/my-courses";
    public const string CoursePage = "/course";
    public const string MyLiveSessionsPage = "/my-live-sessions";
    public const string TeacherLiveSessionsPage = "/teacher-live-sessions";
    public const string MyVideosPage = "/my-videos";
    public const string MyExamsPage = "/my-exams";
    public const string NotFoundPage = "/not-found";
    public const string TermsPage = "/terms";
    public const string SupportPage = "/support-page";
    public const string SettingsPage = "/settings";
    public const string AboutPage = "/about";
    public const string AddOrEditCategoryPage = "/add-edit-category";
    public const string CategoriesPage = "/categories";
    public const string DashboardPage = "/dashboard";
    public const string ProductsPage = "/products";
    public const string ExamAttemptLimitedPage = "/exam-attempt-limit";
    public const string PlaylistPage = "/playlist";
    public const string PlaylistReport = "/playlist-report";
    public const string PushNotificationPage = "/pushnotification";
    public const string InitExamPage = "/init-exam";
    public const string ExamInitPage = "/exam-init";
    public const string ExamPage = "/exam";
    public const string ExamPage2 = "/exam2";
    public const string ExamSubmitPage = "/exam-submit";
    public const string ExamResultPage = "/exam-result";
    public const string VideoViewerPage = "/video-viewer";
    public const string PdfViewerPage = "/pdf-viewer";
    public const string LiveSessionPage = "/live-session";
    public const string WebViewerPage = "/web-viewer";
    public const string ContentPage = "/content";
    public const string ContentInitPage = "/content-init";
    public const string VodPage = "/vod";
    public const string AodPage = "/aod";
    public const string VideoPage = "/video";
    public const string TheoryExamPage = "/theory-exam";
    public const string TheoryExamsPage = "/theory-exams";
    public const string TeacherExamsPage = "/teacher-exams";
    public const string CheckedExamsPage = "/checked-exams";
    public const string NotAuthorizedPage = "/not-authorized";
    public const string ConfirmPage = "/confirm";
    public const string ForgotPasswordPage = "/forgot-password";
    public const string ResetPasswordPage = "/reset-password";
    public const string SignInPage = "/sign-in";
    public const string SignUpPage = "/sign-up";
    public const string OfflineEditProfilePage = "/offline-edit-profile";
    public const string Authorize = "/authorize";
    /// <summary>
    /// This has the same value as Authorize, so All contains "/authorize" twice.
    /// </summary>
    public const string AuthorizePage = "/authorize";

    /// <summary>
    /// GetFields on Urls returns only its own public fields, not those of the nested
    /// SettingsSections. The string-type filter keeps every const path and drops All itself, a
    /// string array. Const fields are static, so GetValue(null) reads them without an instance.
    /// </summary>
    public static readonly string[] All = typeof(Urls).GetFields()
        .Where(f => f.FieldType == typeof(string))
        .Select(f => f.GetValue(null)!.ToString()!)
        .ToArray();

    /// <summary>
    /// These are static readonly rather than const because ToLower runs at runtime, once, when the
    /// class is first used. For example, "Tfa" becomes "tfa".
    /// </summary>
    public static class SettingsSections
    {
        public static readonly string Profile = "Profile".ToLower();
        public static readonly string Account = "Account".ToLower();
        public static readonly string Tfa = "Tfa".ToLower();
        public static readonly string Sessions = "Sessions".ToLower();
    }
}
