/*
 * Estimates how many places in a multi-auditorium bunch are still free for one exam by keeping two
 * running totals and reporting the smaller; a single-auditorium bunch counts as one free place or
 * none.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Queryes;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Collectors
{
    public class GetEmptyPlaceCountBunchCollector : IAuditoriumBunchCollector<int>
    {
        readonly int _examGlobalId;

        public GetEmptyPlaceCountBunchCollector(int examGlobalId)
        {
            _examGlobalId = examGlobalId;
        }

        public int Execute(AuditoriumBunch bunch)
        {
            var preparationRealVolume =
                PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(bunch.VoicePlaceCount);

            var preparationCalcVolume = bunch.Volume;

            foreach (var appointment in bunch.Appointments)
            {
                // Places booked for this exam reduce the voice-derived total as they are, while
                // places of other exams go through RoundToBiggerNumber first.
                if (appointment.WrittenExamGlobalId == _examGlobalId || appointment.VoiceExamGlobalId == _examGlobalId)
                {
                    preparationRealVolume -= appointment.PlaceCount;
                }
                else
                {
                    preparationRealVolume -= PreparationAuditoryVolumePolicy.RoundToBiggerNumber(appointment.PlaceCount);
                }

                preparationCalcVolume -= appointment.PlaceCount;
            }

            // Either total can be the limiting one, so the smaller of the two is returned.
            return Math.Min(preparationCalcVolume, preparationRealVolume);
        }

        public int Execute(AuditoriumBunchSingleton bunch)
        {
            return bunch.Appointments.Any() ? 0 : 1;
        }
    }
}
