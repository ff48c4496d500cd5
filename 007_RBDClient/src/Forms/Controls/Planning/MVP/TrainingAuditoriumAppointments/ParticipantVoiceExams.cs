/*
 * Three-level participant hierarchy: exams hold schools and schools hold class groups. Each
 * level's Qwont sums the level below, down to ParticipantGroup.Qwont.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {

    public class ParticipantVoiceExams {

        public ParticipantVoiceExams(IEnumerable<ParticipantGroup> participantGroups) {
        }

        /// <summary>
        /// Not set by the constructor. It must be assigned before Qwont is read, or Sum throws on
        /// null.
        /// </summary>
        public List<ParticipantOnExam> VoiceExams { get; set; }
        public int Qwont { get { return VoiceExams.Sum(x => x.Qwont); } }
    }

    public class ParticipantOnExam {
        public List<ParticipantSchool> Schools { get; set; }
        public int Qwont { get { return Schools.Sum(x => x.Qwont); } }
    }

    public class ParticipantSchool {
        public List<ParticipantGroup> Classes { get; set; }
        /// <summary>
        /// Nullable, so a school entry may have no id.
        /// </summary>
        public Guid? SchoolId { get; set; }
        public int Qwont { get { return Classes.Sum(x => x.Qwont); } }
    }
}
