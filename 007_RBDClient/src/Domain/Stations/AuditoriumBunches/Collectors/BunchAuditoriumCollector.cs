namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    using System.Collections.Generic;
    using RBD.Client.Domain.Stations.Entities;

    /// <summary>
    /// Сборщик аудиторий связки
    /// </summary>
    public class BunchAuditoriumCollector : IAuditoriumBunchCollector<IEnumerable<StationAuditoriumEntity>>
    {
        /// <summary>
        /// Выполняет сбор аудиторий
        /// </summary>
        /// <param name="bunch">Связка</param>
        /// <returns>
        /// Коллекция аудиторий связки
        /// </returns>
        public IEnumerable<StationAuditoriumEntity> Execute(AuditoriumBunch bunch)
        {
            // Iterator: nothing is read from the bunch until the caller enumerates, so the result
            // reflects the bunch's state at that moment, and each enumeration reads it again.
            foreach (var stationAuditoriumEntity in bunch.VoiceAuditoriums)
            {
                yield return stationAuditoriumEntity;
            }

            // The written room is yielded only when WithWritten is set, and it comes before the
            // preparation room; the DTO collector uses the opposite order.
            if (bunch.WithWritten)
            {
                yield return bunch.WrittenAuditorium;
            }

            // The preparation room is always yielded last, even when there are no oral rooms.
            yield return bunch.PreparationAuditorium;
        }

        /// <summary>
        /// Выполняет сбор аудиторий
        /// </summary>
        /// <param name="bunch">Связка</param>
        /// <returns>
        /// Коллекция аудиторий связки
        /// </returns>
        public IEnumerable<StationAuditoriumEntity> Execute(AuditoriumBunchSingleton bunch)
        {
            // A singleton bunch holds exactly one room, so the array always has one element.
            return new[] { bunch.Auditorium };
        }
    }
}
