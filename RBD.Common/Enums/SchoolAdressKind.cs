/*
 * One address kind, Main = 1; a value of 0 names no member.
 */
namespace RBD.Common.Enums
{
    public enum SchoolAdressKind
    {
        Main = 1
    }
}
