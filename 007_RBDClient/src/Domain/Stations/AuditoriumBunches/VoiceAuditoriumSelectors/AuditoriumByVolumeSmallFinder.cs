using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors
{
    /// <summary>
    /// Возвращает первую аудиторию.
    /// </summary>
    /// <remarks>
    /// Ищет аудиторию с примерно соответствующим количеством посадочных мест.
    /// </remarks>
    public class AuditoriumByVolumeSmallFinder : IAuditoriumByVolumeSelector
    {
        /// <summary>
        /// Ищет наибольшую аудиторию, количество мест в которой не превышает объем группы.
        /// </summary>
        /// <param name="auditoriums">Аудитории.</param>
        /// <param name="volume">Объем группы.</param>
        public virtual StationAuditoriumEntity Find(IEnumerable<StationAuditoriumEntity> auditoriums, int volume)
        {
            // Only classrooms with no more seats than the group size qualify; if none qualify, or
            // the input is empty, the result is null.
            StationAuditoriumEntity[] ss = auditoriums.Where(x => x.PlaceCount <= volume).ToArray();

            // The largest qualifying room wins, and ties go to the lowest AuditoriumCode. For
            // example, with volume 20 and rooms of 15, 20 and 25 seats, the 20-seat room is
            // picked.
            return ss.Any() ? ss.OrderByDescending(x => x.PlaceCount).ThenBy(x => x.AuditoriumCode).First() : null;
        }
    }
}
