/*
 * Editor for one accreditation, laid out as caption–editor rows, whose properties expose trimmed
 * texts, check states and nullable dates. The МСУ button and the «Другое» box only raise events
 * for a presenter. Id and GovernmentId are plain values kept on the control, not shown in any
 * editor.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.WorkerControls
{
    /// <summary>
    /// Одна аккредитация работника: кем выдана (МСУ из справочника или, с отметкой «Другое», набранное
    /// название), номер удостоверения, срок действия.
    /// </summary>
    public class WorkerAccreditationControl : XtraUserControl, IWorkerAccreditation
    {
        private readonly TextEdit accreditationName = new TextEdit { Name = "accreditationName", Width = 320 };
        private readonly SimpleButton governmentSelect = new SimpleButton { Name = "governmentSelect", Text = "Выбрать МСУ...", AutoSize = true };
        private readonly CheckEdit accreditationAnother = new CheckEdit { Name = "accreditationAnother", Text = "Другое", AutoSize = true };
        private readonly CheckEdit isFamily = new CheckEdit { Name = "isFamily", Text = "Член семьи", AutoSize = true };
        private readonly TextEdit documentNumber = new TextEdit { Name = "documentNumber", Width = 200 };
        private readonly DateEdit dateFrom = new DateEdit { Name = "dateFrom", Width = 150 };
        private readonly DateEdit dateTo = new DateEdit { Name = "dateTo", Width = 150 };

        public event EventHandler OnGovernmentSelect = delegate { };
        public event EventHandler OnAccreditationAnotherChange = delegate { };

        public WorkerAccreditationControl()
        {
            // Two columns: a fixed 170 px caption column and an editor column taking the rest.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Add(table, "Аккредитован в:", accreditationName);
            Add(table, string.Empty, governmentSelect);
            Add(table, string.Empty, accreditationAnother);
            Add(table, "Номер удостоверения:", documentNumber);
            Add(table, "Действительно с:", dateFrom);
            Add(table, "по:", dateTo);
            Add(table, string.Empty, isFamily);
            Controls.Add(table);
            governmentSelect.Click += (s, e) => OnGovernmentSelect(this, EventArgs.Empty);
            // Fires on every change of the box, including one made through the
            // AccreditationAnother setter.
            accreditationAnother.CheckedChanged += (s, e) => OnAccreditationAnotherChange(this, EventArgs.Empty);
            // Starts in МСУ mode: the name box is read-only and the МСУ button is enabled.
            CustomAccreditationName = false;
        }

        /// <summary>
        /// Adds a caption and its editor as two cells, so in the two-column table each call fills
        /// one row; an empty caption leaves the left cell blank.
        /// </summary>
        private static void Add(TableLayoutPanel table, string caption, Control editor)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(editor);
        }

        /// <summary>
        /// Название набирают («Другое»), иначе его даёт выбранное МСУ.
        /// </summary>
        public bool CustomAccreditationName
        {
            get { return !accreditationName.Properties.ReadOnly; }
            // The two states are inverse: a typed name unlocks the box and disables the МСУ
            // button, and the getter reads only the box.
            set { accreditationName.Properties.ReadOnly = !value; governmentSelect.Enabled = !value; }
        }

        public Guid Id { get; set; }
        public Guid? GovernmentId { get; set; }

        public string AccreditationName
        {
            // Trimmed, so a name of spaces reads as empty and fails Save's issuer check when
            // «Другое» is on.
            get { return accreditationName.Text.Trim(); }
            set { accreditationName.Text = value; }
        }

        public bool AccreditationAnother
        {
            get { return accreditationAnother.Checked; }
            set { accreditationAnother.Checked = value; }
        }

        public bool IsFamily
        {
            get { return isFamily.Checked; }
            set { isFamily.Checked = value; }
        }

        public string DocumentNumber
        {
            // Trimmed like the name, so a number made of spaces counts as missing.
            get { return documentNumber.Text.Trim(); }
            set { documentNumber.Text = value; }
        }

        public DateTime? DateFrom
        {
            // Cast of EditValue: an empty editor gives null.
            get { return (DateTime?)dateFrom.EditValue; }
            set { dateFrom.EditValue = value; }
        }

        public DateTime? DateTo
        {
            get { return (DateTime?)dateTo.EditValue; }
            set { dateTo.EditValue = value; }
        }
    }
}
