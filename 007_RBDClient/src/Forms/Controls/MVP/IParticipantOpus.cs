/*
 * Holds the full list and the selected subset of SchoolExamSubjectEntity; only the full list can
 * be assigned.
 */
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IParticipantOpus
    {
        List<SchoolExamSubjectEntity> ParticipantsOpusOnSchool { get; set; }

        List<SchoolExamSubjectEntity> SelectedParticipantOpusOnSchool { get; }
    }
}
