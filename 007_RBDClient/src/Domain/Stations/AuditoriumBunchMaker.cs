/*
 * Groups voice-exam auditoriums into numbered bunches, each paired with a preparation auditorium
 * and a written auditorium. The constructor splits the input by the Voice flag: voice rooms go to
 * the shaper, which hands out successive groups, and the rest go to the selector, which picks
 * preparation and written rooms. The parameterless ConstructBunch runs the None pass and then the
 * Special pass, and both passes share one group counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumShapers;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    [Obsolete("Нужно использовать новый алгоритм формирования групп основанный на распределенных участниках")]
    public class AuditoriumBunchMaker
    {
        private readonly string _examDate;
        private readonly VoiceGroupShaper _shaper;
        protected readonly PreparationAuditoriumsSelector PreparationSelector;
        /// <summary>
        /// Starts at 1 and is never reset, so a second ConstructBunch call continues the numbering
        /// where the previous one stopped.
        /// </summary>
        private int _groupCounter = 1;

        public AuditoriumBunchMaker(IEnumerable<StationAuditoriumEntity> auditoriums, string examDate)
        {
            _examDate = examDate;
            var writeAuditoriumsVoice = auditoriums.Where(x => x.ExamForm.ContainsFlag(ExamForm.Voice));
            var nonVoiceAuditoriums = auditoriums.Where(x => !x.ExamForm.ContainsFlag(ExamForm.Voice));
            _shaper = new VoiceGroupShaper(writeAuditoriumsVoice);
            PreparationSelector = new PreparationAuditoriumsSelector(nonVoiceAuditoriums);
        }

        public IEnumerable<AuditoriumBunch> ConstructBunch()
        {
            var bunch = new List<AuditoriumBunch>();

            // Ordinary groups are built first, so special groups get later numbers and larger
            // Priority values.
            bunch.AddRange(ConstructBunch(LimitPotencial.None));
            bunch.AddRange(ConstructBunch(LimitPotencial.Special));

            return bunch;
        }

        /// <summary>
        /// This is a lazy iterator, so the shaper and selector are only queried as the caller
        /// enumerates.
        /// </summary>
        public IEnumerable<AuditoriumBunch> ConstructBunch(LimitPotencial limitPotencial)
        {
            var voiceAuditoriums = _shaper.GetNext(limitPotencial).ToArray();

            AuditoriumBunch bunch;

            while (voiceAuditoriums.Length > 0)
            {
                bunch = BuildBunch(voiceAuditoriums, limitPotencial);
                // A voice group with no fitting preparation or written room ends the whole pass,
                // and later shaper groups are not tried.
                if (bunch == null)
                    break;

                bunch.GroupName = string.Format("Группа{0}{1}", _groupCounter,
                    limitPotencial == LimitPotencial.Special ? " (спец)" : string.Empty);

                // For example, the third group gets Priority 30.
                bunch.Priority = _groupCounter * 10;
                bunch.ExamDate = _examDate;

                yield return bunch;

                // This runs only when the caller asks for the next bunch after the yield.
                _groupCounter++;

                voiceAuditoriums = _shaper.GetNext(limitPotencial).ToArray();
            }
        }

        protected virtual AuditoriumBunch BuildBunch(IEnumerable<StationAuditoriumEntity> voiceAuditoriums,
                                                     LimitPotencial limitPotencial)
        {
            var participantSum = voiceAuditoriums.Sum(x => x.VoiceVolume);
            var preparation = PreparationSelector.FindPreparation(participantSum, limitPotencial);
            if(preparation == null)
            {
                return null;
            }

            // For example, 25 voice participants with a 20-place preparation room means a written
            // room is searched for 20 places.
            var placesOnPreparation = Math.Min(participantSum, preparation.PlaceCount);
            var written = PreparationSelector.FindWritten(placesOnPreparation, limitPotencial);
            if (written == null)
            {
                return null;
            }

            return new AuditoriumBunch(voiceAuditoriums, preparation, written) { Id = Guid.NewGuid()};
        }
    }
}
