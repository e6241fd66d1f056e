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
        PROGRESS = -2
    }
}
