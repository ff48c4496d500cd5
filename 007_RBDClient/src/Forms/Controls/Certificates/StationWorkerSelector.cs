/*
 * A modal dialog that lists station workers in a grid and returns the focused one. SetDataSource
 * copies the entries into a List that the grid binds to. The SelectedRow setter looks up that list
 * by ID, so SetDataSource must be called before it. Double-clicking a row or pressing Enter clicks
 * the OK button, whose DialogResult is OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Domain.Certificates;
using RBD.Client.Forms.Controls.MVP;
using IView = RBD.Client.MVP.IView;

namespace RBD.Client.Forms.Controls.Certificates
{
    public partial class StationWorkerSelector : RBD.Client.Forms.FormCommon.RbdForm, IStationWorkerSelector, IView
    {
        public StationWorkerSelector()
        {
            InitializeComponent();
            // Scrolling and focusing wait for Shown, when the grid is on screen, so a row focused
            // through SelectedRow before the dialog opens is brought into view.
            Shown += StationWorkerSelector_Shown;
        }

        void StationWorkerSelector_Shown(object sender, EventArgs e)
        {
            gridViewStationWorkers.MakeRowVisible(gridViewStationWorkers.FocusedRowHandle, true);
            gridViewStationWorkers.Focus();
        }

        public StationWorkerEntity SelectedRow
        {
            get
            {
                // Null when no row is focused or the focused row is not a StationWorkerEntity.
                return gridViewStationWorkers.GetFocusedRow() as StationWorkerEntity;
            }
            set
            {
                // A null value or one with an empty ID is ignored and the current focus is kept.
                if (value != null && value.ID != Guid.Empty)
                {
                    var item = Source.FirstOrDefault(x => x.ID == value.ID);
                    if (item != null)
                    {
                        // LocateByValue searches idGridColumn from row handle 0 and returns
                        // int.MinValue when no row matches.
                        var locatedItem = gridViewStationWorkers.LocateByValue(0, idGridColumn, value.ID);
                        if (locatedItem != int.MinValue)
                        {
                            gridViewStationWorkers.ClearSelection();
                            gridViewStationWorkers.SelectRow(locatedItem);
                            gridViewStationWorkers.FocusedRowHandle = locatedItem;

                        }
                    }
                }
            }
        }

        public void SetDataSource(IEnumerable<StationWorkerEntity> data)
        {
            // Wrapping the data in a new List is what lets Source cast DataSource back to List.
            gridStationWorkers.DataSource = new List<StationWorkerEntity>(data);
        }

        List<StationWorkerEntity> Source
        {
            get
            {
                return (List<StationWorkerEntity>)gridStationWorkers.DataSource;
            }
        }

        private void gridViewStationWorkers_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedRow != null)
            {
                // Only a focused row triggers OK, so double-clicking empty space does nothing.
                okSipmleButton.PerformClick();
            }
        }

        private void gridStationWorkers_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                okSipmleButton.PerformClick();
            }            
        }
    }

}
