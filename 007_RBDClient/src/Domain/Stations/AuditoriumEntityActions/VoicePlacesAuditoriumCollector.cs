namespace RBD.Client.Domain.Stations.AuditoriumEntityActions
{
    using System.Collections.Generic;
    using System.Linq;

    using RBD.Client.Domain.Private.Queryes.Entities;
    using RBD.Client.Domain.Stations.Entities;
    using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
    
    /// <summary>
    /// Заполняет массив мест для ДО аудитории spravVoicePlaces
    /// </summary>
    public class VoicePlacesAuditoriumCollector : IAuditoriumCollector<IEnumerable<VoicePlaceEntity>>
    {
        private readonly List<VoicePlaceEntity> _places;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VoicePlacesAuditoriumCollector" />.
        /// </summary>
        /// <param name="places">Места для ДО</param>
        public VoicePlacesAuditoriumCollector(IEnumerable<VoicePlaceEntity> places)
        {
            _places = new List<VoicePlaceEntity>(places);
        }

        /// <summary>
        /// Собирает значения для экзамена
        /// </summary>
        /// <param name="auditorium">Аудитория с именениями</param>
        /// <returns>Массив ДО мест</returns>
        public IEnumerable<VoicePlaceEntity> Collect(StationAuditoriumEntity auditorium)
        {
            // The copy is consumed one appointment per pass, so the loop always ends after as many
            // passes as there are appointments.
            var appointments = auditorium.Appointments.ToList();
            while (appointments.Any())
            {
                // The appointment with the fewest requested places is served first. A null
                // PlacesCount sorts before any number.
                var appointment = appointments
                    .OrderBy(x => x.PlacesCount)
                    .First();

                //вычисляем на сколько ранее добавленных занято
                var placeCountForAudCount = _places.Count(x => !x.IsAppointed);
                //на сколько будет занято админрегиона
                var voicePlaceCount = GetVoicePlaceCount(appointments, placeCountForAudCount, appointment.PlacesCount);
                //Добавляем
                var placesForAdd = _places
                   .Where(x => !x.IsAppointed)
                   .Take(voicePlaceCount)
                   .ToArray();

                // Only the taken seats are bound to the exam, and this marks them appointed for
                // the next pass.
                AppointVoicePlaces(placesForAdd, appointment);

                // The removal shrinks the sum used in the next share, so the last appointment's
                // share comes from whatever seats remain.
                appointments.Remove(appointment);
            }

            return _places;
        }

        /// <summary>
        /// Узнать кол во мест для админ региона
        /// </summary>
        /// <param name="appointments">Назначения</param>
        /// <param name="emptyPlaceCount">Кол во пустых мест</param>
        /// <param name="needPlaceCount">Кол мест требующихся для данного админ региона</param>
        /// <returns>Кол мест</returns>
        private int GetVoicePlaceCount(IEnumerable<AuditoriumAppointmentEntity> appointments, int emptyPlaceCount, int? needPlaceCount)
        {
            // Example: 10 places requested in total and 5 free seats give an average of 2
            // requested places per seat. An appointment needing 4 then gets 2 seats.
            int? sumPlaceCount = appointments.Sum(x => x.PlacesCount);
            if (emptyPlaceCount == 0)
            {
                return 0;
            }

            var average = System.Convert.ToDecimal(sumPlaceCount) / emptyPlaceCount;
            var voicePlaceCount = System.Convert.ToDecimal(needPlaceCount) / average;

            // Every appointment gets at least one seat while any seat is free. Decimal Math.Round rounds halves to even,
            // so 2.5 becomes 2 and 3.5 becomes 4.
            return voicePlaceCount < 1 ? 1 : (int)System.Math.Round(voicePlaceCount);
        }

        /// <summary>
        /// Распределяет места для одного экзамена в аудитории
        /// </summary>
        /// <param name="places">Места для дистанционной сдачи в аудитории</param>
        /// <param name="appointment">Назначение</param>
        private void AppointVoicePlaces(ICollection<VoicePlaceEntity> places, AuditoriumAppointmentEntity appointment)
        {
            var examId = appointment.ExamGlobalId;
            var placeCount = appointment.PlacesCount;

            // All seats in the batch are bound to the same exam before any load is spread among
            // them.
            foreach (var place in places)
            {
                place.AppointOnExam(examId);
            }

            // Each requested place goes to the least loaded seat of the batch. For example, 5
            // places on 2 seats gives counts of 3 and 2.
            for (var i = 0; i < placeCount && places.Count > 0; i++)
            {
                var place = places
                    .OrderBy(x => x.VoiceExamCount)
                    .First();
                place.AddExam();
            }
        }
    }
}
