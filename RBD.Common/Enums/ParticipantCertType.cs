/*
 * Two certificate kinds, numbered 1 and 2; the default 0 is neither.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantCertType
    {
        ExamCertificate = 1,
        Minor = 2
    }
}
