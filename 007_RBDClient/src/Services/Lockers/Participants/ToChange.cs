/*
 * Defines two sets of participant checks. In ToChange, the [CheckMethod] methods look at the
 * participant as a whole, while ExamsLocked narrows the checks to one exam by id and date. Every
 * check returns the LockType from a static RbdParticipants query for the inherited ParticipantId.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Lockers.Common;
using RBD.Common.Enums;


namespace RBD.Client.Services.Lockers.Participants
{
    /// <summary>
    /// Проверки на докумен участника
    /// </summary>
    internal class ToChange : ParticipantLockedBase
    {
        public ToChange(Guid participantId) : base(participantId)
        {
        }


        /// <summary>
        /// Only GIA blanks are checked here, whereas the delete checks also use the wider blanks
        /// query outside VALNOREN mode.
        /// </summary>
        [CheckMethod ]
        public LockType IsParticipantHasBlanks()
        {
            return RbdParticipants.IsParticipantHasGiaBlanks(ParticipantId);
        }

        [CheckMethod]
        public LockType IsParticipantExportedToPpe()
        {
            // Blocks changes once the participant has been exported to a PPE.
            return RbdParticipants.IsParticipantExportedToPPE(ParticipantId);
        }

        [CheckMethod ]
        public LockType IsParticipantInSeating()
        {
            return RbdParticipants.IsParticipantInSeating(ParticipantId);
        }

        [CheckMethod]
        public LockType IsParticipantHasOpusBlanks()
        {
            // Covers the separate Opus blanks query, which the GIA blanks check above does not
            // include.
            return RbdParticipants.IsParticipantHasOpusBlanks(ParticipantId);
        }
    }
    /// <summary>
    /// Проверки на изменение для экзаменов
    /// </summary>
    internal class ExamsLocked : ParticipantLockedBase
    {
        /// <summary>
        /// Used by the seating and PPE-export checks for this exam.
        /// </summary>
        private readonly int _examId;
        /// <summary>
        /// Passed unchanged as a string to the blanks-on-date query, which decides how the date is
        /// matched.
        /// </summary>
        private readonly string _examDate;

        public ExamsLocked(Guid participantId, int examId, string examDate)
            : base(participantId)
        {
            _examId = examId;
            _examDate = examDate;
        }



        [CheckMethod ]
        public LockType IsParticipantInSeatOnExam()
        {
            return RbdParticipants.IsParticipantInSeatOnExam(ParticipantId, _examId);
        }

        [CheckMethod]
        public LockType IsParticipantExportedToPpeByExam()
        {
            return RbdParticipants.IsParticipantExportedToPPEByExam(ParticipantId, _examId);
        }

        [CheckMethod]
        public LockType IsParticipantHasBlanksOnDate()
        {
            return RbdParticipants.IsParticipantHasBlanksOnDate(ParticipantId, _examDate);
        }
    }
}
