/*
 * Builds a fixed-size modal dialog with five checkboxes, one per section of the participant card
 * printout, all ticked at the start. Each box's state is exposed through the read-only properties
 * of IParticipantCardReportParams. Print closes the dialog with DialogResult.OK and Cancel closes
 * it with DialogResult.Cancel, and the caller then reads the properties to choose which sections
 * to print.
 */
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.CardReportHelpers
{
    /// <summary>
    /// Разделы, которые войдут в печатную карточку участника; все отмечены по умолчанию.
    /// </summary>
    public class ParticipantCardReportParamsForm : RbdForm, IParticipantCardReportParams
    {
        private readonly CheckBox _personalData = new CheckBox { Text = "Персональные данные", Checked = true, AutoSize = true };
        private readonly CheckBox _education = new CheckBox { Text = "Образование", Checked = true, AutoSize = true };
        private readonly CheckBox _registration = new CheckBox { Text = "Заявленные предметы", Checked = true, AutoSize = true };
        private readonly CheckBox _certificates = new CheckBox { Text = "Сертификаты", Checked = true, AutoSize = true };
        private readonly CheckBox _exams = new CheckBox { Text = "Сведения об экзаменах", Checked = true, AutoSize = true };

        public ParticipantCardReportParamsForm()
        {
            Text = "Печать карточки участника";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 200);

            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            list.Controls.AddRange(new Control[] { _personalData, _education, _registration, _certificates, _exams });
            // Right-to-left flow puts the first added button at the right edge, so Cancel sits
            // rightmost with Print to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var print = new Button { Text = "Печать", AutoSize = true, DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, print });
            // The filled list is added before the bottom-docked button strip, so docking gives the
            // strip its 36 pixels first and the list takes the rest instead of running under the
            // buttons.
            Controls.Add(list);
            Controls.Add(buttons);
            // Enter presses Print and Esc presses Cancel.
            AcceptButton = print;
            CancelButton = cancel;
        }

        /// <summary>
        /// Each property reads its checkbox at the moment of the call, so it reports what the user
        /// left ticked when the dialog closed.
        /// </summary>
        public bool PersonalData { get { return _personalData.Checked; } }
        public bool Education { get { return _education.Checked; } }
        public bool Registration { get { return _registration.Checked; } }
        public bool Certificates { get { return _certificates.Checked; } }
        public bool Exams { get { return _exams.Checked; } }
    }
}
