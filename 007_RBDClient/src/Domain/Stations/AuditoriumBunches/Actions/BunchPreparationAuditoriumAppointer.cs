/*
 * Rebuilds the preparation auditorium's appointments, and the written auditorium's when
 * WithWritten is set, from the bunch's appointment list. Singleton bunches are left unchanged.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class BunchPreparationAuditoriumAppointer : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            // Clearing first makes a rerun replace the appointments instead of stacking them.
            bunch.PreparationAuditorium.Appointments.Clear();
            if (bunch.WithWritten)
            {
                bunch.WrittenAuditorium.Appointments.Clear();
            }
            foreach (var appointment in bunch.Appointments)
            {
                // Preparation gets the voice exam id and written gets the written exam id, each
                // with the appointment's PlaceCount. Only the second argument differs between the
                // two calls.
                bunch.PreparationAuditorium.Appoint(appointment.VoiceExamGlobalId, true, appointment.PlaceCount, true, 0);

                if (bunch.WithWritten)
                {
                    bunch.WrittenAuditorium.Appoint(appointment.WrittenExamGlobalId, false, appointment.PlaceCount, true, 0);
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
        }
    }
}
