/*
 * Live session states 0 to 4, of which only the first three carry Description text.
 */
using System.ComponentModel;

namespace Welsatro.Shared.Enums;

public enum ETLiveStatus
{
    [Description("Started")]
    Started = 0,
    [Description("Ended")]
    Ended = 1,
    [Description("Shedule")]
    Shedule = 2,
    Active = 3,
    Processed = 4
}
