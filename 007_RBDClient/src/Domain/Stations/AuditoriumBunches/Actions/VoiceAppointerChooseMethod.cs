/*
 * Chooses how the voice auditoriums get filled after their appointments are cleared. One
 * appointment goes through the single serial appointer. Several go through the many-exams
 * appointer and then the shaker. With zero appointments the auditoriums stay cleared. A singleton
 * always uses the single appointer.
 */
namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class VoiceAppointerChooseMethod : IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            bunch.Execute(new VoiceDeleteAppointment());

            if (bunch.Appointments.Count == 1)
            {
                //single
                bunch.Execute(new VoiceAdvancedSingleAppointerSerial());
            }
            else if (bunch.Appointments.Count > 1)
            {
                //длинное голосование
                bunch.Execute(new VoiceAdvancedManyExamsAppointerSerial());

                // The shaker runs after the serial pass to even out the queues between
                // auditoriums.
                bunch.Execute(new VoiceAppointerShaker());                   //встряска
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            bunch.Execute(new VoiceDeleteAppointment());          //очистить назначения

            bunch.Execute(new VoiceAdvancedSingleAppointerSerial());     //назначение одиночных
        }
    }
}
