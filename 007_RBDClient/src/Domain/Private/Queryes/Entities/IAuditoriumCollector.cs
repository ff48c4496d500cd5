using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Private.Queryes.Entities
{
    /// <summary>
    /// Per-auditorium collector returning one T for each auditorium passed in.
    /// </summary>
    public interface IAuditoriumCollector<T>
    {
        /// <summary>
        /// Возвращает T на аудиторию
        /// </summary>
        T Collect(StationAuditoriumEntity auditorium);
    }
}
