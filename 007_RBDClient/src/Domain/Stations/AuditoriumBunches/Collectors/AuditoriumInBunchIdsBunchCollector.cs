using System;
using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    /// <summary>
    /// Собирает идентификаторы аудиторий, входящих в объединение аудиторий.
    /// </summary>
    public class AuditoriumInBunchIdsBunchCollector : IAuditoriumBunchCollector<IEnumerable<Guid>>
    {
        #region IAuditoriumBunchCollector<IEnumerable<Guid>> Members

        /// <summary>
        /// Собрать идентификаторы аудиторий, входящих в объединение аудиторий.
        /// </summary>
        /// <param name="bunch">Объединение аудиторий.</param>
        /// <returns>Идентификаторы аудиторий объединения.</returns>
        public IEnumerable<Guid> Execute(AuditoriumBunch bunch)
        {
            // Lazy sequence: oral rooms come first, then the preparation room, then the written
            // room only when WithWritten is set. Rooms are read when the sequence is enumerated,
            // not when the method is called.
            foreach (StationAuditoriumEntity item in bunch.VoiceAuditoriums)
            {
                yield return item.AuditoriumId;
            }

            yield return bunch.PreparationAuditorium.AuditoriumId;
            
            if(bunch.WithWritten)
                yield return bunch.WrittenAuditorium.AuditoriumId;
        }

        /// <summary>
        /// Собрать идентификаторы аудиторий, входящих в объединение аудиторий.
        /// </summary>
        /// <param name="bunch">Объединение аудиторий.</param>
        /// <returns>Идентификаторы аудиторий объединения.</returns>
        public IEnumerable<Guid> Execute(AuditoriumBunchSingleton bunch)
        {
            yield return bunch.Auditorium.AuditoriumId;
        }

        #endregion
    }
}
