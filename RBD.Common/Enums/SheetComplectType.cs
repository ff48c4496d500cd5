/*
 * Sheet set kinds numbered 1 to 6; a value of 0 names none.
 */
namespace RBD.Common.Enums
{
    public enum SheetComplectType
    {
        ABSheet = 1,
        CSheet = 2,
        Rsheet = 3,
        SheetAB = 4,
        SheetC = 5,
        SheetOpus = 6
    }
}
