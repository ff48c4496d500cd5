namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    using System.Collections.Generic;

    using RBD.Client.Domain.Private.Queryes.Entities;
    using RBD.Client.Domain.Stations.Entities;
    using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

    /// <summary>
    /// Заполняет массив реальных мест(t_voice1) для ДО аудитории spravVoicePlaces
    /// </summary>
    public class VoicePlacesRealyPlacesAuditoriumCollector : IAuditoriumCollector<IEnumerable<VoicePlaceEntity>>
    {
        /// <summary>
        /// Собирает значения для экзамена
        /// </summary>
        /// <param name="auditorium">Аудитория с именениями</param>
        /// <returns>Массив ДО мест</returns>
        public IEnumerable<VoicePlaceEntity> Collect(StationAuditoriumEntity auditorium)
        {
            // The stored seats of the room are distributed, instead of fresh ones. The returned
            // objects are the same instances GetVoicePlaces supplied, now carrying the
            // assignments.
            return auditorium.Collect<IEnumerable<VoicePlaceEntity>>(new VoicePlacesAuditoriumCollector(auditorium.GetVoicePlaces()));
        }
    }
}
