/*
 * Shows a participant's registration places in a read-only DevExpress grid bound to the list the
 * presenter assigns through Schools, and edits that same list in place from cell clicks. A click
 * in the choose column flips the row's Choose flag. A click in the priority column moves the
 * single priority mark to that row's school, but only while changing the priority is allowed. The
 * add, delete and save buttons only raise OnAdd, OnDel and OnSave, and the presenter reads Schools
 * and PrioritySchoolId back; Save then closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Места регистрации участника (IAllRegPlaces): ОО, в которых участник зарегистрирован, одна
    /// из них — приоритетная. Добавить ОО, удалить отмеченные, сменить приоритетную (щелчок по
    /// колонке «Приоритетная») — если это разрешено; «Сохранить» передаёт список презентеру.
    /// </summary>
    public class AllRegPlacesDialog : RbdForm, IAllRegPlaces
    {
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view;
        private readonly GridColumn _choose;
        private readonly GridColumn _priority;
        private readonly Button _add = new Button { Text = "Добавить ОО", AutoSize = true };
        private readonly Button _delete = new Button { Text = "Удалить", AutoSize = true };
        /// <summary>
        /// Starts true, so priority clicks work until the presenter sets AllowChangePrioritySchool
        /// to false.
        /// </summary>
        private bool _allowChangePriority = true;

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nobody subscribes.
        /// </summary>
        public event EventHandler OnAdd = delegate { };
        public event EventHandler OnDel = delegate { };
        public event EventHandler OnSave = delegate { };

        public AllRegPlacesDialog()
        {
            Text = "Места регистрации участника";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 340);
            MinimizeBox = false;
            ShowInTaskbar = false;

            _view = new GridView(_grid);
            _grid.MainView = _view;
            // The choose and priority columns are kept so the click handler can compare e.Column
            // with them; every column is non-editable, so values change only through that handler.
            _choose = AddReadOnly("Choose", "Выбрать");
            _priority = AddReadOnly("IsPrioritySchool", "Приоритетная");
            AddReadOnly("SchoolCode", "Код ОО");
            AddReadOnly("SchoolName", "Наименование ОО");
            _view.RowCellClick += (s, e) =>
                {
                    // Rows that do not hold an AllRegPlaceEntity are ignored.
                    var row = _view.GetRow(e.RowHandle) as AllRegPlaceEntity;
                    if (row == null) return;
                    if (e.Column == _choose)
                    {
                        row.Choose = !row.Choose;
                        // Redraws the grid so the flipped Choose flag is shown.
                        RefreshData();
                    }
                    else if (e.Column == _priority && _allowChangePriority)
                    {
                        // Goes through the PrioritySchoolId setter, so clearing the other marks
                        // and the refresh happen as well.
                        PrioritySchoolId = row.SchoolId;
                    }
                };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var cancel = new Button { Text = "Отмена", AutoSize = true, DialogResult = DialogResult.Cancel };
            var save = new Button { Text = "Сохранить", AutoSize = true };
            save.Click += (s, e) =>
                {
                    // OnSave is raised before DialogResult is set, so the presenter reads Schools
                    // while the dialog is still open; setting DialogResult then closes the modal
                    // form.
                    OnSave(this, EventArgs.Empty);
                    DialogResult = DialogResult.OK;
                };
            _add.Click += (s, e) => OnAdd(this, EventArgs.Empty);
            _delete.Click += (s, e) => OnDel(this, EventArgs.Empty);
            // With right-to-left flow the first control added sits rightmost: Cancel, then Save,
            // Delete and Add to its left.
            buttons.Controls.AddRange(new Control[] { cancel, save, _delete, _add });

            Controls.Add(_grid);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private GridColumn AddReadOnly(string field, string caption)
        {
            var column = _view.Columns.AddVisible(field, caption);
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        /// <summary>
        /// The getter returns the list object bound to the grid, so the presenter sees the flags
        /// changed by clicks; a null value given to the setter binds an empty list instead.
        /// </summary>
        public List<AllRegPlaceEntity> Schools
        {
            get { return _grid.DataSource as List<AllRegPlaceEntity>; }
            set { _grid.DataSource = value ?? new List<AllRegPlaceEntity>(); }
        }

        public bool AllowAddDel
        {
            // Hiding the choose column together with the buttons also removes the way to mark rows
            // for deletion.
            set { _add.Visible = _delete.Visible = _choose.Visible = value; }
        }

        public bool AllowChangePrioritySchool
        {
            set { _allowChangePriority = value; }
        }

        public Guid PrioritySchoolId
        {
            get
            {
                // Without a list, or with no row marked, the result is Guid.Empty; if several rows
                // are marked, the first one wins.
                var priority = (Schools ?? new List<AllRegPlaceEntity>()).FirstOrDefault(x => x.IsPrioritySchool);
                return priority == null ? Guid.Empty : priority.SchoolId;
            }
            // Marks exactly the rows whose SchoolId equals the value; an id that is in no row
            // clears every mark.
            set
            {
                // Приоритетная ОО одна.
                foreach (var school in Schools ?? new List<AllRegPlaceEntity>()) school.IsPrioritySchool = school.SchoolId == value;
                RefreshData();
            }
        }

        public void RefreshData()
        {
            _view.RefreshData();
        }
    }
}
