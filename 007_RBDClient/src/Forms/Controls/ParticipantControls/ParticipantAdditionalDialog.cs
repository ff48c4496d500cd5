/*
 * Shows five yes/no facts about a participant as check boxes, each filled from the matching
 * property of the passed IParticipantAdditional. The mode decides the rest. In Add and Edit the
 * boxes are enabled and a Save button appears. In any other mode the boxes are disabled and only a
 * Close button is shown. Values reach the participant only through Save; Cancel, Close or Escape
 * leave it untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Дополнительные сведения об участнике. Правка — только при добавлении и изменении
    /// участника; «Сохранить» переносит отметки в карточку.
    /// </summary>
    public class ParticipantAdditionalDialog : RbdForm
    {
        public ParticipantAdditionalDialog(IParticipantAdditional participant, ControlMode mode)
        {
            Text = "Дополнительные сведения";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 200);
            // Any ControlMode other than Add or Edit yields a read-only dialog.
            var editable = mode == ControlMode.Add || mode == ControlMode.Edit;

            var foreign = new CheckBox { Text = "Получил образование в иностранном государстве", AutoSize = true, Checked = participant.FormationForeignState, Enabled = editable };
            var closed = new CheckBox { Text = "Обучается в закрытом учреждении", AutoSize = true, Checked = participant.ClosedEducation, Enabled = editable };
            var disability = new CheckBox { Text = "Инвалид", AutoSize = true, Checked = participant.Disability, Enabled = editable };
            var twoSubjects = new CheckBox { Text = "Сдаёт два обязательных предмета", AutoSize = true, Checked = participant.TwoSubjects, Enabled = editable };
            var refugee = new CheckBox { Text = "Беженец (вынужденный переселенец)", AutoSize = true, Checked = participant.Refugee, Enabled = editable };
            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(8) };
            list.Controls.AddRange(new Control[] { foreign, closed, disability, twoSubjects, refugee });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            // One button cancels in the edit modes and closes in read-only ones; either way the
            // dialog returns Cancel.
            var cancel = new Button { Text = editable ? "Отмена" : "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            if (editable)
            {
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.OK };
                // The handler runs whether Save is clicked or Enter triggers it through
                // AcceptButton. It copies all five boxes at once before the dialog returns OK.
                save.Click += (s, e) =>
                {
                    participant.FormationForeignState = foreign.Checked;
                    participant.ClosedEducation = closed.Checked;
                    participant.Disability = disability.Checked;
                    participant.TwoSubjects = twoSubjects.Checked;
                    participant.Refugee = refugee.Checked;
                };
                buttons.Controls.Add(save);
                AcceptButton = save;
            }
            // The filling list is added before the docked button bar, so the bar is laid out first
            // along the bottom and the list takes only the space that is left.
            Controls.Add(list);
            Controls.Add(buttons);
            CancelButton = cancel;
        }
    }
}
