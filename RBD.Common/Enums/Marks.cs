/*
 * Mark kinds numbered 1 to 8; no member equals 0.
 */
namespace RBD.Common.Enums
{
    public enum Marks
    {
        Bad = 1,
        Below = 2,
        Count = 3,
        Failure = 4,
        Five = 5,
        Mark = 6,
        Mark5 = 7,
        NoMark = 8
    }
}
