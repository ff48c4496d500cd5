/*
 * Blocks or releases a set of participants by writing or deleting their block property rows inside
 * a transaction, then sets the locker's block flag for each participant after the transaction
 * ends. Block first deletes any existing block rows for the set and then adds the three rows anew,
 * so a repeated block leaves only the latest time and reason. Release only deletes the rows and
 * clears the flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.ParticipantExecutor
{
    /// <summary>
    /// Блокировка участников: a blocked participant has the IsBlocked property row (what
    /// RbdParticipants.Blocked reads), with the blocking time (BlockingDateTime) and reason
    /// (BlockingTextID) beside it; the locker keeps the participant's block flag.
    /// </summary>
    public static class ParticipantsBlock
    {
        /// <summary>
        /// The property types that DeleteBlockProperties removes; Block writes one row of each type
        /// per participant.
        /// </summary>
        private static readonly ParticipantPropopertyType[] BlockProperties =
        {
            ParticipantPropopertyType.IsBlocked, ParticipantPropopertyType.BlockingDateTime, ParticipantPropopertyType.BlockingTextID
        };

        /// <summary>
        /// Resolved from the container on each access.
        /// </summary>
        private static ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }

        public static void Block(string reason, HashSet<Guid> participants)
        {
            // An empty set writes nothing and never calls the locker.
            if (participants.Count == 0) return;
            // One timestamp is shared by every participant in the call and is stored as the text
            // of DateTime.Now.ToString.
            var now = DateTime.Now.ToString();
            using (new TransactionScope())
            {
                // A block made again replaces the former time and reason.
                DeleteBlockProperties(participants);
                foreach (var id in participants)
                {
                    var participant = ActiveRecordBase<RbdParticipants>.Find(id);
                    // The IsBlocked row carries an empty value, and a null reason is stored as an
                    // empty string.
                    AddProperty(participant, ParticipantPropopertyType.IsBlocked, string.Empty);
                    AddProperty(participant, ParticipantPropopertyType.BlockingDateTime, now);
                    AddProperty(participant, ParticipantPropopertyType.BlockingTextID, reason ?? string.Empty);
                }
            }
            // The locker is called only after the transaction scope has closed.
            foreach (var id in participants) Locker.ParticipantAddBlock(id, true);
        }

        public static void Release(HashSet<Guid> participants)
        {
            if (participants.Count == 0) return;
            using (new TransactionScope())
            {
                DeleteBlockProperties(participants);
            }
            foreach (var id in participants) Locker.ParticipantAddBlock(id, false);
        }

        private static void AddProperty(RbdParticipants participant, ParticipantPropopertyType type, string value)
        {
            new RbdParticipantProperties
            {
                Id = Guid.NewGuid(),
                Participant = participant,
                ParticipantPropoperty = type,
                Value = value
            }.Create();
        }

        /// <summary>
        /// Only the block's own property rows, in groups of 200 participants.
        /// </summary>
        private static void DeleteBlockProperties(IEnumerable<Guid> participants)
        {
            var ids = participants.ToArray();
            // Ids are sent in batches of 200, so 450 ids run three statements with 200, 200 and
            // 50.
            for (var i = 0; i < ids.Length; i += 200)
            {
                var q = new SimpleQuery<object>(typeof(RbdParticipantProperties), QueryLanguage.Sql,
                    "DELETE FROM rbd_ParticipantProperties WHERE ParticipantID IN (:participants) AND Property IN (:ptypes)");
                q.SetParameterList("participants", ids.Skip(i).Take(200).ToArray());
                q.SetParameterList("ptypes", BlockProperties);
                q.Execute();
            }
        }
    }
}
