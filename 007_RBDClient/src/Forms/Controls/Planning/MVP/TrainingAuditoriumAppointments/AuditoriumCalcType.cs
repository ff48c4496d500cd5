/*
 * Two-way choice: minimize the number of auditoriums or the number of places.
 */
namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public enum AuditoriumCalcType
    {
        MinimizeAuditorium,
        MinimizePlaces
    }
}
