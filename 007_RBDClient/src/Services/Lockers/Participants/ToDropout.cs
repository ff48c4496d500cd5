/*
 * A participant lock with one reflected CheckMethod, which returns the LockType that
 * RbdParticipants.IsParticipantHasOpusBlanks gives for the participant id stored at construction.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.Participants
{
    class ToDropout: ParticipantLockedBase
    {
        public ToDropout(Guid participantId)
            : base(participantId)
        {
        }

        /// <summary>
        /// у участника уже есть бланки
        /// </summary>
        /// <returns></returns>
        [CheckMethod]
        public LockType IsParticipantAlreadyDropout()
        {
            return RbdParticipants.IsParticipantHasOpusBlanks(ParticipantId);
        }

    }
}
