/*
 * Divisor variant that picks a single auditorium group for the seat count and gives it to every
 * queue.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class AuditoriumDivisorSimple : IAuditoriumDivisor {
        private readonly IList<StationAuditoriumEntity> _auditoriums;

        public AuditoriumDivisorSimple(IList<StationAuditoriumEntity> auditoriums) {
            _auditoriums = auditoriums;
        }

        /// <summary>
        /// Each call picks from the full list, because the list is never reduced.
        /// </summary>
        public void Divide(int qwont) {
            using (var mgr = new TrainingAuditoriumManager(_auditoriums, ExamForm.Voice)) {
                AuditoriumsGroup1 = mgr.GetAuditoriumsSilent(qwont);
            }
        }

        public AuditoriumSet AuditoriumsGroup1 { get; private set; }
        /// <summary>
        /// Never assigned, so it stays null.
        /// </summary>
        public AuditoriumSet AuditoriumsGroup2 { get; private set; }

        public AuditoriumSet GetAuditoriumGroupByQueue(int queueNumber) {
            // queueNumber is ignored, and the result is null until Divide runs.
            return AuditoriumsGroup1;
        }
    }
}
