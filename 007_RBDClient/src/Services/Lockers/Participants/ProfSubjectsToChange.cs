using System;

namespace RBD.Client.Services.Lockers.Participants
{
    /// <summary>
    /// Проверки профильных предметов для изменения
    /// </summary>
    internal class ProfSubjectsToChange : ParticipantLockedBase
    {
        /// <summary>
        /// Declares no check methods of its own; it only fixes the participant id for the base
        /// class.
        /// </summary>
        public ProfSubjectsToChange(Guid participantId) : base(participantId)
        {
        }
    }
}
