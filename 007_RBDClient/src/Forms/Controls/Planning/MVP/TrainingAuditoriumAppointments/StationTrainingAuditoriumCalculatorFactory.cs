/*
 * Creates a StationManager and adds auditorium filters chosen by the caller's flags.
 */
using RBD.Common.Enums;
using RBD.Client.Common;
using RBD.Client.Domain.Queryes.Entities;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public static class StationTrainingAuditoriumCalculatorFactory
    {
        /// <summary>
        /// ExcludeApointedOtherExams is always added first. The other three filters are added only
        /// when their flag is true, in the order shown, so with all flags false just one filter is
        /// registered.
        /// </summary>
        public static StationManager GetCalculator(StationEntity station, bool isAuditoriumSpecAsExamsSpec,
            bool isAuditoriumSpecNotUsing, int[] examIds,bool onlyVideoControl)
        {
            var stationCalculator = new StationManager(station, examIds);
            stationCalculator.AuditoriumManager.AddAuditoriumFilter(new AuditoriumFilter(AuditoriumFilters.ExcludeApointedOtherExams));
            if (isAuditoriumSpecAsExamsSpec)
                stationCalculator.AuditoriumManager.AddAuditoriumFilter(new AuditoriumFilter(AuditoriumFilters.AuditoriumSpecAsExamsSpec));
            if (isAuditoriumSpecNotUsing)
                stationCalculator.AuditoriumManager.AddAuditoriumFilter(new AuditoriumFilter(AuditoriumFilters.AuditoriumSpecSpecNotUsing));
            if(onlyVideoControl)
                stationCalculator.AuditoriumManager.AddAuditoriumFilter(new AuditoriumFilter(AuditoriumFilters.WithVideoControl));
            return stationCalculator;
        }
    }
}
