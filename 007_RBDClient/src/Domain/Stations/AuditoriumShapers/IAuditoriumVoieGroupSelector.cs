using System.Collections.Generic;
using RBD.Client.Domain.Stations.Entities;

namespace RBD.Client.Domain.Stations.AuditoriumShapers
{
    /// <summary>
    /// Сбор списка аудиторий для группы (признак питание в одноой аудитории)
    /// </summary>
    public interface IAuditoriumVoieGroupSelector
    {
        /// <summary>
        /// Returns the subset of the given auditoriums that make up one group.
        /// </summary>
        IEnumerable<StationAuditoriumEntity> Find(IEnumerable<StationAuditoriumEntity> auditoriums);
    }
}
