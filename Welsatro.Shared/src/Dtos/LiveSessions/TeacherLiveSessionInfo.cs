/*
 * Extends LiveSessionInfo with a short EStatus code and an optional ETLiveStatus LogStatus.
 */
using Welsatro.Shared.Enums;

namespace Welsatro.Shared.Dtos.LiveSessions;

public class TeacherLiveSessionInfo : LiveSessionInfo
{
    public short EStatus { get; set; }

    public ETLiveStatus? LogStatus { get; set; }
}
