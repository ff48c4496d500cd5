using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Services.SeatingServices.Extensions
{
    /// <summary>
    /// Подбор работника в аудиторию
    /// </summary>
    internal static class SeatWorkersAlg
    {
        /// <summary>
        /// Возвращает работника, которого можно назначить в аудиторию, или null.
        /// Подходит работник, назначенный в пункт аудитории на один из её экзаменов (назначения на
        /// экзамены по предметам его профиля уже сняты), ещё не назначенный в эту аудиторию и не
        /// работающий в школе, участники которой сидят в ней. Первым берётся тот, у кого больше
        /// экзаменов аудитории и меньше назначений в пункте.
        /// </summary>
        /// <param name="auditory">аудитория</param>
        /// <param name="workers">свободные работники</param>
        /// <param name="stationExams">экзамены, рассаживаемые в пункте</param>
        /// <param name="stationAuditoryRule">число участников школ по аудиториям пункта</param>
        public static WorkerEntitySeating GetOneWorker(AuditoryEntitySeating auditory,
                                                       IEnumerable<WorkerEntitySeating> workers,
                                                       HashSet<int> stationExams,
                                                       IEnumerable<StationAuditorySchoolEntity> stationAuditoryRule)
        {
            var auditoryExams = auditory.ExamGlobalId;
            var schools = new HashSet<System.Guid>(stationAuditoryRule
                .Where(x => x.Auditory == auditory.AuditoryId && x.Count > 0)
                .Select(x => x.School));

            return workers
                .Where(x => !auditory.WorkersFightSeat.Contains(x))
                .Where(x => x.WorkInSchool == System.Guid.Empty || !schools.Contains(x.WorkInSchool))
                .Select(x => new
                    {
                        Worker = x,
                        Exams = new HashSet<int>(x.StationExams
                            .Where(z => z.StationId == auditory.StationId)
                            .SelectMany(z => z.ExamGlobalIds)
                            .Where(stationExams.Contains))
                    })
                .Where(x => x.Exams.Overlaps(auditoryExams))
                .OrderByDescending(x => x.Exams.Count(auditoryExams.Contains))
                .ThenBy(x => x.Exams.Count)
                .ThenBy(x => x.Worker.StationWorkerId)
                .Select(x => x.Worker)
                .FirstOrDefault();
        }
    }
}
