namespace Welsatro.Shared.Enums;

public enum AttemptedStatus
{
    Answered = 0,
    Skipped = 1,
    Correct = 2,
    CheckComplete = Correct,
    AddAnnotation = 4
}

public enum EExamStatus
{
    Pause = 1
}

public enum EExamKind
{
    Exam = 0,
    ExamTemplate = 1
}

public enum EExamKinds
{
    AssessVerse = 0,
    LearnVerse = 1
}

public enum EStateType
{
    NotStarted = 0,
    Started = 1,
    Finished = 2
}

public enum ActivationViewsTypeEnum
{
    NoView = 0
}

public enum ActivationWatchTimetypeEnum
{
    NoWatchTime = 0
}

public enum EContentType
{
    HtmlContent = 1
}
