/*
 * Dialog for removing station appointments from several participants at once. Assigning
 * Participants lists them all checked, and for each one looks up the exams it has a station
 * appointment for, listing those exams unchecked. The user ticks participants and exams. The OK
 * button closes the dialog with OK only when at least one of each is ticked; the caller then reads
 * SelectedParticipantsId and SelectedExams.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовая отмена назначений в ППЭ: отмеченные участники и отмеченные экзамены, на которые у
    /// них есть назначения. «OK» возвращает выбор, назначения снимает список участников.
    /// </summary>
    public class MassStationCancel : RbdForm
    {
        private readonly CheckedListBox _participants = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        private readonly CheckedListBox _exams = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        /// <summary>
        /// Participants as assigned, returned unchanged by the getter.
        /// </summary>
        private List<RbdParticipants> _list = new List<RbdParticipants>();

        public MassStationCancel()
        {
            Text = "Отмена назначений в ППЭ";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 420);

            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_participants);
            split.Panel1.Controls.Add(new Label { Text = "Участники", Dock = DockStyle.Top, Height = 18 });
            split.Panel2.Controls.Add(_exams);
            split.Panel2.Controls.Add(new Label { Text = "Экзамены", Dock = DockStyle.Top, Height = 18 });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "Снять назначения", AutoSize = true };
            ok.Click += (s, e) =>
            {
                // The OK button has no DialogResult of its own, so this check can keep the dialog
                // open; setting DialogResult afterwards closes it as OK.
                if (!SelectedParticipantsId.Any() || !SelectedExams.Any())
                {
                    ShowWarningMessage("Отметьте участников и экзамены");
                    return;
                }
                DialogResult = DialogResult.OK;
            };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(split);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>
        /// The participants shown, all checked; the exams offered are those any of them is
        /// appointed to a station for.
        /// </summary>
        public List<RbdParticipants> Participants
        {
            get { return _list; }
            set
            {
                // Null is taken as an empty list, which leaves both boxes empty.
                _list = value ?? new List<RbdParticipants>();
                _participants.Items.Clear();
                foreach (var p in _list)
                    _participants.Items.Add(new NameEntity<Guid> { ID = p.Id, Name = p.Fio.ToString() }, true);

                _exams.Items.Clear();
                var exams = _list
                    .SelectMany(p => RbdParticipantsExamsOnStation.FindStationExamSubjectEntities(p.Id))
                    .Where(x => x.ParticipantsExamsOnStationId != Guid.Empty)
                    .GroupBy(x => x.ExamGlobalID)
                    .Select(g => g.First())
                    .OrderBy(x => x.ExamDate).ThenBy(x => x.SubjectCode);
                foreach (var exam in exams)
                    _exams.Items.Add(new NameEntity<int> { ID = exam.ExamGlobalID, Name = string.Format("{0} {1}", exam.SubjectName, exam.ExDate) }, false);
            }
        }

        public IEnumerable<Guid> SelectedParticipantsId
        {
            // Returns the checked IDs as a new list each time it is read.
            get { return _participants.CheckedItems.Cast<NameEntity<Guid>>().Select(x => x.ID).ToList(); }
        }

        public IEnumerable<int> SelectedExams
        {
            get { return _exams.CheckedItems.Cast<NameEntity<int>>().Select(x => x.ID).ToList(); }
        }
    }
}
