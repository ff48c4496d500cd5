/*
 * View contract holding the number of station workers to appoint as a group.
 */
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public interface IGroupSWorkersAppointment : IView
    {
        int SWorkerCount
        {
            get;
            set;
        }
    }
}
