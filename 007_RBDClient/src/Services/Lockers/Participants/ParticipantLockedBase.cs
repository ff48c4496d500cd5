/*
 * Gives LockedBase descendants the participant id, fixed at construction, that their check methods
 * query.
 */
using System;
using RBD.Client.Services.Lockers.Common;

namespace RBD.Client.Services.Lockers.Participants
{
    abstract class ParticipantLockedBase : LockedBase
    {
        protected Guid ParticipantId;

        protected ParticipantLockedBase(Guid participantId)
        {
            ParticipantId = participantId;
        }
    }
}
