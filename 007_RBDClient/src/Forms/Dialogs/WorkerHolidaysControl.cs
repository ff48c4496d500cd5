/*
 * Keeps a worker's holiday periods in a grid bound directly to a List<WorkerHolidaysEntity>.
 * Setting WorkerHolidays binds the list and starts an empty DeletedWorkerHolidays list. Until then
 * both are null, so adding or deleting needs it set first. Adding and double-clicking open
 * WorkerHolidaysEditForm modally and write into the bound list, then refresh the view. Deleting
 * moves checked rows that are not ChooseLocked from the list into DeletedWorkerHolidays.
 * SwitchToMode shows or hides the editing UI and stores the mode for the edit form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.Forms.Controls.WorkerControls;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using System.Data;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Контрол редактирования списка выходных работника
    /// </summary>
    public partial class WorkerHolidaysControl : DevExpress.XtraEditors.XtraUserControl, IWorkerHolidays, IControlMode
    {
        private List<WorkerHolidaysEntity> _deletedWorkerHolidays;
        private ControlMode _currentMode;

        public WorkerHolidaysControl()
        {
            InitializeComponent();
            deleteButton.Click += (s,e)=> DeleteHolidays();
            addButton.Click += (s, e) => AddHolidays();

            new ChooseGridController(gridViewHolidays);
        }

        private void AddHolidays()
        {
            var editForm = new WorkerHolidaysEditForm();
            var result = editForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // Only an OK result adds a row, with a new Guid. It goes straight into the bound
                // list, so the caller sees it through WorkerHolidays.
                WorkerHolidays.Add(new WorkerHolidaysEntity
                {
                    Id = Guid.NewGuid(),
                    DateFrom =  editForm.DateFrom,
                    DateTo = editForm.DateTo,
                    Description = editForm.Description,
                });

                gridViewHolidays.RefreshData();
            }
        }

        /// <summary>
        /// Список удаленных назначений на выходные
        /// </summary>
        public List<WorkerHolidaysEntity> DeletedWorkerHolidays
        {
            get { return _deletedWorkerHolidays; }
            set { _deletedWorkerHolidays = value; }
        }

        private void DeleteHolidays()
        {
            // ChoosedWorkerHolidays is a lazy query over WorkerHolidays, so AddRange must run
            // before RemoveAll empties it of those rows. Both steps use the same filter, so a
            // checked but locked row stays in the grid and is not recorded as deleted.
            DeletedWorkerHolidays.AddRange(ChoosedWorkerHolidays);
            WorkerHolidays.RemoveAll(x => x.Choose && !x.ChooseLocked);
            
            gridViewHolidays.RefreshData();
        }

        public IEnumerable<WorkerHolidaysEntity> ChoosedWorkerHolidays
        {
            get
            {
                return WorkerHolidays.Where(x => !x.ChooseLocked).Where(x => x.Choose);
            }
        }

        public List<WorkerHolidaysEntity> WorkerHolidays
        {
            // Yields null when the data source is unset or not a List<WorkerHolidaysEntity>.
            get { return gridControlStationWorker.DataSource as List<WorkerHolidaysEntity>; }
            set
            {
                gridControlStationWorker.DataSource = value;
                // Rebinding discards any deletions recorded for the previous list.
                DeletedWorkerHolidays= new List<WorkerHolidaysEntity>();
            }
        }

        public void SwitchToMode(ControlMode mode)
        {
            _controlMode = mode;


            // In View mode the check column and the add/delete panel are hidden; any other mode
            // shows both.
            сhooseColumn.Visible = pn_Pass.Visible = mode != ControlMode.View;


        }
        /// <summary>
        /// Read only by the double-click handler; CurrentMode uses its own field and is not changed
        /// by SwitchToMode.
        /// </summary>
        RBD.Common.Enums.ControlMode _controlMode;
        [Browsable(false)]
        public ControlMode CurrentMode
        {
            get { return _currentMode; }
            set { _currentMode = value; }
        }

        private void gridViewStationWorker_DoubleClick(object sender, EventArgs e)
        {
            var wh = gridViewHolidays.GetFocusedRow() as WorkerHolidaysEntity;
            if(wh!= null)
            {
                var editForm = new WorkerHolidaysEditForm
                {
                    DateFrom = wh.DateFrom,
                    DateTo = wh.DateTo,
                    Description = wh.Description
                };

                editForm.SwitchToMode(_controlMode);

                var result = editForm.ShowDialog(this);
                if(result == DialogResult.OK)
                {
                    // Changes are written into the same entity object held in the list, and only
                    // on OK.
                    wh.DateTo = editForm.DateTo;
                    wh.DateFrom = editForm.DateFrom;
                    wh.Description = editForm.Description;

                    gridViewHolidays.RefreshData();
                }
            }
        }
    }
}
