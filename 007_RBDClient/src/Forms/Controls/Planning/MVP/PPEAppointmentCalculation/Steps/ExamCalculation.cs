using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation.Steps
{
    /// <summary>
    /// Расчет нехватки мест в ППЭ для экзаменов письменной формы: по каждому экзамену
    /// зарегистрировано, дополнительно, зарезервировано и возможная нехватка мест.
    /// Устная форма считается в ExamCalculationVoice.
    /// </summary>
    public class ExamCalculation
    {
        /// <summary>
        /// Участники по экзаменам (к ним добавляется ParticipantRise %)
        /// </summary>
        public ExamsParticipantCount[] ExamsParticipantCounts { get; set; }

        /// <summary>
        /// Копия участников по экзаменам для устной части
        /// </summary>
        public ExamsParticipantCount[] ExamsParticipantCountsVoice { get; set; }

        /// <summary>
        /// ППЭ (по строке на ППЭ и экзамен) с их вместимостью и уже распределенными участниками
        /// </summary>
        public StationAppointmentCalculateItem[] Stations { get; set; }

        /// <summary>
        /// На сколько процентов увеличить количество участников
        /// </summary>
        public int ParticipantRise { get; set; }

        /// <summary>
        /// Какую часть аудиторного фонда ППЭ использовать, %
        /// </summary>
        public int StationVolumeRerise { get; set; }

        public bool LimitAuditoriumsOnly { get; set; }

        public int[] ExamGlobalIds { get; set; }

        /// <summary>
        /// Итоги расчета
        /// </summary>
        public List<ExamCalculationTotals> Result { get; private set; }

        /// <summary>
        /// Итоги до расчета нехватки: вместимость ППЭ берется в доле StationVolumeRerise %,
        /// к участникам каждого экзамена добавляется ParticipantRise % (с округлением вверх);
        /// по экзамену пишутся зарегистрированные, дополнительные и зарезервированные места.
        /// </summary>
        protected void PrepareResult()
        {
            Result = new List<ExamCalculationTotals>();

            foreach (var station in Stations)
            {
                station.Volume = Percent(station.Volume, StationVolumeRerise);
                station.VerbalVolume = Percent(station.VerbalVolume, StationVolumeRerise);
                station.PreparationVerbalVolume = Percent(station.PreparationVerbalVolume, StationVolumeRerise);
                station.WrittenVolume = Percent(station.WrittenVolume, StationVolumeRerise);
            }

            foreach (var participantCount in ExamsParticipantCounts)
            {
                var registry = participantCount.ParticipantCount;
                var addon = (int)Math.Ceiling(registry * ParticipantRise / 100.0);
                participantCount.ParticipantCount = registry + addon;

                var reserved = Stations.Where(x => x.ExamGlobalID == participantCount.ExamGlobalID).Sum(x => x.MaxCount);

                Result.Add(ExamCalculationTotals.CreateRegistry(participantCount.ExamGlobalID, registry));
                Result.Add(ExamCalculationTotals.CreateAddon(participantCount.ExamGlobalID, addon));
                Result.Add(ExamCalculationTotals.CreateDistributed(participantCount.ExamGlobalID, reserved));
            }
        }

        /// <summary>
        /// Письменная форма: места всех ППЭ — общий запас; места, уже занятые участниками экзамена,
        /// вычитаются и из потребности экзамена, и из запаса; хватило — потребность вычитается из запаса,
        /// не хватило — запас обнуляется.
        /// </summary>
        public virtual List<ExamCalculationTotals> Execute()
        {
            PrepareResult();

            // Each station can appear in several rows, one per exam, so its volume is counted once.
            var volume = Stations.GroupBy(x => x.StationID).Sum(x => x.First().Volume);

            foreach (var participantCount in ExamsParticipantCounts)
            {
                var reserved = Stations.Where(x => x.ExamGlobalID == participantCount.ExamGlobalID).Sum(x => x.MaxCount);
                var count = participantCount.ParticipantCount - reserved;

                volume -= reserved;

                if (volume - count < 0)
                {
                    Result.Add(ExamCalculationTotals.CreateResult(participantCount.ExamGlobalID, Math.Abs(volume - count)));
                    volume = 0;
                }
                else
                {
                    Result.Add(ExamCalculationTotals.CreateResult(participantCount.ExamGlobalID, 0));
                    volume -= count;
                }
            }
            return Result;
        }

        private static int Percent(int value, int percent)
        {
            return value * percent / 100;
        }
    }
}
