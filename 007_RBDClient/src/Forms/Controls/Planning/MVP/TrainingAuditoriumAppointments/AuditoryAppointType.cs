/*
 * Combinable flags for an auditorium's appointment; Voice plus Training gives 3.
 */
using System;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    [Flags]
    public enum AuditoryAppointType
    {
        Voice = 1,
        Training = 2,
    }
}
