/*
 * A single exam code, Chemistry = 1; any other number names no member.
 */
namespace RBD.Common.Enums
{
    public enum ExamCode
    {
        Chemistry = 1
    }
}
