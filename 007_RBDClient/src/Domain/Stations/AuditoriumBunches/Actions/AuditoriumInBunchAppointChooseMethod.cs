/*
 * Recomputes a bunch's auditorium appointments unless the bunch is locked. The voice auditoriums
 * are filled first through VoiceAppointerChooseMethod, then the preparation and written
 * auditoriums through BunchPreparationAuditoriumAppointer.
 */
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AuditoriumInBunchAppointChooseMethod : IAuditoriumBunchAction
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
            // A locked bunch keeps its current appointments, and neither step runs.
            if (bunch.IsLock()) return;

            bunch.Execute(new VoiceAppointerChooseMethod());                //голосовые
            bunch.Execute(new BunchPreparationAuditoriumAppointer());       //аудитория подготовки
        }
    }
}
