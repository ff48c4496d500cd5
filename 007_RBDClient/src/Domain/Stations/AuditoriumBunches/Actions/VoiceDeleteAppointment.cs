/*
 * Clears the appointments of a bunch's voice auditoriums, or of a singleton's auditorium when it
 * has one. The bunch's own Appointments list is left unchanged.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class VoiceDeleteAppointment : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            bunch.VoiceAuditoriums.Do(x => x.Appointments.Clear());
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            if (bunch.Auditorium != null) bunch.Auditorium.Appointments.Clear();
        }
    }
}
