namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    using System.Collections.Generic;

    using RBD.Client.Domain.Private.Queryes.Entities;
    using RBD.Client.Domain.Stations.Entities;
    using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;

    /// <summary>
    /// Создает массив мест(t_voice1) для ДО аудитории spravVoicePlaces и заполняет его
    /// </summary>
    public class VoicePlacesWithCreatePlacesAuditoriumCollector : IAuditoriumCollector<IEnumerable<VoicePlaceEntity>>
    {
        /// <summary>
        /// Собирает значения для экзамена
        /// </summary>
        /// <param name="auditorium">Аудитория с именениями</param>
        /// <returns>Массив ДО мест</returns>
        public IEnumerable<VoicePlaceEntity> Collect(StationAuditoriumEntity auditorium)
        {
            var places = new List<VoicePlaceEntity>();
            // One new seat is created per remote seat of the room. With a count of zero or less,
            // the list stays empty.
            for (var i = 0; i < auditorium.PlaceCountVoice; i++)
            {
                places.Add(
                    new VoicePlaceEntity(auditorium));
            }

            return auditorium.Collect<IEnumerable<VoicePlaceEntity>>(new VoicePlacesAuditoriumCollector(places));
        }
    }
}
