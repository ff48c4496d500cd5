/*
 * Opens a modal dialog with one participant's change history and exam history. Both are loaded by
 * the participant id given at construction, and the window title carries that participant's full
 * name.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Logging;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.History
{
    public class ParticipantHitoryPresenter : Presenter<IHitoryDialog, Form>
    {
        private readonly Guid _participantId;

        public ParticipantHitoryPresenter(Type form, Guid participantId) : base(form)
        {
            _participantId = participantId;
        }

        /// <summary>
        /// Both histories are loaded again on every call, just before ShowDialog, so the dialog
        /// shows the data as of opening. The caller gets ShowDialog's result unchanged.
        /// </summary>
        public DialogResult ShowForm(IWin32Window owner)
        {
            View.History = ParticipantDifference.GetParticipantHistory(_participantId);
            View.ExamsHistory = RbdParticipantsExamsHistory.GetParticipantExamsHistory(_participantId);
            View.TabCaption = "Персональные данные";
            CurrentView.Text = string.Format("История изменений участника {0}", RbdParticipants.Find(_participantId).Fio);
            return CurrentView.ShowDialog(owner);
        }
    }
}
