/*
 * Wave kinds numbered 1 to 7, without [Flags]; a value of 0 names none.
 */
namespace RBD.Common.Enums
{
    public enum Waves
    {
        Additional = 1,
        February = 2,
        Main = 3,
        Wave1 = 4,
        Wave2 = 5,
        Wave3 = 6,
        Резерв1 = 7
    }
}
