/*
 * Two GIA type codes, 1 and 2; a value of 0 names neither.
 */
namespace RBD.Common.Enums
{
    public enum ParticipantGiaTypeCode
    {
        ByGve = 1,
        ByUnitedExamination = 2
    }
}
