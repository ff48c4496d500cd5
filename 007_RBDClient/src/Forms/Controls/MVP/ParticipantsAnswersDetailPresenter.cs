/*
 * Shows one human test's result in the view and, when the view asks for a task type, opens a modal
 * read-only grid of that test's answers or marks. ReInit stores the human test id and looks up its
 * result among the participant's answers. The show-answers handler later reuses that stored id to
 * find the answer set, so the grid always reflects the id ReInit stored last.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Answers;
using RBD.Client.Domain.Private;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Детализация результата экзамена (res_HumanTests): сам результат и, по запросу вида, ответы
    /// участника на задания с кратким ответом (B) или баллы за задания с развёрнутым ответом (C).
    /// </summary>
    public class ParticipantsAnswersDetailPresenter : Presenter<IParticipantAnswersDetail, UserControl>
    {
        private Guid _humanTestId;

        public ParticipantsAnswersDetailPresenter(Type form)
            : base(form)
        {
            View.OnShowAnswers += View_OnShowAnswers;
        }

        public ParticipantsAnswersDetailPresenter(Type form, Guid humanTestId)
            : this(form)
        {
            ReInit(humanTestId);
        }

        /// <summary>
        /// Shows the result of the given human test; an unknown one leaves the view as it was.
        /// </summary>
        public void ReInit(Guid humanTestId)
        {
            // The id is stored before the lookup, so even an unknown id becomes the one the
            // answers grid uses later.
            _humanTestId = humanTestId;
            var test = ActiveRecordBase<HumanTests>.TryFind(humanTestId);
            if (test == null) return;
            // Loads all results of the test's participant and keeps the one with this id. If none
            // matches, the view keeps its previous result.
            var answers = new AnswersByParticipantIdQuery(test.ParticipantFK).Execute().FirstOrDefault(x => x.Id == humanTestId);
            if (answers != null)
                View.AnswersMain = answers;
        }

        private void View_OnShowAnswers(object sender, CustomEventArgs<TaskType> e)
        {
            // The answer set is found by the human test's id. Without a set, or without the sheet
            // needed, the grid shows only its headers.
            var complect = ActiveRecordBase<ResComplects>.TryFind(_humanTestId);
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            if (e.Argument == TaskType.C)
            {
                grid.Columns.Add("task", "Задание");
                grid.Columns.Add("mark", "Балл");
                // Marks come from the C sheet and are shown in task-number order.
                if (complect != null && complect.SheetFK_C.HasValue)
                    foreach (var mark in Marks_C.FindBySheet(complect.SheetFK_C.Value).OrderBy(x => x.TaskNumber))
                        grid.Rows.Add(mark.TaskNumber, mark.MarkValue);
            }
            else
            {
                grid.Columns.Add("task", "Задание");
                grid.Columns.Add("answer", "Ответ");
                grid.Columns.Add("replace", "Замена");
                // Answers come from the AB sheet, filtered by the requested task type. Each row
                // shows the answer and its replacement value.
                if (complect != null && complect.SheetFK_AB.HasValue)
                    foreach (var answer in Marks_AB.FindBySheet(complect.SheetFK_AB.Value, e.Argument).OrderBy(x => x.TaskNumber))
                        grid.Rows.Add(answer.TaskNumber, answer.AnswerValueS, answer.ReplaceValueS);
            }
            // The using disposes the form, and with it the grid it holds, once the modal dialog
            // closes. CurrentView is the dialog's owner.
            using (var form = new Form
            {
                Text = e.Argument == TaskType.C ? "Баллы за задания с развёрнутым ответом" : "Ответы на задания с кратким ответом",
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(480, 420),
                MinimizeBox = false,
                ShowInTaskbar = false
            })
            {
                form.Controls.Add(grid);
                form.ShowDialog(CurrentView);
            }
        }
    }
}
