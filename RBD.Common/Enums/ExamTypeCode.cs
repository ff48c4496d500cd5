/*
 * Exam type codes numbered 1 to 6; no member equals 0.
 */
namespace RBD.Common.Enums
{
    public enum ExamTypeCode
    {
        Attestation = 1,
        CentralizedEkzamenGia11 = 2,
        CreativeTask11 = 3,
        LocalRegional = 4,
        Subf = 5,
        Tkin = 6
    }
}
