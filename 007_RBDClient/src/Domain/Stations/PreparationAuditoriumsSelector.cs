/*
 * Picks single auditoriums for preparation or written use from a private copy of the input list.
 * Each auditorium it returns is removed, so it is never picked twice. Both Find methods filter by
 * limit potential and by the Preparation flag, then ask the big finder and then the small one.
 * FindWritten falls back to every auditorium with that limit potential, preparation ones included,
 * when no non-preparation auditorium fits. Both return null when nothing fits, and the list stays
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Client.Domain.Stations.AuditoriumBunches.VoiceAuditoriumSelectors;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations
{
    public class PreparationAuditoriumsSelector
    {
        private readonly List<StationAuditoriumEntity> _auditoriums;
        /// <summary>
        /// Tried in list order. The big finder gets first choice, and the small finder is asked
        /// only when it returns null.
        /// </summary>
        private readonly List<IAuditoriumByVolumeSelector> _selectors;

        public PreparationAuditoriumsSelector(IEnumerable<StationAuditoriumEntity> auditoriums)
        {
            _auditoriums = new List<StationAuditoriumEntity>(auditoriums);
            _selectors = new List<IAuditoriumByVolumeSelector>
                             {
                                 new AuditoriumByVolumeBigFinder(),
                                 new AuditoriumByVolumeSmallFinder(),
                             };
        }

        public StationAuditoriumEntity FindPreparation(int volume, LimitPotencial limitPotencial)
        {
            // Snapshot taken before removal, so the finders never see the list change while they
            // search.
            var auditoriums =
                _auditoriums.Where(x => x.LimitPotencial == limitPotencial && x.ExamForm.ContainsFlag(ExamForm.Preparation)).ToArray();
            var auditorium = SelectAuditorium(auditoriums, volume);
            return RemoveFromListAndReturnAuditorium(auditorium);
        }

        public StationAuditoriumEntity FindWritten(int volume, LimitPotencial limitPotencial)
        {
            var auditoriums =
                _auditoriums.Where(x => x.LimitPotencial == limitPotencial && !x.ExamForm.ContainsFlag(ExamForm.Preparation)).ToArray();
            var auditorium = SelectAuditorium(auditoriums, volume);
            // Fallback for written use: preparation-flagged auditoriums become eligible only when
            // nothing else of this limit potential fits the volume.
            if (auditorium == null)
            {
                auditoriums =
                    _auditoriums.Where(x => x.LimitPotencial == limitPotencial).ToArray();
                auditorium = SelectAuditorium(auditoriums, volume);
            }
            return RemoveFromListAndReturnAuditorium(auditorium);
        }

        private StationAuditoriumEntity RemoveFromListAndReturnAuditorium(StationAuditoriumEntity auditorium)
        {
            if (auditorium != null)
            {
                _auditoriums.Remove(auditorium);
            }
            return auditorium;
        }

        private StationAuditoriumEntity SelectAuditorium(IEnumerable<StationAuditoriumEntity> auditoriums, int volume)
        {
            // Select is lazy, so FirstOrDefault stops calling finders at the first non-null
            // auditorium.
            return _selectors.Select(selector => selector.Find(auditoriums, volume)).
                FirstOrDefault(auditorium => auditorium != null);
        }
    }
}
