/*
 * Splits a list of auditoriums into two disjoint groups, each picked for the same seat count, and
 * hands them to numbered queues by alternating between them.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments {
    public class AuditoriumDivisor : IAuditoriumDivisor {
        private IList<StationAuditoriumEntity> _auditoriums;

        public AuditoriumDivisor(IList<StationAuditoriumEntity> auditoriums) {
            _auditoriums = auditoriums;
        }

        /// <summary>
        /// Group 1 is picked first and removed from the pool, so group 2 comes only from what is
        /// left. The field keeps the reduced pool, so a later call starts from it.
        /// </summary>
        public void Divide(int qwont) {
            using(var mgr = new TrainingAuditoriumManager(_auditoriums, ExamForm.Voice)) {
                AuditoriumsGroup1 = mgr.GetAuditoriumsSilent(qwont);
            }
            _auditoriums = _auditoriums.Except(AuditoriumsGroup1.Auditoriums).ToList();
            using (var mgr = new TrainingAuditoriumManager(_auditoriums, ExamForm.Voice)) {
                AuditoriumsGroup2 = mgr.GetAuditoriumsSilent(qwont);
            }
        }
        public AuditoriumSet AuditoriumsGroup1 { get; private set; }
        public AuditoriumSet AuditoriumsGroup2 { get; private set; }

        public AuditoriumSet GetAuditoriumGroupByQueue(int queueNumber) {
            // Odd numbers get group 1 and even numbers group 2. A negative odd number gives -1
            // here and falls to group 2. Both groups are null until Divide runs.
            return queueNumber % 2 == 1 ? AuditoriumsGroup1 : AuditoriumsGroup2;
        }
    }
}
