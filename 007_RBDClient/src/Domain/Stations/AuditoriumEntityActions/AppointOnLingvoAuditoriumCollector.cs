/*
 * Reports whether any exam appointed to an auditorium passes IsLingvo, looking the auditorium's
 * appointment ids up through DatExams.FindAll.
 */
using System.Linq;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    public class AppointOnLingvoAuditoriumCollector : RBD.Client.Domain.Private.Queryes.Entities.IAuditoriumCollector<bool>
    {
        public bool Collect(Entities.StationAuditoriumEntity auditorium)
        {
            // Null and empty appointment lists both mean no foreign-language exam is appointed.
            if (auditorium.AppointmentExamGlobalIds == null) return false;

            if (!auditorium.AppointmentExamGlobalIds.Any()) return false;

            // Any stops at the first exam that passes IsLingvo, so the exams after it are not
            // checked.
            return DatExams.FindAll(auditorium.AppointmentExamGlobalIds.ToArray()).Any(x => x.IsLingvo());
        }
    }
}
