/*
 * Runs the base class CheckInner for Gia.Gia9 with TestTypeCode.Gve and returns its report.
 */
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class BadRegisteredParticipantsGve : BadRegisteredParticipantsBase
    {
        public static string Check(out bool haserror)
        {
            return CheckInner(out haserror, Gia.Gia9, TestTypeCode.Gve);
        }
    }
}
