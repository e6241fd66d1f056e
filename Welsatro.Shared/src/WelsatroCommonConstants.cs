namespace Welsatro.Shared;

public static class WelsatroCommonConstants
{
    public static class AppMessageBusKeys
    {
        public const string FinishExam = "FINISH_EXAM";
    }

    public static class PageUrls
    {
        public const string ExamResult = "/exam-result";
    }
}
