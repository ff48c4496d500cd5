/*
 * Place kinds numbered 1 to 6, without [Flags]; a value of 0 names none.
 */
namespace RBD.Common.Enums
{
    public enum PlaceType
    {
        Computer = 1,
        Education = 2,
        Ordinary = 3,
        Standard = 4,
        Verbal = 5,
        Written = 6
    }
}
