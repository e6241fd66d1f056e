/*
 * Serial key states numbered from 1. Each member adds one, from Created at 1 to OfflineActivated
 * at 6, whose description contains a space.
 */
using System.ComponentModel;

namespace Welsatro.Shared.Enums
{
    public enum ESerialKeyStatus
    {
        [Description("Created")]
        Created = 1,
        [Description("Open")]
        Open,
        [Description("Activated")]
        Activated,
        [Description("Disabled")]
        Disabled,
        [Description("Expired")]
        Expired,
        [Description("Offline Activated")]
        OfflineActivated
    }
}
