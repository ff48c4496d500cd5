/*
 * Edits three values of a participant through IParticipantOpusInfo: a valid-result flag, an
 * outgoing school name, and a region picked from the participant's own RegionList. Controls are
 * filled from the participant when the dialog opens. In Add and Edit they are editable and Save
 * copies them back; in other modes they are disabled or read-only and only Close is shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Сведения о действующем результате итогового сочинения, полученном в другой ОО или в другом
    /// регионе: название ОО и регион. Правка — только при добавлении и изменении участника.
    /// </summary>
    public class ParticipantOpusInformationlDialog : RbdForm
    {
        public ParticipantOpusInformationlDialog(IParticipantOpusInfo participant, ControlMode mode)
        {
            Text = "Результат итогового сочинения";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 170);
            var editable = mode == ControlMode.Add || mode == ControlMode.Edit;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            // The label column is fixed at 130 pixels and the input column takes all the remaining
            // width.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var valid = new CheckBox { Text = "Имеет действующий результат", AutoSize = true, Checked = participant.HaveValidTest, Enabled = editable };
            var school = new TextBox { Dock = DockStyle.Fill, Text = participant.SchoolOutcomingName ?? string.Empty, ReadOnly = !editable };
            var region = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Enabled = editable };
            // A null region list becomes an empty array, leaving the drop-down empty instead of
            // failing.
            var regions = (participant.RegionList ?? new System.Collections.Generic.List<INameEntity<int>>()).ToArray();
            region.Items.AddRange(regions.Cast<object>().ToArray());
            // If no region has the stored ID, FirstOrDefault yields null and nothing is selected.
            region.SelectedItem = regions.FirstOrDefault(x => x.ID == participant.SelectedRegionAnother);
            table.Controls.Add(valid, 0, 0);
            // The flag spans both columns because it has no separate label.
            table.SetColumnSpan(valid, 2);
            table.Controls.Add(new Label { Text = "ОО", AutoSize = true }, 0, 1);
            table.Controls.Add(school, 1, 1);
            table.Controls.Add(new Label { Text = "Регион", AutoSize = true }, 0, 2);
            table.Controls.Add(region, 1, 2);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = editable ? "Отмена" : "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            if (editable)
            {
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.OK };
                save.Click += (s, e) =>
                {
                    participant.HaveValidTest = valid.Checked;
                    // Surrounding spaces are dropped, so "  School " is saved as "School". An
                    // empty box saves an empty string, not null.
                    participant.SchoolOutcomingName = school.Text.Trim();
                    var selected = region.SelectedItem as INameEntity<int>;
                    // With no region selected, the participant's previous SelectedRegionAnother is
                    // kept rather than cleared.
                    if (selected != null) participant.SelectedRegionAnother = selected.ID;
                };
                buttons.Controls.Add(save);
                AcceptButton = save;
            }
            Controls.Add(table);
            Controls.Add(buttons);
            CancelButton = cancel;
        }
    }
}
