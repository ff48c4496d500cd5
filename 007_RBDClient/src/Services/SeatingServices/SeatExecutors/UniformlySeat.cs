/*
 * Seats exam participants evenly across the auditoriums of each station, one station at a time
 * and, in the newer entry points, one exam format code at a time. For each group, GetAuditoriums
 * from the base class picks the usable auditoriums. The private Seat then fills each auditory up
 * to the integer average per exam and hands out the rest one participant per auditory per round.
 * DoAppoint decides whether another round runs, and the rounds end only once it finds nothing left
 * to seat or no free place for a waiting exam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Services.SeatingServices.SeatExecutors
{
    /// <summary>
    /// Рассадка равномерная
    /// </summary>
    class UniformlySeat : BaseSeat
    {
        public UniformlySeat(ParametersSeating parametersSeating)
            : base(parametersSeating)
        {
        }

      

        /// <summary>
        /// Выполнить рассадку
        /// </summary>
        /// <param name="stations">Пункты проведения экзамена</param>
        /// <param name="participants">Участники</param>
        /// <param name="limitPotencial">ОВЗ</param>
        public override void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial)
        {
            foreach (var station in stations)
            {
                // Only participants of this station with exactly the requested LimitPotencial are
                // seated in this pass.
                var participantsInStation = participants.Where(x => x.StationId == station.StationId && x.LimitPotencial == limitPotencial).ToList();
                // The HashSet yields each format code once, so each format gets its own auditorium
                // selection and seating.
                var formatCodes = new HashSet<int>(participantsInStation.Select(x => x.ExamFormatCode));

                foreach (var formatCode in formatCodes)
                {
                    var participantsInStationByFormatCode = participantsInStation.Where(x => x.ExamFormatCode == formatCode).ToList();
                    IList<AuditoryEntitySeating> allowAuditory = GetAuditoriums(station.Auditory, participantsInStationByFormatCode, limitPotencial, formatCode);

                    // With no suitable auditory for this format, its participants stay unseated
                    // and the next format is tried.
                    if (!allowAuditory.Any())
                    {
                        continue;
                    }

                    // The same list serves both for the per-exam averages and as the pool that
                    // participants are seated from.
                    Seat(allowAuditory, participantsInStationByFormatCode, participantsInStationByFormatCode);

                    //Этап 5. Последовательно для каждого экзамена поиск мин участника и распределение
                    while (DoAppoint(allowAuditory, participantsInStationByFormatCode))
                    {
                        // Each round gives every allowed auditory one more participant while
                        // DoAppoint still reports free places and participants waiting.
                        foreach (var auditory in allowAuditory)
                        {
                            Seat(auditory, participantsInStationByFormatCode, 1);
                        }

                    }
                }
            }
        }

        public override void DoSeatCommon(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants, LimitPotencial limitPotencial)
        {
            foreach (var station in stations)
            {
                // Every participant of the station, whatever their LimitPotencial, is kept here so
                // averages count everyone sharing the auditoriums.
                var participantsInAuditoryLimitPotencial = participants.Where(x => x.StationId == station.StationId).ToList();
                // Only these, matching the requested LimitPotencial, are actually seated, and
                // their format codes drive the loop below.
                var participantsInAuditoryNotLimitPotencial = participantsInAuditoryLimitPotencial.Where(x => x.LimitPotencial == limitPotencial).ToList();
                var formatCodes = new HashSet<int>(participantsInAuditoryNotLimitPotencial.Select(x => x.ExamFormatCode));

                foreach (var formatCode in formatCodes)
                {
                    var participantsInStationByFormatCode = participantsInAuditoryNotLimitPotencial.Where(x => x.ExamFormatCode == formatCode).ToList();
                    // Null is passed instead of limitPotencial, so the auditorium selection is not
                    // narrowed by it in this path.
                    IList<AuditoryEntitySeating> allowAuditory = GetAuditoriums(station.Auditory, participantsInStationByFormatCode, null, formatCode);
                    // Takes participants of every LimitPotencial with this format, so the
                    // per-auditory average reflects the full load of the format.
                    var allowParticipants = participantsInAuditoryLimitPotencial.Where(x => x.ExamFormatCode == formatCode).ToArray();

                    if (!allowAuditory.Any())
                    {
                        continue;
                    }

                    // Averages are computed from allowParticipants, while seats are filled only
                    // from the filtered list.
                    Seat(allowAuditory, allowParticipants, participantsInStationByFormatCode);
                }
            }
        }

        private void Seat(IList<AuditoryEntitySeating> allowAuditory, IList<ParticipantEntitySeating> stationParticipant, IList<ParticipantEntitySeating> allowParticipant)
        {
            //Этап 3. Добавление аудиториям 1 участника для каждого экзамена
            foreach (AuditoryEntitySeating auditory in allowAuditory)
            {
                AuditoryEntitySeating selectAuditory = auditory;
                foreach (var exam in selectAuditory.AuditoryAppoint)
                {
                    // Sums ParticipantCount2 over the exam, whereas DoAppoint tracks
                    // ParticipantCount.
                    var countParticipantInExam = stationParticipant.Where(x => x.ExamGlobalId == exam.ExamGlobalId).Sum(x => x.ParticipantCount2);
                    // At least 1, because the current auditory is itself in allowAuditory and
                    // holds this exam, so the division below never divides by zero.
                    var countAllowAuditory = allowAuditory.Count(x => x.AuditoryAppoint.Any(y => y.ExamGlobalId == exam.ExamGlobalId));
                    // Integer division with a floor of 1: 25 participants over 3 auditoriums give
                    // 8, and 2 over 3 give 1 instead of 0.
                    var avgCountParticipant = Math.Max(countParticipantInExam / countAllowAuditory, 1);

                    // Compares the per-exam target with the auditory's seat count over all its
                    // exams; with a target of 8 and 3 already seated, 5 more are requested.
                    var diff = avgCountParticipant - selectAuditory.ParticipantsSeatAllExams;
                    if (diff > 0)
                    {
                        // Auditories already at or above the target receive nobody in this stage.
                        Seat(exam, allowParticipant, diff);
                    }
                }
            }

            //Этап 5. Последовательно для каждого экзамена поиск мин участника и распределение
            while (DoAppoint(allowAuditory, allowParticipant))
            {
                // Remainders left by the integer division are spread here, one participant per
                // auditory per round.
                foreach (AuditoryEntitySeating auditory in allowAuditory)
                {
                    AuditoryEntitySeating selectAuditory = auditory;
                    Seat(selectAuditory, allowParticipant, 1);
                }

            }
        }

        /// <summary>
        /// Выполнить рассадку
        /// </summary>
        /// <param name="stations">Пункты проведения экзамена</param>
        /// <param name="participants">Участники</param>
        [Obsolete("Использовать DoSeatCommon")]
        public override void DoSeat(IList<StationEntitySeating> stations, IList<ParticipantEntitySeating> participants)
        {
            foreach (var station in stations)
            {
                var participantsInStation = participants.Where(x => x.StationId == station.StationId).ToList();

                // Obsolete path: no LimitPotencial filter and no split by format code, so all
                // station participants go through a single auditorium selection.
                IList<AuditoryEntitySeating> allowAuditory = GetAuditoriums(station.Auditory, participantsInStation);

                if (!allowAuditory.Any())
                {
                    continue;
                }

                Seat(allowAuditory, participantsInStation, participantsInStation);
            }
        }

        /// <summary>
        /// Выполняются ли действия по равномерному завершению рассадки
        /// </summary>
        /// <param name="allowAuditory"></param>
        /// <param name="participants"></param>
        /// <returns></returns>
        private bool DoAppoint(IList<AuditoryEntitySeating> allowAuditory, IList<ParticipantEntitySeating> participants)
        {
            // Each exam is checked once, however many participant records share it.
            var exams = new HashSet<int>(participants.Select(x => x.ExamGlobalId));

            foreach (var exam in exams)
            {
                // ParticipantCount is treated as the number of participants still waiting to be
                // seated.
                var countParticipantInExam = participants.Where(x => x.ExamGlobalId == exam).Sum(x => x.ParticipantCount);

                // Stops as soon as any exam with waiting participants has no auditory with a free
                // place for it (PlaceUses above ParticipantsSeat); one unplaceable exam halts the
                // rounds for all exams.
                if (!allowAuditory.Any(x => x.AuditoryAppoint.Any(z => z.ExamGlobalId == exam && z.PlaceUses - z.ParticipantsSeat > 0)) && countParticipantInExam > 0)
                {
                    return false;
                }
            }

            // Если не осталось участников на распределение
            if (participants.Sum(x => x.ParticipantCount) == 0)
            {
                // Nothing left to seat.
                return false;
            }

            // Если осталось меньше, чем распределено всех участников 
            if (!allowAuditory.Any(x => x.AuditoryAppoint.Any(z => z.PlaceUses - z.ParticipantsSeat > 0)))
            {
                // No auditory has a free place for any exam.
                return false;
            }

            // Продолжить распределение равномерно
            return true;
        }
    }
}
