using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// Report dialog whose filter rows (caption and editor) are laid out one under another in the
    /// "Фильтр" box, above the report buttons of RbdReportForm; the report dialogs that have no
    /// designer build their filters with it, the pickers set up as in the designer-made dialogs.
    /// </summary>
    public class ReportFilterDialog : RbdReportForm
    {
        private readonly TableLayoutPanel _rows;

        public ReportFilterDialog()
        {
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            var box = new GroupBox { Text = "Фильтр", Dock = DockStyle.Fill, Padding = new Padding(8) };
            _rows = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            _rows.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            _rows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            box.Controls.Add(_rows);
            Controls.Add(box);
            box.BringToFront();
            ClientSize = new Size(520, 360);
        }

        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Adds a row: the caption (may be empty) and the editor across the rest of the width.
        /// </summary>
        protected T AddRow<T>(string caption, T editor) where T : Control
        {
            var label = new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) };
            editor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            var row = _rows.RowCount++;
            _rows.Controls.Add(label, 0, row);
            _rows.Controls.Add(editor, 1, row);
            return editor;
        }

        protected LookUpEdit AddLookUp(string caption)
        {
            var lookUp = new LookUpEdit();
            lookUp.Properties.NullText = "Выберите из списка";
            lookUp.Properties.ShowHeader = false;
            return AddRow(caption, lookUp);
        }

        protected CheckedComboBoxEdit AddCheckedCombo(string caption)
        {
            return AddRow(caption, new CheckedComboBoxEdit());
        }

        protected CheckBox AddCheck(string caption, bool isChecked)
        {
            return AddRow(string.Empty, new CheckBox { Text = caption, AutoSize = true, Checked = isChecked });
        }

        /// <summary>
        /// Municipality picker; the chosen id goes to onSelect
        /// </summary>
        protected DictionarySelector AddMoyoSelector(Action<Guid?> onSelect)
        {
            var selector = AddRow("МСУ:", new DictionarySelector { Title = "Справочник МСУ", AllowMultiselect = false });
            selector.OnSelect += (a, b) => onSelect((Guid?)selector.SingleSelection);
            selector.OnClick += (a, b) => selector.Presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode, null);
            return selector;
        }

        /// <summary>
        /// District (ATE) picker; the chosen id goes to onSelect
        /// </summary>
        protected DictionarySelector AddAteSelector(Action<Guid?> onSelect)
        {
            var selector = AddRow("АТЕ:", new DictionarySelector { Title = "Справочник АТЕ", AllowMultiselect = false });
            selector.OnSelect += (a, b) => onSelect((Guid?)selector.SingleSelection);
            selector.OnClick += (a, b) => selector.Presenter = new AreasDictionaryDialogPresenter(typeof(CommonDictionaryDialog), Key.RegionCode);
            return selector;
        }

        /// <summary>
        /// School picker, limited to the municipality and district chosen; the ids go to onSelect
        /// </summary>
        protected DictionarySelector AddOySelector(bool multiselect, Func<Guid?> moyo, Func<Guid?> ate, Action<Guid[]> onSelect)
        {
            var selector = AddRow("ОО:", new DictionarySelector { Title = "Справочник ОО", AllowMultiselect = multiselect });
            selector.OnSelect += (a, b) => onSelect(selector.Selections.Cast<Guid>().ToArray());
            selector.OnClick += (a, b) => selector.Presenter = new SchoolsDictionaryDialogPresenter(typeof(SchoolDictionaryDialog), moyo(), ate());
            return selector;
        }

        /// <summary>
        /// "По МСУ" / "По АТЕ" grouping; the kind goes to onChange (Government first)
        /// </summary>
        protected void AddGrouping(Action<ReportDataType> onChange)
        {
            var panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            var byMoyo = new RadioButton { Text = "По МСУ", AutoSize = true };
            var byAte = new RadioButton { Text = "По АТЕ", AutoSize = true };
            byMoyo.CheckedChanged += (a, b) => onChange(byMoyo.Checked ? ReportDataType.MOUO : ReportDataType.ATE);
            panel.Controls.Add(byMoyo);
            panel.Controls.Add(byAte);
            AddRow("Группировка:", panel);
            byMoyo.Checked = true;
        }

        /// <summary>
        /// The GIA forms ticked in a checked combo, joined into one Gia value
        /// </summary>
        protected static Gia GetGia(CheckedComboBoxEdit giaEdit)
        {
            var result = default(Gia);
            giaEdit.GetCobmoSelected().ToList().ForEach(c => result = result | (Gia)c);
            return result;
        }
    }
}
