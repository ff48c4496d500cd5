using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.Extensions
{
    /// <summary>
    /// Расширения для группы аудиторий.
    /// </summary>
    public static class AuditoriumBunchExtensions
    {
        /// <summary>
        /// Проверяет, есть ли блокировки у обьекта.
        /// </summary>
        /// <param name="bunch">Обьект, для которого выполняем проверку.</param>
        /// <returns>true, если есть какие-либо блокировки обмена данными</returns>
        public static bool IsLock(this AuditoriumBunchBase bunch)
        {
            // Any lock flag at all counts as a lock; only BunchLocks.None means the bunch is
            // unlocked.
            return bunch.Collect(new GetLocksBunchCollector()) != BunchLocks.None;
        }
    }
}
