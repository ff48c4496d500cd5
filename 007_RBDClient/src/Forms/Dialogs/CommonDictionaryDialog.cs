/*
 * Provides a grid-based picker that a presenter fills through SetSource, PopulateColumns and the
 * option setters, and then listens to OnSelect for the ids of the rows the user picks. The
 * optional Choose check column depends on rows already being in the grid, so it appears only if
 * SetSource runs before AllowMultiselect or PopulateColumns. Choose stores the picked rows in
 * ObjectsList, maps each row to its Id and raises OnSelect. SchoolDictionaryDialog uses the
 * protected ButtonsPanel to add its own switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Dictionary picker (ICommonDictionaryDialog): a grid of the presenter's rows with the columns
    /// it names. "Выбрать" (or a double click) hands the ids (the rows' Id) of the chosen rows to
    /// OnSelect and closes with OK; "Применить" hands them on and stays open. With multiselect the
    /// chosen rows are those ticked in the Choose column, else the selected rows; otherwise the
    /// focused row.
    /// </summary>
    public class CommonDictionaryDialog : RbdForm, ICommonDictionaryDialog
    {
        /// <summary>
        /// Rows are reported as the value of this property, and FocusRow looks rows up by it in the
        /// grid.
        /// </summary>
        private const string KeyField = "Id";
        private const string ChooseField = "Choose";

        private readonly GridControl _gridControl;
        private readonly GridView _gridView;
        private readonly Button _selectButton;
        private readonly Button _applyButton;
        private readonly Button _cancelButton;
        /// <summary>
        /// Protected so that subclasses can place their own controls next to the buttons.
        /// </summary>
        protected readonly Panel ButtonsPanel;
        private bool _allowMultiselect;
        private object _focusRow;
        private List<object> _objectsList = new List<object>();

        public event EventHandler<CustomEventArgs<object[]>> OnSelect = delegate { };

        public CommonDictionaryDialog()
        {
            Text = "Справочник";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 420);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _gridControl = new GridControl { Dock = DockStyle.Fill };
            _gridView = new GridView();
            _gridControl.MainView = _gridView;
            _gridView.GridControl = _gridControl;
            _gridView.OptionsBehavior.Editable = false;
            _gridView.DoubleClick += (s, e) => Choose(true);

            ButtonsPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            _selectButton = new Button { Text = "Выбрать", Size = new Size(85, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            _applyButton = new Button { Text = "Применить", Size = new Size(85, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, Visible = false };
            _cancelButton = new Button { Text = "Отмена", Size = new Size(85, 25), Anchor = AnchorStyles.Top | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            // Positions are worked out from the panel's initial width, and the right anchor keeps
            // those offsets once the panel is docked. With width W, "Отмена" spans W-95..W-10,
            // "Выбрать" W-186..W-101 and "Применить" W-277..W-192, each with a 6-pixel gap.
            _cancelButton.Location = new Point(ButtonsPanel.Width - 95, 6);
            _selectButton.Location = new Point(ButtonsPanel.Width - 186, 6);
            _applyButton.Location = new Point(ButtonsPanel.Width - 277, 6);
            ButtonsPanel.Controls.AddRange(new Control[] { _applyButton, _selectButton, _cancelButton });
            _selectButton.Click += (s, e) => Choose(true);
            _applyButton.Click += (s, e) => Choose(false);

            Controls.Add(_gridControl);
            Controls.Add(ButtonsPanel);
            CancelButton = _cancelButton;
        }

        public Guid? RelatedObjectId { get; set; }

        public bool AllowMultiselect
        {
            set
            {
                _allowMultiselect = value;
                _gridView.OptionsSelection.MultiSelect = value;
                UpdateChooseColumn();
            }
        }

        public bool ShowAppayButton
        {
            set { _applyButton.Visible = value; }
        }

        public string FormTitle
        {
            set { Text = value; }
        }

        /// <summary>
        /// The rows chosen last
        /// </summary>
        public List<object> ObjectsList
        {
            get { return _objectsList; }
        }

        /// <summary>
        /// Id of the row to focus (null or an id not in the list leaves the first row focused)
        /// </summary>
        public object SetFocusRow
        {
            set
            {
                _focusRow = value;
                FocusRow();
            }
        }

        public GridView Grid
        {
            get { return _gridView; }
        }

        public void SetSource<T>(IEnumerable<T> source)
        {
            // The rows are copied into a new list, a null source becomes an empty list, and the
            // stored focus id is then applied to the new rows.
            _gridControl.DataSource = source == null ? new List<T>() : source.ToList();
            FocusRow();
        }

        public void PopulateColumns(Dictionary<string, string> items)
        {
            // Clearing also removes any Choose column added earlier; UpdateChooseColumn adds it
            // back if it still applies.
            _gridView.Columns.Clear();
            foreach (var item in items)
            {
                var column = _gridView.Columns.AddVisible(item.Key, item.Value);
                column.OptionsColumn.AllowEdit = false;
            }
            UpdateChooseColumn();
        }

        /// <summary>
        /// With multiselect, rows that have a Choose flag get a check column to tick them.
        /// </summary>
        private void UpdateChooseColumn()
        {
            var choose = _gridView.Columns.ColumnByFieldName(ChooseField);
            // The column is added once, and only when multiselect is on and the first row has a
            // Choose property; if there are no rows yet, nothing is added.
            if (_allowMultiselect && choose == null && RowsHave(ChooseField))
            {
                choose = _gridView.Columns.AddVisible(ChooseField, "Выбор");
                choose.VisibleIndex = 0;
            }
            if (choose != null)
            {
                choose.Visible = _allowMultiselect;
                choose.OptionsColumn.AllowEdit = true;
                // With multiselect the view becomes editable, but every column from
                // PopulateColumns has AllowEdit turned off, so only the Choose box can be ticked.
                _gridView.OptionsBehavior.Editable = _allowMultiselect;
            }
        }

        private bool RowsHave(string property)
        {
            var rows = _gridControl.DataSource as IEnumerable;
            var first = rows == null ? null : rows.Cast<object>().FirstOrDefault();
            return first != null && first.GetType().GetProperty(property) != null;
        }

        private void FocusRow()
        {
            if (_focusRow == null) return;
            var handle = _gridView.LocateByValue(KeyField, _focusRow);
            // LocateByValue returns a negative handle when no row has that id, and in that case
            // the focus is left unchanged.
            if (handle >= 0) _gridView.FocusedRowHandle = handle;
        }

        private IEnumerable<object> ChosenRows()
        {
            var rows = (_gridControl.DataSource as IEnumerable ?? new object[0]).Cast<object>().ToList();
            // Rows are picked in this order: ticked, then grid-selected, then focused. For
            // example, with rows A, B and C and A and C ticked, the result is A and C. With none
            // ticked but B and C selected, it is B and C. Otherwise it is the focused row, or
            // nothing at all.
            if (_allowMultiselect)
            {
                if (rows.Count > 0 && rows[0].GetType().GetProperty(ChooseField) != null)
                {
                    // Only a value equal to a boxed true counts, so a row whose Choose is false or
                    // null is left out.
                    var ticked = rows.Where(r => Equals(r.GetType().GetProperty(ChooseField).GetValue(r, null), true)).ToList();
                    if (ticked.Count > 0) return ticked;
                }
                var selected = _gridView.GetSelectedRows().Select(h => _gridView.GetRow(h)).Where(r => r != null).ToList();
                if (selected.Count > 0) return selected;
            }
            var focused = _gridView.GetFocusedRow();
            return focused == null ? new object[0] : new[] { focused };
        }

        private void Choose(bool close)
        {
            // Commits a check box that is still being edited, so that its new value is read below.
            _gridView.PostEditor();
            _objectsList = ChosenRows().ToList();
            var ids = _objectsList.Select(r =>
            {
                var key = r.GetType().GetProperty(KeyField);
                // A row with no Id property is passed on as the row itself.
                return key == null ? r : key.GetValue(r, null);
            }).ToArray();
            // Raised even when nothing was chosen, in which case the array is empty.
            OnSelect(this, new CustomEventArgs<object[]>(ids));
            if (close)
            {
                // Setting DialogResult closes a modal form; "Применить" leaves the window open for
                // more picks.
                DialogResult = DialogResult.OK;
            }
        }
    }

    /// <summary>
    /// School picker: the dictionary dialog with a "Все МСУ" switch (ISchoolDictionaryDialog) that
    /// widens the list from the given municipality to all of them.
    /// </summary>
    public class SchoolDictionaryDialog : CommonDictionaryDialog, ISchoolDictionaryDialog
    {
        private readonly CheckBox _allMsu;

        public event EventHandler<CustomEventArgs<bool>> OnChangeAllMsu = delegate { };

        public SchoolDictionaryDialog()
        {
            Text = "Справочник ОО";
            // Sits at the left of the buttons panel and stays hidden until ShowAllMsu is set.
            _allMsu = new CheckBox { Text = "Все МСУ", AutoSize = true, Location = new Point(8, 10), Visible = false };
            // Reports every toggle with the new state; reloading the list is left to the handler.
            _allMsu.CheckedChanged += (s, e) => OnChangeAllMsu(this, new CustomEventArgs<bool>(_allMsu.Checked));
            ButtonsPanel.Controls.Add(_allMsu);
        }

        public bool ShowAllMsu
        {
            set { _allMsu.Visible = value; }
        }
    }
}
