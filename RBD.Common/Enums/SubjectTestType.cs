/*
 * Subject test kind with a single member, Exam, fixed at 4.
 */
namespace RBD.Common.Enums
{
    public enum SubjectTestType
    {
        Exam = 4
    }
}
