/*
 * A participant lock with one check: LockedBase's FirstLock and AllLocks find
 * IsParticipantExportedToPpe by reflection because it is public, parameterless, marked CheckMethod
 * and returns LockType.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers.Participants
{
    class ToChangeExtraInfo
        : ParticipantLockedBase
    {
        public ToChangeExtraInfo(Guid participantId)
            : base(participantId)
        {
        }

        /// <summary>
        /// участник выгружен в БД ППЭ
        /// </summary>
        /// <returns></returns>
        [CheckMethod]
        public LockType IsParticipantExportedToPpe()
        {
            return RbdParticipants.IsParticipantExportedToPPE(ParticipantId);
        }
    }
}
