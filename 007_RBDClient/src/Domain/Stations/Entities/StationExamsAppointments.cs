/*
 * Holds a station's exam appointments, copied into a private list at construction, and reports
 * whether any exist, the distinct exam dates overall or with distributed participants, and the
 * highest distributed count.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.Stations.Entities
{
    public class StationExamsAppointments
    {
        private readonly List<StationAppointmentOnExam> _exams;

        public StationExamsAppointments(IEnumerable<StationAppointmentOnExam> exams)
        {
            _exams = new List<StationAppointmentOnExam>(exams);
        }

        public bool IsAppointment { get { return _exams.Any(); } }

        public string[] GetAppointDates()
        {
            var ids = _exams.Select(x => x.ExamGlobalId).ToArray();
            // Dates come from the records DatExams.FindAll returns for these ids, and Distinct
            // drops repeats when several exams share a date.
            return
                DatExams.FindAll(ids).Select(x => x.ExamDate).Distinct().ToArray();
        }

        public string[] GetDistributedDates()
        {
            var ids = _exams.Where(x => x.ParticipantDistributed > 0).Select(x => x.ExamGlobalId).ToArray();
            return
                DatExams.FindAll(ids).Select(x => x.ExamDate).Distinct().ToArray();
        }

        public int Distributed
        {
          get
          {
            // Max throws on an empty sequence, so having no appointments yields 0 instead.
            if (_exams.Any())
              return _exams.Max(x => x.ParticipantDistributed);
            else
              return 0;
          }
        }

        public bool IsDistributed
        {
          get { return Distributed > 0; }
        }
    }
}
