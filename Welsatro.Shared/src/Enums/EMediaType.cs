/*
 * Media types. The first twelve members take 0 to 11 in order and carry Description text. The
 * later members either have explicit numbers or alias earlier ones.
 */
using System.ComponentModel;

namespace Welsatro.Shared.Enums
{
    public enum EMediaType
    {
        [Description("VIDEO")]
        VIDEO,
        [Description("AUDIO")]
        AUDIO,
        [Description("PDF")]
        PDF,
        [Description("HTML")]
        HTML,
        [Description("EXAM")]
        EXAM,
        [Description("MEETING")]
        MEETING,
        [Description("IMAGE")]
        IMAGE,
        [Description("OTHER")]
        OTHER,
        [Description("YOUTUBELINK")]
        YOUTUBELINK,
        [Description("OPENPDF")]
        OPENPDF,
        [Description("OPENLINK")]
        OPENLINK,
        [Description("ExamTemplate")]
        ExamTemplate,
        /// <summary>
        /// Each alias shares its value with an uppercase member; for example Document, PDF and Pdf
        /// are all 2, so comparisons cannot tell them apart.
        /// </summary>
        Document = PDF,
        Presentation = 13,
        File = 14,
        LINK = 15,
        SurveyJs = 16,
        MyQuizzes = 17,
        ZeroGravityExam = 18,
        Conference = 19,
        Audio = AUDIO,
        Video = VIDEO,
        Pdf = PDF,
        Html = HTML,
        Exe = 25,
        HTMLFile = 26,
        PDFFile = 27,
        LiveSession = 28,
        Exam = EXAM
    }
}
