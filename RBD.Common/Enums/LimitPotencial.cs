/*
 * Limitation kinds numbered 0 to 7. None (0) and Special (1) have [Description] text, and the
 * other members show their names.
 */
using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum LimitPotencial
    {
        [Description("Норма")]
        None = 0,
        [Description("Ограничен")]
        Special = 1,
        D_9kl = 2,
        Hight = 3,
        PC = 4,
        Selected = 5,
        Share = 6,
        Soft = 7
    }
}
