/*
 * Import sources ASOU = 1 and FromCode37 = 2; a value of 0 names neither.
 */
namespace RBD.Common.Enums
{
    public enum ImportSource
    {
        ASOU = 1,
        FromCode37 = 2
    }
}
