/*
 * Presenter for a dialog that shows a participant's marks from one sheet. The constructor only
 * stores the sheet and participant ids. ShowDialog looks up the participant's name for the title
 * and the marks for the sheet, then shows the form modally.
 */
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using System;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class CMarksPresenter : Presenter<ICMarks, Form>
    {
        private readonly Guid _sheetId;
        private readonly Guid _participantId;
        
        public CMarksPresenter(Type form, Guid sheetId, Guid participantId)
            : base(form)
        {
            _sheetId = sheetId;
            _participantId = participantId;
        }

        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            View.DialogName = string.Format("Бланк №2. Участник: {0}", RbdParticipants.Find(_participantId).Fio);
            // Marks are reloaded on each ShowDialog call, so a repeated call shows current data.
            View.MarksC = MarksСEntity.GetMarkEnities(Marks_C.FindBySheet(_sheetId));
            return CurrentView.ShowDialog(owner);
        }
    }
}
