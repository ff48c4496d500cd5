/*
 * Contract for dividing auditoriums into two sets, readable directly or by a queue number.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public interface IAuditoriumDivisor
    {
        void Divide(int qwont);
        AuditoriumSet AuditoriumsGroup1 { get; }
        AuditoriumSet AuditoriumsGroup2 { get; }

        AuditoriumSet GetAuditoriumGroupByQueue(int queueNumber);
    }
}
