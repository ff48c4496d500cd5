using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.AuditoriumBunchLocks
{
    /// <summary>
    /// Блокировка для аудитории или группа аудиторий
    /// </summary>
    public interface IAuditoriumBunchLock
    {
        /// <summary>
        /// Flags may combine, so a result can carry several lock reasons at once; None means no
        /// lock.
        /// </summary>
        BunchLocks IsLock(AuditoriumBunchBase bunch);
    }
}
