/*
 * Dialog for choosing station workers. A grid of PPEWorkerEntity rows has one editable check
 * column (Choose), and above it are filters for position, "only with this position" and "only
 * unappointed". The dialog filters and saves nothing itself. Find raises OnFind and Save raises
 * OnSave, and their handlers read the filter properties, SelectedWorkers and
 * SelectedWorkerPosition, then set a new WorkerList. Governments and RegionNumber are plain
 * storage for those handlers. Select all and clear all change Choose on the bound items directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Подбор работников в ППЭ (ISelectPPEWorkers): работники МСУ ППЭ с отбором по должности и
    /// по назначенности; отмеченные работники назначаются в ППЭ на выбранную должность
    /// («Сохранить»), список после этого строится заново.
    /// </summary>
    public class SelectPPEWorkersDialog : RbdForm, ISelectPPEWorkers
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        private readonly ComboBox _positions = new ComboBox { Width = 260, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        private readonly CheckBox _positionOnly = new CheckBox { Text = "Только с выбранной должностью", AutoSize = true };
        private readonly CheckBox _unappointedOnly = new CheckBox { Text = "Только не назначенные", AutoSize = true };
        private readonly Label _government = new Label { AutoSize = true };

        public event EventHandler OnFind = delegate { };
        public event EventHandler OnSave = delegate { };

        public SelectPPEWorkersDialog()
        {
            Text = "Подбор работников ППЭ";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(860, 500);
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Starts as an empty array, so readers never get null until someone assigns null.
            Governments = new Guid[0];

            _view = new GridView(_grid);
            _grid.MainView = _view;
            // Choose is the only column left editable, so ticking rows is the only edit the grid
            // allows.
            _view.Columns.AddVisible("Choose", "Выбрать");
            foreach (var column in new[]
                {
                    new[] {"Code", "Код"}, new[] {"FIO", "ФИО"}, new[] {"PositionName", "Должность"},
                    new[] {"Workplace", "Место работы"}, new[] {"PPEPosition", "Должность в ППЭ"}, new[] {"SubjectSpecialize", "Специализация"}
                })
            {
                // Each pair is a property name and a caption. All these columns are read-only.
                _view.Columns.AddVisible(column[0], column[1]).OptionsColumn.AllowEdit = false;
            }

            var filter = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64, Padding = new Padding(2) };
            var find = new Button { Text = "Найти", AutoSize = true };
            find.Click += (s, e) => OnFind(this, EventArgs.Empty);
            filter.Controls.AddRange(new Control[]
                {
                    new Label { Text = "МСУ:", AutoSize = true }, _government,
                    new Label { Text = "Должность:", AutoSize = true }, _positions,
                    _positionOnly, _unappointedOnly, find
                });

            // Right-to-left flow gives, from the right: Close, Save, Clear all, Select all.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var save = new Button { Text = "Сохранить", AutoSize = true };
            var none = new Button { Text = "Снять все", AutoSize = true };
            var all = new Button { Text = "Выбрать все", AutoSize = true };
            // Save does not close the dialog. The OnSave handler decides what happens next.
            save.Click += (s, e) => OnSave(this, EventArgs.Empty);
            all.Click += (s, e) => ChooseAll(true);
            none.Click += (s, e) => ChooseAll(false);
            buttons.Controls.AddRange(new Control[] { close, save, none, all });

            Controls.Add(_grid);
            Controls.Add(filter);
            Controls.Add(buttons);
            CancelButton = close;
        }

        private IList<PPEWorkerEntity> Workers
        {
            // Returns an empty list when no list of PPEWorkerEntity is bound. ChooseAll and
            // SelectedWorkers then work on nothing instead of failing.
            get { return _grid.DataSource as IList<PPEWorkerEntity> ?? new List<PPEWorkerEntity>(); }
        }

        private void ChooseAll(bool choose)
        {
            foreach (var worker in Workers) worker.Choose = choose;
            // The grid is refreshed so the check boxes show the flags just changed on the items.
            _grid.RefreshDataSource();
        }

        public bool ShowWithSelectedPositionOnly
        {
            get { return _positionOnly.Checked; }
            set { _positionOnly.Checked = value; }
        }

        public bool ShowOnlyUnappointed
        {
            get { return _unappointedOnly.Checked; }
            set { _unappointedOnly.Checked = value; }
        }

        public bool EnableGovernmentFilter
        {
            // Only the label showing the government name is enabled or disabled.
            set { _government.Enabled = value; }
        }

        public List<INameEntity<int>> WorkerPositions
        {
            set
            {
                // The data source is cleared before the members are set again, so the new list
                // binds with Name shown and ID as value. A null value becomes an empty list.
                _positions.DataSource = null;
                _positions.DisplayMember = "Name";
                _positions.ValueMember = "ID";
                _positions.DataSource = value ?? new List<INameEntity<int>>();
            }
        }

        public int SelectedWorkerPosition
        {
            get
            {
                var position = _positions.SelectedItem as INameEntity<int>;
                // 0 means no position is selected.
                return position == null ? 0 : position.ID;
            }
            set
            {
                var positions = _positions.DataSource as List<INameEntity<int>>;
                // FindIndex returns -1 for an ID that is not in the list, which clears the
                // selection.
                _positions.SelectedIndex = positions == null ? -1 : positions.FindIndex(x => x.ID == value);
            }
        }

        public Guid[] Governments { get; set; }

        public int RegionNumber { get; set; }

        public INameEntity<Guid> GovernmentName
        {
            set { _government.Text = value == null ? string.Empty : value.Name; }
        }

        public IList<PPEWorkerEntity> WorkerList
        {
            set { _grid.DataSource = value; }
        }

        public List<PPEWorkerEntity> SelectedWorkers
        {
            // A new list of the rows ticked at the time of reading.
            get { return Workers.Where(x => x.Choose).ToList(); }
        }
    }
}
