/*
 * Null-object participant flagged with INull, whose answer and appeal lookups are overridden to
 * return new empty arrays.
 */
using System.Collections.Generic;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    public class NullParticipant : RbdParticipants, INull
    {
        public override IList<AnswersMain> FindAnswers()
        {
            return new AnswersMain[0];
        }

        public override IList<ParticipantAppels> FindApells()
        {
            return new ParticipantAppels[0];
        }
    }
}
