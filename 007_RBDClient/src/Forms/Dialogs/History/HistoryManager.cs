/*
 * Routes a history request from a card control to the presenter for that kind of object. The
 * chosen presenter opens a modal history dialog owned by the control.
 */
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Dialogs.History
{
    public static class HistoryManager
    {
        public static void ShowHistory(UserControlSbor control, System.Guid objectId)
        {
            // Only the first matching type test runs, so the order matters if these controls share
            // a hierarchy. Any other control type opens nothing, and objectId must identify an
            // object of the kind the matched presenter expects.
            if (control is PPECardControl)
                new StationHitoryPresenter(typeof(HistoryDialog), objectId)
                    .ShowForm(control);

            else if (control is ParticipantsControl)
                new ParticipantHitoryPresenter(typeof(HistoryDialog), objectId)
                    .ShowForm(control);

            else if (control is PPEWorkersCardControl)
                new WorkerHitoryPresenter(typeof(HistoryDialog), objectId)
                    .ShowForm(control);
            else if (control is ExpertsCardControl)
                new ExpertHitoryPresenter(typeof(HistoryDialog), objectId)
                    .ShowForm(control);
            else if (control is YOCardControl)
                new SchoolHitoryPresenter(typeof(HistoryDialog), objectId)
                    .ShowForm(control);
        }
    }
}
