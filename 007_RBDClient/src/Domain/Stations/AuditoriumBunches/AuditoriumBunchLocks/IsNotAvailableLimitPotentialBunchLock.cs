using System;
using System.Linq;
using RBD.Client.Domain.Stations.Extensions;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchLocks
{
    /// <summary>
    /// Проверяет ограничивающий потенциал на доступность.
    /// </summary>
    internal class IsNotAvailableLimitPotentialBunchLock : IAuditoriumBunchLock
    {
        /// <summary>
        /// Проверяет ограничивающий потенциал на доступность
        /// </summary>
        /// <param name="bunch">Объединение аудиторий</param>
        /// <returns>Признак доступности ограничивающего потенциала</returns>
        public BunchLocks IsLock(AuditoriumBunchBase bunch)
        {
            // All rooms in a bunch must share one limiting potential. Two or more distinct values
            // lock the bunch. An empty room set gives zero distinct values and so no lock.
            var ent = bunch.Collect(new BunchAuditoriumCollector());
            return ent.Select(x => x.LimitPotencial).Distinct().Count() > 1 ? BunchLocks.DifferentLimitPotential : BunchLocks.None;
        }
    }
}
