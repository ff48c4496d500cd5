/*
 * View contract through which a presenter pushes a participant's change history and exam history
 * into a display; both properties are write-only.
 */
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IParticipantHitory : IView
    {
        IEnumerable<ParticipantDifferenceItem> History { set; }
        IEnumerable<RbdParticipantsExamsHistory> ExamsHistory { set; }
    }
}
