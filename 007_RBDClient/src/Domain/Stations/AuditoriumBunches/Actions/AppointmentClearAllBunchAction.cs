/*
 * Clears every appointment a bunch holds by collecting the voice and the written exam ids of its
 * appointments and passing them to AppointmentClearBunchAction through the bunch's own Execute.
 * Both bunch kinds share one private path.
 */
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AppointmentClearAllBunchAction : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            Execute((AuditoriumBunchBase)bunch);
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            Execute((AuditoriumBunchBase)bunch);
        }

        private void Execute(AuditoriumBunchBase bunch)
        {
            // Voice ids go in first, then written ids, and duplicates are kept.
            var globalIds = new List<int>();
            globalIds.AddRange(bunch.Appointments.Select(x => x.VoiceExamGlobalId));
            globalIds.AddRange(bunch.Appointments.Select(x => x.WrittenExamGlobalId));

            bunch.Execute(new AppointmentClearBunchAction(globalIds.ToArray()));
        }
    }
}
