using System;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Shows a participant's answers of one task type on answer sheet №1 (as CMarksPresenter shows
    /// the marks of sheet №2).
    /// </summary>
    public class ABCMarksPresenter : Presenter<IABCMarks, Form>
    {
        private readonly Guid _sheetId;
        private readonly Guid _participantId;
        private readonly TaskType _taskType;

        public ABCMarksPresenter(Type form, Guid sheetId, Guid participantId, TaskType taskType)
            : base(form)
        {
            _sheetId = sheetId;
            _participantId = participantId;
            _taskType = taskType;
        }

        /// <summary>
        /// Показать диалоговое окно
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            View.DialogName = string.Format("Бланк №1. Участник: {0}", RbdParticipants.Find(_participantId).Fio);
            View.MarksAB = Marks_AB.FindBySheet(_sheetId, _taskType);
            return CurrentView.ShowDialog(owner);
        }
    }
}
