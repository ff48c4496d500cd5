/*
 * View contract listing a participant's schools, with add and delete events.
 */
using System;
using System.Collections.Generic;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IParticipantAllSchoolsDialog : IView
    {
        IList<ParticipantSchoolEntity> ParticipantSchools { get; set; }

        event EventHandler OnAdd;
        event EventHandler OnDetete;
    }
}
