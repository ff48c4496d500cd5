/*
 * Image identifiers numbered 1 to 13. None has a [Description], so GetDescription returns each
 * member name unchanged.
 */
namespace RBD.Common.Enums
{
    public enum RbdImages
    {
        Checked = 1,
        Checked_1 = 2,
        Error = 3,
        ete_cheked = 4,
        FindForm = 5,
        GirlWithSpeaker = 6,
        Invisible = 7,
        Lock = 8,
        TickLocked = 9,
        TickNotAllow = 10,
        Warn = 11,
        Ok = 12,
        Ok2 = 13
    }
}
