/*
 * Lists auditorium direction codes with explicit values 1 to 6.
 */
namespace RBD.Common.Enums
{
    public enum AuditoriumDirection
    {
        Columns = 1,
        DovTrans = 2,
        LeftToRight = 3,
        OrgTrans = 4,
        RightOrLeftRows = 5,
        Rows = 6
    }
}
