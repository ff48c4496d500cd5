/*
 * Shows three counts from a presenter and two options for cancelling merged duplicates, and leaves
 * the work to the presenter. The restore button only raises OnRestore, after which the presenter
 * can read IsSchoolsDelete and IsExamsDelete. Counts arrive through setters that rewrite label
 * captions; of the three, only WithDoublesCount can be read back. The dialog stays open after
 * restoring and closes only through Close or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Отмена объединения дублей выбранных участников.
    /// </summary>
    public class ParticipantsMergeCancelDialog : RbdForm, IParticipantsMergeCancel
    {
        private readonly Label _total = new Label { AutoSize = true };
        private readonly Label _withDoubles = new Label { AutoSize = true };
        private readonly Label _doubles = new Label { AutoSize = true };
        private readonly CheckBox _schools = new CheckBox { Text = "Удалить у основной записи связи с ОО дублей", AutoSize = true };
        private readonly CheckBox _exams = new CheckBox { Text = "Удалить у основной записи регистрации на экзамены дублей", AutoSize = true };
        /// <summary>
        /// Backing value for WithDoublesCount, kept because a label caption cannot be read back as
        /// a number; it is 0 until set.
        /// </summary>
        private int _withDoublesCount;

        public event EventHandler OnRestore;

        public ParticipantsMergeCancelDialog()
        {
            Text = "Отмена объединения дублей";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(440, 200);

            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            list.Controls.AddRange(new Control[] { _total, _withDoubles, _doubles, _schools, _exams });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var restore = new Button { Text = "Отменить объединение", AutoSize = true };
            // Without a subscriber the button does nothing.
            restore.Click += (s, e) => { if (OnRestore != null) OnRestore(this, EventArgs.Empty); };
            buttons.Controls.AddRange(new Control[] { close, restore });
            Controls.Add(list);
            Controls.Add(buttons);
            CancelButton = close;
        }

        public int TotalCount
        {
            set { _total.Text = string.Format("Выбрано участников: {0}", value); }
        }

        public int WithDoublesCount
        {
            get { return _withDoublesCount; }
            set
            {
                // For 3, the getter later returns 3 and the label shows the caption text followed
                // by 3.
                _withDoublesCount = value;
                _withDoubles.Text = string.Format("Из них с объединёнными дублями: {0}", value);
            }
        }

        public int DoublesCount
        {
            set { _doubles.Text = string.Format("Дублей: {0}", value); }
        }

        public bool IsSchoolsDelete
        {
            // Read live from the check box, which starts unticked, so both options default to no
            // deletion.
            get { return _schools.Checked; }
        }

        public bool IsExamsDelete
        {
            get { return _exams.Checked; }
        }
    }
}
