/*
 * Assigns voice workplaces to preparation auditoriums through
 * VoiceAppointmentPolicy.DistributeTrainingNew, either all at once or in groups whose limitation
 * value matches, and joins the group results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RBD.Client.Domain.Stations.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices
{
    /// <summary>
    /// Реализует распределение экзаменов на устном рабочем месте
    /// </summary>
    public class PreparationAuditoriumAppointer
    {
        /// <summary>
        /// Очередь аудиторий
        /// </summary>
        private readonly List<StationAuditoriumEntity> _auditoriums;

        public PreparationAuditoriumAppointer(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            // Copies the given auditoriums into a new list, so later changes to the caller's
            // sequence do not affect distribution.
            _auditoriums = new List<StationAuditoriumEntity>(auditoriums);
        }

        public List<AuditoriumExam> DistributePeople(ICollection<VoicePlaceEntity> voicePlaces, bool ignoreLimitPotentialPreparation)
        {
            // An empty auditorium list is rejected before either branch runs.
            if (!_auditoriums.Any())
                throw new ApplicationException("Нет аудиторий подготовки");

            // With the flag set, every place may go to any auditorium, whatever its limitation.
            if (ignoreLimitPotentialPreparation)
                return VoiceAppointmentPolicy.DistributeTrainingNew(_auditoriums, voicePlaces);

            var result = new List<AuditoriumExam>();
            // Only None and PC places are handled below, so a place with any other limitation
            // value is in neither group.
            var places = voicePlaces.Where(x => x.Auditorium.LimitPotencial == LimitPotencial.None).ToArray();
            if (places.Any())
            {
                var auditoriums = _auditoriums.Where(x => x.LimitPotencial == LimitPotencial.None).ToArray();
                // Each group is distributed on its own, so a None place is never matched with a PC
                // auditorium, and None results come before PC results.
                result.AddRange(VoiceAppointmentPolicy.DistributeTrainingNew(auditoriums, places));
            }

            places = voicePlaces.Where(x => x.Auditorium.LimitPotencial == LimitPotencial.PC).ToArray();
            if (places.Any())
            {
                var auditoriums = _auditoriums.Where(x => x.LimitPotencial == LimitPotencial.PC).ToArray();
                result.AddRange(VoiceAppointmentPolicy.DistributeTrainingNew(auditoriums, places));
            }

            return result;
        }
    }
}
