/*
 * Shows a modal dialog with the change history and exam history of one participant, whose id is
 * fixed when the presenter is created.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class ParticipantHitoryPresenter : Presenter<IParticipantHitory, Form>
    {
        private readonly Guid _participantId;

        public ParticipantHitoryPresenter(Type form, Guid participantId)
            : base(form)
        {
            _participantId = participantId;
        }

        public DialogResult ShowForm(IWin32Window owner)
        {
            // Both histories are loaded on each ShowForm call, before the dialog opens, and the
            // title uses the participant's Fio.
            View.History = ParticipantDifferenceItem.GetParticipantHistory(_participantId);
            View.ExamsHistory = RbdParticipantsExamsHistory.GetParticipantExamsHistory(_participantId);
            CurrentView.Text = string.Format("История изменений участника {0}",
                                          RbdParticipants.Find(_participantId).Fio);
            return CurrentView.ShowDialog(owner);
        }
    }
}
