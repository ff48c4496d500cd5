/*
 * Seven members with implicit int values 0 to 6 in declared order, Params first and StaffAuditory
 * last.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    public enum PPECardTabPages : int
    {
        Params,
        Address,
        Auditoriums,
        WorkerAppointments,
        ExamAppointments,
        StationParticipant,
        StaffAuditory
    }
}
