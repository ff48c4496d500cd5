/*
 * Implements the worker picker as a read-only grid over StationWorkerEntity rows. A presenter sets
 * the data, then the preselected row, then shows the form. OK comes from the button, a row
 * double-click or Enter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Certificates;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Resources;
using DevExpress.XtraGrid.Views.Base;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls.Certificates
{
    public partial class StationStationWorkerSelector : RbdForm, IStationWorkerSelector
    {
        public StationStationWorkerSelector()
        {
            InitializeComponent();
            // Scrolling has to wait until Shown, because the row is focused before the form is
            // displayed.
            Shown += StationWorkerSelector_Shown;
        }

        void StationWorkerSelector_Shown(object sender, EventArgs e)
        {
            gridViewStationWorkers.MakeRowVisible(this.gridViewStationWorkers.FocusedRowHandle, true);
            this.gridViewStationWorkers.Focus();
        }

        #region IStationWorkerSelector Members

        public StationWorkerEntity SelectedRow
        {
            get { return gridViewStationWorkers.GetFocusedRow() as StationWorkerEntity; }
            set
            {
                // Null or empty-ID values are ignored, so the previous focus stays. SetDataSource
                // must run first, since Source is read here.
                if (value != null && value.ID != Guid.Empty)
                {
                    StationWorkerEntity searched = Source.FirstOrDefault(x => x.ID == value.ID);
                    if (searched != null)
                    {
                        // Searches idGridColumn starting from row handle 0, and int.MinValue means
                        // no match. Example: a matching ID at handle 5 clears other selections,
                        // then selects and focuses handle 5.
                        int rowIndex = gridViewStationWorkers.LocateByValue(0, idGridColumn, value.ID);
                        if (rowIndex != int.MinValue)
                        {
                            gridViewStationWorkers.ClearSelection();
                            gridViewStationWorkers.SelectRow(rowIndex);
                            gridViewStationWorkers.FocusedRowHandle = rowIndex;
                        }
                    }
                }
            }
        }

        public void SetDataSource(IEnumerable<StationWorkerEntity> data)
        {
            // The data is copied into a new List so that Source can cast DataSource back to
            // List<StationWorkerEntity>.
            gridStationWorkers.DataSource = new List<StationWorkerEntity>(data);
        }

        private List<StationWorkerEntity> Source
        {
            get { return (List<StationWorkerEntity>)gridStationWorkers.DataSource; }
        }

        #endregion

        private void gridViewStationWorkers_DoubleClick(object sender, EventArgs e)
        {
            // Confirms only when a row is focused; the Enter handler below clicks OK without this
            // check.
            if (SelectedRow != null)
            {
                okSipmleButton.PerformClick();
            }
        }

        private void gridStationWorkers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                okSipmleButton.PerformClick();
            }
        }
    }
}
