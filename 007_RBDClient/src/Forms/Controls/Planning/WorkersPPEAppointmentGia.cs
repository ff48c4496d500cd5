namespace RBD.Client.Forms.Controls.Planning
{
    /// <summary>
    /// Назначение работников ППЭ в поставке ГИА-9 (GiaControl у WorkersPPEAppointment):
    /// все поведение наследуется.
    /// </summary>
    public class WorkersPPEAppointmentGia : WorkersPPEAppointment
    {
    }
}
