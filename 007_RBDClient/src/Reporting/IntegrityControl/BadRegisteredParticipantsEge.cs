/*
 * Runs the base class CheckInner for Gia.Gia11 with TestTypeCode.Ege and returns its report.
 */
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class BadRegisteredParticipantsEge : BadRegisteredParticipantsBase
    {
        public static string Check(out bool haserror)
        {
            return CheckInner(out haserror, Gia.Gia11, TestTypeCode.Ege);
        }
    }
}
