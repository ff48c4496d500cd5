/*
 * View contract for participants left without seats, with save and delete and a read-only switch.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IUnseatedParticipants: IView
    {
        IList<ParticipantManualSeatingEntity> Participants { get; set; }
        event Action OnSave;
        event Action OnDelete;
        bool ReadOnly { set; }
    }
}
