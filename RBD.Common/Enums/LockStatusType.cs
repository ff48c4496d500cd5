/*
 * Lock states by number. Only Unlocked has a caption, so GetDescription returns the name for every
 * other member.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum LockStatusType
    {
        InProcess = 1,
        Local = 2,
        Locked = 3,
        Server = 4,
        UI = 5,
        [Description("Разблокирован")]
        Unlocked = 6
    }
}
