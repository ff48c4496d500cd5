/*
 * Edits two document records of a participant, each made of a flag, a number and optional issue
 * and end dates, laid out as four rows of a two-column table. Helpers build the rows: DatePicker
 * turns a nullable date into a picker with a check box, Date turns it back, Pair puts two pickers
 * side by side, and AddRow appends a row. Save writes all eight values into the passed object; in
 * read-only modes nothing is written.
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
    /// Документы участника с ОВЗ: заключение ПМПК и справка об инвалидности (номер, даты выдачи и
    /// окончания). Правка — только при добавлении и изменении участника; «Сохранить» записывает
    /// сведения в переданный объект.
    /// </summary>
    public class ParticipantOvzInfoDialog : RbdForm
    {
        public ParticipantOvzInfoDialog(IParticipantOvzInfo info, ControlMode mode)
        {
            Text = "Документы ОВЗ";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(460, 240);
            // A null info forces read-only mode and is replaced by a blank ParticipantOvzInfo, so
            // the form can still be drawn while nothing is saved anywhere.
            var editable = info != null && (mode == ControlMode.Add || mode == ControlMode.Edit);
            info = info ?? new ParticipantOvzInfo();

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var pmpk = new CheckBox { Text = "Заключение ПМПК", AutoSize = true, Checked = info.Pmpk, Enabled = editable };
            var pmpkNumber = new TextBox { Dock = DockStyle.Fill, Text = info.PmpkNumber ?? string.Empty, ReadOnly = !editable };
            var pmpkFrom = DatePicker(info.PmpkIssueDate, editable);
            var pmpkTo = DatePicker(info.PmpkFinishingDate, editable);
            var invalid = new CheckBox { Text = "Справка об инвалидности", AutoSize = true, Checked = info.Invalidnost, Enabled = editable };
            var invalidNumber = new TextBox { Dock = DockStyle.Fill, Text = info.InvalidnostNumber ?? string.Empty, ReadOnly = !editable };
            var invalidFrom = DatePicker(info.InvalidnostIssueDate, editable);
            var invalidTo = DatePicker(info.InvalidnostFinishingDate, editable);
            // Each AddRow call takes the next row index, so the order of these four calls is the
            // order on screen.
            AddRow(table, pmpk, pmpkNumber);
            AddRow(table, new Label { Text = "Выдано / действует до", AutoSize = true }, Pair(pmpkFrom, pmpkTo));
            AddRow(table, invalid, invalidNumber);
            AddRow(table, new Label { Text = "Выдано / действует до", AutoSize = true }, Pair(invalidFrom, invalidTo));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = editable ? "Отмена" : "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(cancel);
            if (editable)
            {
                var save = new Button { Text = "Сохранить", AutoSize = true, DialogResult = DialogResult.OK };
                save.Click += (s, e) =>
                {
                    // Each field is saved as shown, independently of its flag: an unticked flag
                    // does not clear its number or dates.
                    info.Pmpk = pmpk.Checked;
                    info.PmpkNumber = pmpkNumber.Text.Trim();
                    info.PmpkIssueDate = Date(pmpkFrom);
                    info.PmpkFinishingDate = Date(pmpkTo);
                    info.Invalidnost = invalid.Checked;
                    info.InvalidnostNumber = invalidNumber.Text.Trim();
                    info.InvalidnostIssueDate = Date(invalidFrom);
                    info.InvalidnostFinishingDate = Date(invalidTo);
                };
                buttons.Controls.Add(save);
                AcceptButton = save;
            }
            Controls.Add(table);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>
        /// An unchecked picker stands for no date.
        /// </summary>
        private static DateTimePicker DatePicker(DateTime? value, bool editable)
        {
            var picker = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Width = 130, Enabled = editable };
            // Only a present date is loaded into the picker; with none, the box is unticked and
            // the picker keeps its own default value.
            picker.Checked = value.HasValue;
            if (value.HasValue) picker.Value = value.Value;
            return picker;
        }

        private static DateTime? Date(DateTimePicker picker)
        {
            // The time of day is dropped, so a picked date carrying 14:30 is saved at midnight. An
            // unticked picker gives null whatever date it displays.
            return picker.Checked ? picker.Value.Date : (DateTime?)null;
        }

        private static Control Pair(Control first, Control second)
        {
            // An auto-sized panel lets both pickers share the single value cell of one table row.
            var panel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
            panel.Controls.AddRange(new[] { first, second });
            return panel;
        }

        private static void AddRow(TableLayoutPanel table, Control label, Control value)
        {
            // The postfix increment returns the old count as the new row index and grows RowCount.
            // The first call fills row 0 and leaves RowCount at 1; the fourth fills row 3.
            var row = table.RowCount++;
            table.Controls.Add(label, 0, row);
            table.Controls.Add(value, 1, row);
        }
    }
}
