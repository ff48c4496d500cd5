using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumShapers;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Продвинутый конструктор сборок аудиторий для распределения.
    ///    Формирует массив сборок аудиторий по строго определенным 
    ///    правилам, следуя которым контроль ограниченных возможностей или не превышения 
    ///    допустимого объема проверяемых работ, в отношении набора аудиторий, не 
    ///    возникнет никогда. Аудитории для распределения следует разделить на два 
    ///    типа - 1 - исключительно устная форма проведения экзамена, 2 - в любой 
    ///    форме проведения экзамена. Из аудиторий первой группы будут сформированы 
    ///    сборки для подготовки и сдачи опроса. Из второй группы будут составлены 
    ///    сборки с аудиториями под подготовку, опрос и письменный экзамен.
    /// </summary>
    public class AuditoriumBunchMakerAdvanced
    {
        readonly VoiceGroupShaperAdvanced _shaper;
        readonly string _examDate;
        int _groupCounter = 1;

        protected readonly PreparationAuditoriumsSelector PreparationSelector;

        /// <summary>
        /// Auditoriums allowing the oral form go to the oral shaper; all others become candidates
        /// for preparation and written rooms, so no room lands in both pools.
        /// </summary>
        public AuditoriumBunchMakerAdvanced(IEnumerable<StationAuditoriumEntity> auditoriums,
            string examDate)
        {
            _examDate = examDate;

            var forVoice =
                auditoriums.Where(x => x.ExamForm.ContainsFlag(ExamForm.Voice));

            var preparationAuditoriums =
                auditoriums.Where(x => !x.ExamForm.ContainsFlag(ExamForm.Voice));

            _shaper = new VoiceGroupShaperAdvanced(forVoice);

            PreparationSelector = new PreparationAuditoriumsSelector(preparationAuditoriums);
        }

        /// <summary>
        /// Returns null when no oral rooms remain for these parameters or no preparation/written
        /// room fits; the group counter advances only on success, so names and priorities stay
        /// consecutive.
        /// </summary>
        public AuditoriumBunchBase ConstructBunch(LimitPotencial limitPotencial, int placeCount)
        {
            var shapedVoiceAuditoriums = _shaper.GetNext(limitPotencial, placeCount).ToArray();

            if (!shapedVoiceAuditoriums.Any()) return null;

            var s = BuildBunch(shapedVoiceAuditoriums, limitPotencial);

            if(s == null) return null;

            s.GroupName = string.Format("Группа{0}{1}", _groupCounter, limitPotencial == LimitPotencial.Special ? " (спец)" : string.Empty);
            // Priority steps by ten: group 1 gets 10, group 3 gets 30.
            s.Priority = _groupCounter * 10;
            s.ExamDate = _examDate;
            _groupCounter++;

            return s;
        }

        protected virtual AuditoriumBunchBase BuildBunch(IEnumerable<StationAuditoriumEntity> voiceAuditoriums, LimitPotencial limitPotencial)
        {
            // Special-needs bunches use only the first shaped room as a single-room bunch; no
            // preparation or written room is searched.
            if (limitPotencial == LimitPotencial.Special)
            {
                return 
                    new AuditoriumBunchSingleton(voiceAuditoriums.First()) {Id = Guid.NewGuid()};
            }

            // Preparation room must hold everyone the oral rooms serve; e.g. two rooms of volume 6
            // and 8 need 14.
            var volume = voiceAuditoriums.Sum(x => x.VoiceVolume);

            var preparationAuditorium = PreparationSelector.FindPreparation(volume, limitPotencial);

            if (preparationAuditorium == null)
            {
                return null;
            }

            // Written room only needs to take as many as can actually be prepared: volume 14 with
            // a 12-seat preparation room asks for 12 written places.
            var writtenPlace = Math.Min(volume, preparationAuditorium.PlaceCount);
            var writtenAuditorium = PreparationSelector.FindWritten(writtenPlace, limitPotencial);

            if (writtenAuditorium == null)
            {
                return null;
            }

            return 
                new AuditoriumBunch(voiceAuditoriums, preparationAuditorium, writtenAuditorium) {Id = Guid.NewGuid()};
        }
    }
}
