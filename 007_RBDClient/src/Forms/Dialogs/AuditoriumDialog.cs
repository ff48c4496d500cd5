/*
 * Edits one auditorium of a PPE, such as its code, name, size, seating order and exam form, and
 * leaves all data work to a presenter through events and properties. Values the presenter writes
 * go through setters that raise _filling, so the control handlers stay silent. Edits the user
 * makes to rows, places per row, seating order or exam form raise BindPlaces, and the grid shows
 * only what SetDataSource is next given. A click on a place raises PlaceUpdate with the place's
 * fitness inverted and leaves the grid as it is. Mode and the lock flags are merged in
 * UpdateEnabled, which each of their setters calls again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;
using RBD.Common.Extensions;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Карточка аудитории ППЭ (IAuditoriumDialog): код, наименование, число рядов и мест в ряду,
    /// порядок рассадки, форма проведения экзамена, признаки видеонаблюдения, лаборатории и
    /// специализированности, число мест для устной части, план мест (щелчок по месту делает его
    /// непригодным или снова пригодным) и переход к предыдущей и следующей аудитории ППЭ.
    /// </summary>
    public class AuditoriumDialog : RbdForm, IAuditoriumDialog
    {
        /// <summary>
        /// The code is at most four characters long, and AuditoriumCode trims it before the OK
        /// check and before the presenter reads it.
        /// </summary>
        private readonly TextBox _code = new TextBox { Width = 80, MaxLength = 4 };
        private readonly TextBox _name = new TextBox { Width = 260 };
        /// <summary>
        /// The row and place counts range from 1 to 100. RowsCount and ColsCount clamp values to
        /// this range, because a NumericUpDown throws when Value falls outside Minimum..Maximum.
        /// </summary>
        private readonly NumericUpDown _rows = new NumericUpDown { Width = 60, Minimum = 1, Maximum = 100 };
        private readonly NumericUpDown _cols = new NumericUpDown { Width = 60, Minimum = 1, Maximum = 100 };
        /// <summary>
        /// Zero oral-part places is allowed. The field can be edited only while the exam form is
        /// Voice.
        /// </summary>
        private readonly NumericUpDown _verbal = new NumericUpDown { Width = 60, Minimum = 0, Maximum = 10000 };
        private readonly ComboBox _direction = CreateList();
        private readonly ComboBox _limit = CreateList();
        private readonly ComboBox _examForm = CreateList();
        private readonly CheckBox _video = new CheckBox { Text = "Видеонаблюдение", AutoSize = true };
        private readonly CheckBox _lab = new CheckBox { Text = "Лаборатория", AutoSize = true };
        private readonly Label _totals = new Label { AutoSize = true };
        /// <summary>
        /// Shows PlanningBlockedMessage, and only while IsPlanningBlocked is true.
        /// </summary>
        private readonly Label _blocked = new Label { AutoSize = true, ForeColor = Color.DarkRed, Visible = false };
        /// <summary>
        /// Grid cell (r, c) is place row r+1, place c+1. The grid is read-only, and clicks reach
        /// Places_CellClick only.
        /// </summary>
        private readonly DataGridView _places = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, RowHeadersWidth = 50, SelectionMode = DataGridViewSelectionMode.CellSelect
            };
        private readonly Button _ok = new Button { Text = "OK", AutoSize = true };
        private readonly ToolTip _toolTip = new ToolTip();
        /// <summary>
        /// Holds the plan last passed to SetDataSource. Places_CellClick looks places up in it by
        /// Row and Col.
        /// </summary>
        private IList<PlaceEntry> _placeEntries = new List<PlaceEntry>();
        /// <summary>
        /// These values feed only the totals label. Each setter redraws the label at once.
        /// </summary>
        private int _size, _badPlaces, _realVolume, _realCols, _realRows;
        /// <summary>
        /// True while a presenter setter writes a control, so that RaiseIfUser raises nothing.
        /// </summary>
        private bool _filling;
        private bool _lockCode, _lockedCodeDirection, _lockedName, _planningBlocked, _directionDisabled;
        private ControlMode _mode = ControlMode.Edit;

        /// <summary>
        /// The empty delegates let the dialog invoke its events without a null check.
        /// </summary>
        public event EventHandler Save = delegate { };
        public event EventHandler DialogResultOk = delegate { };
        public event EventHandler BindPlaces = delegate { };
        public event Action<RbdcPlaces> PlaceUpdate = delegate { };
        public event EventHandler NextAuditory = delegate { };
        public event EventHandler PrevAuditory = delegate { };
        public event EventHandler OnVerbalCountChanged = delegate { };
        public event EventHandler OnExamFormChanged = delegate { };

        public AuditoriumDialog()
        {
            Text = "Аудитория ППЭ";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;

            BindEnum(_direction, typeof(AuditoriumDirection).ToEnumList());
            BindEnum(_limit, typeof(LimitPotencial).ToEnumList());
            // ExamForm.None is not offered. With nothing selected, the ExamForm getter returns
            // (ExamForm)0.
            BindEnum(_examForm, typeof(ExamForm).ToEnumList().Where(x => x.Value != (int)ExamForm.None).ToList());

            var fields = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 96, Padding = new Padding(4) };
            fields.Controls.AddRange(new Control[]
                {
                    Caption("Код"), _code, Caption("Наименование"), _name,
                    Caption("Рядов"), _rows, Caption("Мест в ряду"), _cols,
                    Caption("Порядок рассадки"), _direction, Caption("Форма"), _examForm,
                    Caption("Мест для устной части"), _verbal, Caption("Специализированная"), _limit,
                    _video, _lab, _totals, _blocked
                });

            _rows.ValueChanged += (s, e) => RaiseIfUser(BindPlaces);
            _cols.ValueChanged += (s, e) => RaiseIfUser(BindPlaces);
            _direction.SelectedIndexChanged += (s, e) => RaiseIfUser(BindPlaces);
            _verbal.ValueChanged += (s, e) => RaiseIfUser(OnVerbalCountChanged);
            // The exam form decides whether oral-part places can be entered. Both events go out
            // only for a user change.
            _examForm.SelectedIndexChanged += (s, e) =>
                {
                    _verbal.Enabled = ExamForm == ExamForm.Voice && _mode != ControlMode.View;
                    RaiseIfUser(OnExamFormChanged);
                    RaiseIfUser(BindPlaces);
                };
            _places.CellClick += Places_CellClick;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var next = new Button { Text = "Следующая >", AutoSize = true };
            var prev = new Button { Text = "< Предыдущая", AutoSize = true };
            // Because AuditoriumCode trims, a code made of blanks is refused too, and the dialog
            // stays open. Otherwise DialogResultOk fires, then Save, and setting DialogResult
            // closes the modal dialog.
            _ok.Click += (s, e) =>
                {
                    if (string.IsNullOrEmpty(AuditoriumCode))
                    {
                        ShowWarningMessage("Укажите код аудитории");
                        return;
                    }
                    DialogResultOk(this, EventArgs.Empty);
                    Save(this, EventArgs.Empty);
                    DialogResult = DialogResult.OK;
                };
            next.Click += (s, e) => NextAuditory(this, EventArgs.Empty);
            prev.Click += (s, e) => PrevAuditory(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { cancel, _ok, next, prev });

            // _places fills the window and is added before the top and bottom panels, so it gets
            // only the space they leave.
            Controls.Add(_places);
            Controls.Add(fields);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private static ComboBox CreateList()
        {
            return new ComboBox { Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description", ValueMember = "Value" };
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 4, 0, 0) };
        }

        private static void BindEnum(ComboBox list, List<EnumDescription> items)
        {
            // Свой контекст привязки: список заполняется сразу, и значение выбирается до показа окна.
            list.BindingContext = list.BindingContext ?? new BindingContext();
            // A null list becomes an empty list, so Select still finds a List<EnumDescription> to
            // search.
            list.DataSource = items ?? new List<EnumDescription>();
        }

        private static int SelectedValue(ComboBox list)
        {
            var item = list.SelectedItem as EnumDescription;
            // Zero stands for "no selection". The enum getters cast it as it is.
            return item == null ? 0 : item.Value;
        }

        private static void Select(ComboBox list, int value)
        {
            var items = list.DataSource as List<EnumDescription>;
            // A value not in the list gives index -1, which clears the selection.
            list.SelectedIndex = items == null ? -1 : items.FindIndex(x => x.Value == value);
        }

        private void RaiseIfUser(EventHandler handler)
        {
            // Значения, которые ставит презентер, план мест не перестраивают: он строит его сам.
            if (!_filling) handler(this, EventArgs.Empty);
        }

        private void Places_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1. Clicks do nothing in View mode and while planning is
            // blocked.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _mode == ControlMode.View || _planningBlocked) return;
            // Grid indexes start at 0 and place positions at 1: cell (0, 2) is row 1, place 3.
            var row = e.RowIndex + 1;
            var col = e.ColumnIndex + 1;
            var entry = _placeEntries.FirstOrDefault(x => x.Row == row && x.Col == col);
            // Cells that have no plan entry, such as gaps in a ragged plan, are ignored.
            if (entry == null) return;
            // Непригодное место показано как «x»: щелчок меняет пригодность места.
            PlaceUpdate(new RbdcPlaces { Row = row, Col = col, IsBad = entry.Val != "x" });
        }

        private void UpdateTotals()
        {
            // For example, size 30 with 2 unfit places and a saved 5 x 6 room shows "Мест: 30,
            // непригодных: 2; сохранено: 5 x 6, мест 30".
            _totals.Text = string.Format("Мест: {0}, непригодных: {1}; сохранено: {2} x {3}, мест {4}",
                _size, _badPlaces, _realRows, _realCols, _realVolume);
        }

        private void UpdateEnabled()
        {
            // View mode turns off every edit. Each lock flag removes only its own fields, and OK
            // stays on unless the mode is View.
            var editable = _mode != ControlMode.View;
            _code.ReadOnly = !editable || _lockCode || _lockedCodeDirection;
            _direction.Enabled = editable && !_lockedCodeDirection && !_directionDisabled && !_planningBlocked;
            _name.ReadOnly = !editable || _lockedName;
            _limit.Enabled = editable && !_lockedName;
            _rows.Enabled = _cols.Enabled = editable && !_planningBlocked;
            _examForm.Enabled = _video.Enabled = editable && !_planningBlocked;
            _verbal.Enabled = editable && !_planningBlocked && ExamForm == ExamForm.Voice;
            _ok.Enabled = editable;
        }

        public void SetDataSource(IList<PlaceEntry> source)
        {
            // A null plan is treated as empty, which clears the grid.
            _placeEntries = source ?? new List<PlaceEntry>();
            // The grid is sized to the largest Row and Col among the entries. Entries up to row 3
            // and place 4 give a 3 x 4 grid, with cells that have no entry left empty.
            var rows = _placeEntries.Any() ? _placeEntries.Max(x => x.Row) : 0;
            var cols = _placeEntries.Any() ? _placeEntries.Max(x => x.Col) : 0;
            // The grid is rebuilt from scratch on each call, so no earlier columns or values
            // remain.
            _places.Rows.Clear();
            _places.Columns.Clear();
            for (var col = 1; col <= cols; col++)
            {
                _places.Columns.Add("c" + col, col.ToString());
                _places.Columns[col - 1].Width = 50;
            }
            for (var row = 1; row <= rows; row++)
            {
                var index = _places.Rows.Add();
                _places.Rows[index].HeaderCell.Value = row.ToString();
            }
            foreach (var entry in _placeEntries)
            {
                // Row and Col are taken as 1-based positions inside the computed size.
                var cell = _places.Rows[entry.Row - 1].Cells[entry.Col - 1];
                cell.Value = entry.Val;
                // Unfit places ("x") are grey and all others white, so the colour matches what
                // Places_CellClick will send.
                cell.Style.BackColor = entry.Val == "x" ? Color.LightGray : Color.White;
            }
        }

        public void DisableDirectionChanging(bool isDisabled)
        {
            // This flag disables only the seating order and keeps the code editable.
            _directionDisabled = isDisabled;
            UpdateEnabled();
        }

        public void IsLabDisable(string lockMessage)
        {
            // A null or empty message enables the lab box outside View mode. Any other text
            // disables it and becomes its tooltip.
            _lab.Enabled = string.IsNullOrEmpty(lockMessage) && _mode != ControlMode.View;
            _toolTip.SetToolTip(_lab, lockMessage ?? string.Empty);
        }

        public IEnumerable<int> SubjectsSelected { get; set; }
        public AuditoryEntity Auditorium { get; set; }
        public Guid? StationID { get; set; }
        public Guid AuditoriumID { get; set; }
        public IList<AuditoryEntity> AuditoriumsList { get; set; }
        public IList<AuditoryEntity> OldAuditoriums { get; set; }

        public string AuditoriumCode
        {
            get { return _code.Text.Trim(); }
            set { _code.Text = value; }
        }

        public string AuditoriumName
        {
            get { return _name.Text.Trim(); }
            set { _name.Text = value; }
        }

        public int RowsCount
        {
            get { return (int)_rows.Value; }
            // The value is clamped: 0 becomes 1 and 150 becomes 100. _filling keeps BindPlaces
            // from firing.
            set { _filling = true; _rows.Value = Math.Max(_rows.Minimum, Math.Min(_rows.Maximum, value)); _filling = false; }
        }

        public int ColsCount
        {
            get { return (int)_cols.Value; }
            set { _filling = true; _cols.Value = Math.Max(_cols.Minimum, Math.Min(_cols.Maximum, value)); _filling = false; }
        }

        public int VerbalCount
        {
            get { return (int)_verbal.Value; }
            set { _filling = true; _verbal.Value = Math.Max(_verbal.Minimum, Math.Min(_verbal.Maximum, value)); _filling = false; }
        }

        public AuditoriumDirection AuditoriumDirectionTypeSelected
        {
            get { return (AuditoriumDirection)SelectedValue(_direction); }
            // A value that is not in the list clears the selection, and _filling suppresses
            // BindPlaces.
            set { _filling = true; Select(_direction, (int)value); _filling = false; }
        }

        public List<EnumDescription> LimitPotencialType
        {
            // Replaces the choices of the specialised-seating list. A null list leaves it empty.
            set { BindEnum(_limit, value); }
        }

        public LimitPotencial LimitPotencialTypeSelected
        {
            get { return (LimitPotencial)SelectedValue(_limit); }
            // No _filling is needed here, because _limit has no change handler.
            set { Select(_limit, (int)value); }
        }

        public ExamForm ExamForm
        {
            get { return (ExamForm)SelectedValue(_examForm); }
            // Events are suppressed while the form is selected. UpdateEnabled then sets _verbal
            // again with the planning lock taken into account.
            set { _filling = true; Select(_examForm, (int)value); _filling = false; UpdateEnabled(); }
        }

        public bool VideoControl
        {
            get { return _video.Checked; }
            set { _video.Checked = value; }
        }

        public bool IsLab
        {
            get { return _lab.Checked; }
            set { _lab.Checked = value; }
        }

        /// <summary>
        /// This write-only member is reachable only through IAuditoriumDialog, and the form's own
        /// Size is left alone.
        /// </summary>
        int IAuditoriumDialog.Size
        {
            set { _size = value; UpdateTotals(); }
        }

        public int BadPlacesCount
        {
            get { return _badPlaces; }
            set { _badPlaces = value; UpdateTotals(); }
        }

        public int RealVolume
        {
            get { return _realVolume; }
            set { _realVolume = value; UpdateTotals(); }
        }

        public int RealColsCount
        {
            get { return _realCols; }
            set { _realCols = value; UpdateTotals(); }
        }

        public int RealRowsCount
        {
            get { return _realRows; }
            set { _realRows = value; UpdateTotals(); }
        }

        public bool LockCode
        {
            set { _lockCode = value; UpdateEnabled(); }
        }

        public bool IsAuditoriumLockedToChangeCodeDirection
        {
            get { return _lockedCodeDirection; }
            set { _lockedCodeDirection = value; UpdateEnabled(); }
        }

        public bool IsAuditoriumLockedToChangeName
        {
            set { _lockedName = value; UpdateEnabled(); }
        }

        public string PlanningBlockedMessage
        {
            get { return _blocked.Text; }
            set { _blocked.Text = value; }
        }

        public bool IsPlanningBlocked
        {
            get { return _planningBlocked; }
            // The flag freezes the plan, clicks on places and the seating-order, size and form
            // fields, and it shows the message label.
            set
            {
                _planningBlocked = value;
                _blocked.Visible = value;
                UpdateEnabled();
            }
        }

        public ControlMode Mode
        {
            get { return _mode; }
            // Mode applies at once through UpdateEnabled.
            set { _mode = value; UpdateEnabled(); }
        }
    }
}
