/*
 * Chooses the calculation class for a planning run from the GIA form and fills it with the same
 * participant counts, stations, margins and exam IDs in every case.
 */
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.PPEAppointmentCalculation.Steps
{
    public static class ExamCalculationFactory
    {
        /// <summary>
        /// Verbal and StandardAndVoice share ExamCalculationVoice. Any other form returns null, so
        /// callers must check the result.
        /// </summary>
        public static ExamCalculation Create(ExamsParticipantCount[] exams, StationAppointmentCalculateItem[] stations, int participantRise, int stationVolumeRerise, int[] examGlobalIds, bool limitAuditoriumsOnly, GiaForm giaForm)
        {
            switch (giaForm)
            {
                case GiaForm.Written:
                    // Stations and examGlobalIds are assigned as given, so the calculation shares
                    // those arrays with the caller, while ExamsParticipantCountsVoice is a new
                    // array of Clone() results rather than the exams array itself.
                    return new ExamCalculation
                    {
                        ExamsParticipantCounts = exams,
                        ExamsParticipantCountsVoice = exams.Select(x => (ExamsParticipantCount) x.Clone()).ToArray(),
                        Stations = stations,
                        ParticipantRise = participantRise,
                        StationVolumeRerise = stationVolumeRerise,
                        LimitAuditoriumsOnly = limitAuditoriumsOnly,
                        ExamGlobalIds = examGlobalIds
                    };

                // Both voice forms fall through to one case; the only difference from Written is
                // the ExamCalculationVoice type, since every property is set identically.
                case GiaForm.Verbal:
                case GiaForm.StandardAndVoice:
                    return new ExamCalculationVoice
                    {
                        ExamsParticipantCounts = exams,
                        ExamsParticipantCountsVoice = exams.Select(x => (ExamsParticipantCount) x.Clone()).ToArray(),
                        Stations = stations,
                        ParticipantRise = participantRise,
                        StationVolumeRerise = stationVolumeRerise,
                        LimitAuditoriumsOnly = limitAuditoriumsOnly,
                        ExamGlobalIds = examGlobalIds
                    };
            }

            return null;
        }
    }
}
