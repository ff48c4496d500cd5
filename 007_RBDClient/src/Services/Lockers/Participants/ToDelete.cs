/*
 * Collects the checks that can block deleting a participant: seating, existing blanks and PPE
 * export. Each is answered by a static RbdParticipants query for the inherited ParticipantId.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Lockers.Participants
{
    /// <summary>
    /// Проверки на удаление участника
    /// </summary>
    internal class ToDelete : ParticipantLockedBase
    {
        public ToDelete(Guid participantId) : base(participantId)
        {
        }


        /// <summary>
        /// Uses the same seating query as the participant change checks.
        /// </summary>
        [CheckMethod]
        public LockType IsParticipantInSeating()
        {
            return RbdParticipants.IsParticipantInSeating(ParticipantId);
        }


        [CheckMethod ]
        public LockType IsParticipantHasBlanks()
        {
            
            // In VALNOREN mode only GIA blanks block deletion; otherwise the general blanks query
            // decides.
            if (Key.IsValnoren) return RbdParticipants.IsParticipantHasGiaBlanks(ParticipantId);
            
           
            return RbdParticipants.IsParticipantHasBlanks(ParticipantId);
        }


        [CheckMethod]
        public LockType IsParticipantExportedToPpe()
        {
            return RbdParticipants.IsParticipantExportedToPPE(ParticipantId);
        }

        /// <summary>
        /// Resolved from the container on each access; only the blanks check reads it, to choose
        /// between the GIA-only blanks query and the general one.
        /// </summary>
        public static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
