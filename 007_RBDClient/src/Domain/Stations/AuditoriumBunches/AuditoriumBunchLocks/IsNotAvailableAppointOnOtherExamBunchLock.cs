using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchLocks
{
    /// <summary>
    /// Проверяет возможно ли использовать аудиторию на другом экзамене.
    /// </summary>
    internal class IsNotAvailableAppointOnOtherExamBunchLock : IAuditoriumBunchLock
    {
        /// <summary>
        /// Проверяет можно ли использовать объединение аудиторий на другом экзамене.
        /// </summary>
        /// <param name="bunch">Объединение аудиторий</param>
        /// <returns>Признак блокировки объединения аудиторий</returns>
        public BunchLocks IsLock(AuditoriumBunchBase bunch)
        {
            // Checks every room that the collector returns for this bunch.
            var aud = bunch.Collect(new BunchAuditoriumCollector());

            foreach (var item in aud)
            {
                // Any appointment to an exam that is not a language exam locks the bunch. Rooms
                // booked only for language exams stay usable. DatExams.Find must resolve every
                // appointed exam id.
                if (item.Appointments.Any(x => !DatExams.Find(x.ExamGlobalId).IsLingvo()))
                {
                    return BunchLocks.AppointOnOtherExam;
                }
            }

            return BunchLocks.None;
        }
    }
}
