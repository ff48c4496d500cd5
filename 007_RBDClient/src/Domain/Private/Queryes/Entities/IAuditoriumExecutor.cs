/*
 * Counterpart of IAuditoriumCollector<T> that acts on one station auditorium but returns nothing.
 */
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Private.Queryes.Entities
{
    public interface IAuditoriumExecutor
    {
        /// <summary>
        /// void для аудитории
        /// </summary>
        void Execute(StationAuditoriumEntity auditorium);
    }
}
