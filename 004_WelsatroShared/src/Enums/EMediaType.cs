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
    }
}
