/*
 * Specializes the shared auditorium-group presenter for a singleton bunch, passing the view, bunch
 * and station exam ids to the base unchanged.
 */
using RBD.Client.Domain.Stations.AuditoriumBunches;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public class AuditoriumSingletonControlPresenter :
        AuditoriumGroupControlPresenterBase<AuditoriumBunchSingleton>
    {
        public AuditoriumSingletonControlPresenter(IAuditoriumGroupView view, AuditoriumBunchSingleton bunch, int[] stationExamIds) : base(view, bunch, stationExamIds)
        {
        }

        /// <summary>
        /// The empty body makes a refresh leave the voice auditorium controls untouched for a
        /// singleton bunch.
        /// </summary>
        protected override void RefreshVoiceAuditoriumControlsView()
        {
        }
    }
}
