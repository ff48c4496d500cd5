/*
 * Chooses a presenter by the bunch's runtime type: a regular bunch gets a group control with the
 * group presenter, a singleton bunch gets a singleton control with its presenter, and both
 * controls are 227×142 with no padding.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    using System.Drawing;
    using System.Windows.Forms;
    using RBD.Client.Domain.Stations.AuditoriumBunches;

    public static class AuditoriumGroupControlPresenterFactory
    {
        public static IAuditoriumGroupControlPresenter Create(AuditoriumBunchBase bunch, int[] stationExamIds)
        {
            if (bunch is AuditoriumBunch)
            {
                var control = new AuditoriumGroupControl {
                        Size = new Size(227, 142),
                        Padding = new Padding(0)
                    };
                return new AuditoriumGroupControlPresenter(control, bunch as AuditoriumBunch, stationExamIds);
            }
            if (bunch is AuditoriumBunchSingleton)
            {
                var control = new AuditoriumSingletonControl {
                        Size = new Size(227, 142),
                        Padding = new Padding(0)
                    };
                return new AuditoriumSingletonControlPresenter(control, bunch as AuditoriumBunchSingleton, stationExamIds);
            }
            // Any other bunch type yields null, so callers must check the result.
            return null;
        }
    }
}
