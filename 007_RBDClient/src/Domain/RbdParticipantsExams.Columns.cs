using System.Linq;

namespace RBD.Client.Domain
{
    public partial class RbdParticipantsExams
    {
        /// <summary>
        /// Mapped property paths for FindAll(column, values).
        /// </summary>
        public static class Columns
        {
            /// <summary>The participant, by his Id.</summary>
            public const string Participant = "Participant.Id";

            /// <summary>The registration itself (ParticipantsExamsID).</summary>
            public const string ParticipantsExamsId = "Id";
        }

        /// <summary>
        /// Cancels the registration's station appointment: its bindings to stations are taken out
        /// of the set and deleted, as ClearDistributed does with one (the registration table has
        /// no deletion mark; the registration itself stays).
        /// </summary>
        public virtual void DeleteExam()
        {
            foreach (var pes in ParticipantsExamsOnStation.ToArray())
            {
                ParticipantsExamsOnStation.Remove(pes);
                pes.Delete();
            }
        }
    }
}
