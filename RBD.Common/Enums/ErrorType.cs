/*
 * Two error severities, Critical = 1 and Warning = 2; a value of 0 names neither.
 */
namespace RBD.Common.Enums
{
    public enum ErrorType
    {
        Critical = 1,
        Warning = 2
    }
}
