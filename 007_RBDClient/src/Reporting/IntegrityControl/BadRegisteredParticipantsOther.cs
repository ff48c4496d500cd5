/*
 * Runs the shared registration check, pairing the Other form with Other-type exam registrations.
 */
using RBD.Common.Enums;

namespace RBD.Client.Reporting.IntegrityControl
{
    public class BadRegisteredParticipantsOther : BadRegisteredParticipantsBase
    {
        public static string Check(out bool haserror)
        {
            return CheckInner(out haserror, Gia.Other, TestTypeCode.Other);
        }
    }
}
