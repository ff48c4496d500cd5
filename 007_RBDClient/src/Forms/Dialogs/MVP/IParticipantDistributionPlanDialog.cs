/*
 * Write-only view contract that shows the participant distribution matrix.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IParticipantDistributionPlanDialog : IView
    {
        IList<ParticipantDistributionEntity> ParticipantsMatrix { set; }
    }
}
