/*
 * Lists the worker roles a station needs. Manager, Operator and Logist are always listed first.
 * After them come the workers that each bunch's WorkerRequiredBunchCollector asks for, for bunches
 * with an appointment whose VoiceExamGlobalId is among the given exams. For example, two bunches
 * where only one matches and needs two workers give five entries. Entries are not merged, so a
 * role can appear more than once.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.StationEntityActions.Workers
{
    /// <summary>
    /// Получить комплект функци, которые необходимо исполнять на станции
    /// </summary>
    public class RequiredWorkerRoleCodeStationCollect : IStationCollect<IEnumerable<WorkerRequiredEntity>>
    {
        private readonly int[] _examGlobalIds;
        private readonly List<AuditoriumBunchBase> _bunches;

        public RequiredWorkerRoleCodeStationCollect(int[] examGlobalIds, IEnumerable<AuditoriumBunchBase> bunches)
        {
            _examGlobalIds = examGlobalIds;
            // Copied into a new list, so later changes to the caller's sequence do not alter which
            // bunches are checked.
            _bunches = new List<AuditoriumBunchBase>(bunches);
        }

        /// <summary>
        /// An iterator, so nothing is built until the caller enumerates, and every enumeration
        /// builds new entities.
        /// </summary>
        public IEnumerable<WorkerRequiredEntity> Collect(StationEntity station)
        {

            yield return new WorkerRequiredEntity(WorkerPositionCode.Manager);
            yield return new WorkerRequiredEntity(WorkerPositionCode.Operator);
            yield return new WorkerRequiredEntity(WorkerPositionCode.Logist);

            foreach (AuditoriumBunchBase bunch in _bunches)
            {
                if (!bunch.Appointments.Any(x => _examGlobalIds.Contains(x.VoiceExamGlobalId))) continue;

                var workers = bunch.Collect(new WorkerRequiredBunchCollector());
                foreach (WorkerRequiredEntity worker in workers)
                {
                    yield return worker;
                }
            }
        }
    }
}
