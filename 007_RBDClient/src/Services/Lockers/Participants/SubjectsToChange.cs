using System;


namespace RBD.Client.Services.Lockers.Participants
{
    /// <summary>
    /// Предметы препод. по сокр. программе
    /// </summary>
    internal class SubjectsToChange : ParticipantLockedBase
    {
        /// <summary>
        /// Declares no check methods of its own; it only passes the participant id to the base
        /// class.
        /// </summary>
        public SubjectsToChange(Guid participantId) : base(participantId)
        {
        }
    }
}
