/*
 * One mode, Ignore = 1; zero or any other value names no member.
 */
namespace RBD.Common.Enums
{
    public enum ExceptionMode
    {
        Ignore = 1
    }
}
