/*
 * Keeps a set of participant ids that PreLoad reads from participant properties of type
 * IsSberResults, and reports each participant in that set as locked to change with
 * ParticipantHasResults.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.Lockers
{
    public class LockerFirebird: Locker
    {
        private readonly HashSet<Guid> _participantHasResultsIds = new HashSet<Guid>();
        
        protected override void PreLoad()
        {
            base.PreLoad();
            // The set is emptied before the refill, so a reload drops ids that are no longer
            // returned.
            _participantHasResultsIds.Clear();
            _participantHasResultsIds.UnionWith(RbdParticipantProperties.GetParticipantIds(ParticipantPropopertyType.IsSberResults));
        }

        public override LockType IsParticipantLockedToChange(Guid participantId)
        {
            return _participantHasResultsIds.Contains(participantId)
                ? LockType.ParticipantHasResults
                : LockType.NotLocked;
        }
    }
}
