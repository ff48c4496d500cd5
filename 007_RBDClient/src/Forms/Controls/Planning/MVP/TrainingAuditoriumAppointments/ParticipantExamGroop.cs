/*
 * Gathers participant groups for one exam id. Its count is the sum of the groups' counts, so it is
 * empty when that sum is zero or the list is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class ParticipantExamGroop {
        public List<ParticipantGroup> ParticipantGroups { get; set; }
        public int ExamGlobalId { get; set; }
        public int Qwont { get { return ParticipantGroups.Sum(x => x.Qwont); } }
        public bool IsEmpty { get { return Qwont == 0; } }

        public void Minus(ParticipantGroup participantGroup) {
            
        }
    }
}
