/*
 * Undefined is 0, so an unset Gender value reads as Undefined.
 */
namespace RBD.Common.Enums
{
    public enum Gender
    {
        Undefined = 0,
        Male = 1,
        Female = 2
    }
}
