using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
    /// <summary>
    /// Посадка по возрастанию. <para/>
    /// Рассаживает участников с начала аудитории.
    /// </summary>
    internal class AscendingSeat : BaseSeat
    {
        public AscendingSeat(ParametersSeating parametersSeating) : base(parametersSeating)
        {
        }

        public override void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial)
        {
            // The cast to a nullable type picks the private overload. A null category means
            // participants of every category are seated.
            DoSeatCommon(stations, participants, (LimitPotencial?)limitPotencial);
        }

        [Obsolete("Использовать DoSeatCommon")]
        public override void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants)
        {
            // With no category filter, participants of all limited-ability categories at the
            // station are seated together.
            DoSeatCommon(stations, participants, null);
        }

        private void DoSeatCommon(IEnumerable<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial? limitPotencial)
        {
            // Проходим по всем пунктам проведения ГИА(ППЭ).
            foreach (StationEntitySeating station in stations)
            {
                // Список участников сдающих на данном ППЭ.
                List<ParticipantEntitySeating> participantsInStation = participants.Where(x => x.StationId == station.StationId && (!limitPotencial.HasValue || x.LimitPotencial == limitPotencial.Value)).ToList();
                // Если в данный ППЭ ни один участник сдавать не должен, то не обрабатываем данный ППЭ.
                if (!participantsInStation.Any())
                    continue;

                // Список кодов расписаний.
                HashSet<int> formatCodes = new HashSet<int>(participantsInStation.Select(x => x.ExamFormatCode));

                // Each schedule code is seated separately, so one room selection never mixes
                // participants with different codes.
                foreach (int formatCode in formatCodes)
                {
                    // Вытаскиваем всех участников, у которых код расписания - formatCode.
                    List<ParticipantEntitySeating> currentParticipantsInStation = participantsInStation.Where(x => x.ExamFormatCode == formatCode).ToList();

                    // Подбираем аудитории для рассаживания на данном ППЭ.
                    IList<AuditoryEntitySeating> availableAuditoriums = GetAuditoriums(station.Auditory, currentParticipantsInStation, limitPotencial, formatCode);

                    foreach (AuditoryEntitySeating auditory in availableAuditoriums)
                    {
                        // Every chosen room gets the same group list. Seat is expected to remove
                        // or mark the participants it places, so the next room does not seat them
                        // again.
                        Seat(auditory, currentParticipantsInStation);
                    }
                }
            }
        }

        public override void DoSeatCommon(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial)
        {
            List<ParticipantEntitySeating> participantsTemp=participants.Where(x => x.LimitPotencial == limitPotencial).ToList(); 
            // Filtering happens here, so the private overload receives null and then filters by
            // station and schedule code only. The result matches DoSeat with the same category,
            // reached by a different route.
            DoSeatCommon(stations, participantsTemp, null);
        }
    }
}
