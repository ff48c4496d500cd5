using System.Collections.Generic;

namespace RBD.Client.Domain
{
    public partial class RbdParticipantsExamsOnStation
    {
        /// <summary>
        /// Mapped property paths for FindAll(column, values).
        /// </summary>
        public static class Columns
        {
            /// <summary>The participant's registration, by its Id.</summary>
            public const string ParticipantsExams = "ParticipantExam.Id";
        }

        /// <summary>
        /// The binding's places in the auditorium group (rbd_ParticipantsExamPStation); they go
        /// with the binding when it is deleted.
        /// </summary>
        public virtual IList<RbdParticipantsExamPlacesOnStation> GroupParticipants
        {
            get { return ParticipantsExamPlacesOnStation ?? new List<RbdParticipantsExamPlacesOnStation>(); }
        }
    }
}
