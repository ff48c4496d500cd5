#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

#endregion

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    [IgnoreSaveSettings]
    public partial class PreviewDataStep : StepControlBase, IPreviewDataStep, IOyChecks, IParticipantsChecks, IStationsChecks,
                                           IStationWorkersChecks, IExpertsChecks, IPlanningChecks
    {
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds components, so it can be null
            // here.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void btn_CorrectAuditoriums_Click(object sender, EventArgs e)
        {
                acoh();
        }

        #region Base Functions

        /// <summary>
        /// Sets the Choose cell of every enabled row to the requested state and passes the rows
        /// that actually changed to acof. Null, disabled and already-matching rows are skipped, so
        /// running it twice in a row reports an empty list the second time.
        /// </summary>
        private void SelectAllRows(bool choose, GridView gridView)
        {
            var list = new List<ImportEntityGridItem>();
            // RowCount covers the rows visible in the view, so rows hidden by a filter or
            // collapsed groups are left unchanged.
            for (int i = 0; i < gridView.RowCount; ++i)
            {
                var item = gridView.GetRow(i) as ImportEntityGridItem;
                if (item == null || item.IsDisabled || item.Choose == choose)
                    continue;

                // Writes through the view rather than the item so the grid's own edit and change
                // handling run for each row.
                gridView.SetRowCellValue(i, gridView.Columns["Choose"], choose);
                list.Add(item);
            }

            // Lets pending messages, including the grid repaint after the cell writes, be
            // processed before acof runs.
            Application.DoEvents();

            // The flag passed is the inverse of the requested state, that is, the value each
            // listed row held before the change.
            acof(list, !choose);
        }

        #endregion

        /// <summary>
        /// Each pair of link handlers below selects or clears all rows of one grid; true ticks,
        /// false unticks.
        /// </summary>
        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewOY);
        }

        private void UnselectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewOY);
        }

        private void linkLabel28_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewParticipants);
        }

        private void linkLabel27_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewParticipants);
        }

        private void linkLabel30_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewStations);
        }

        private void linkLabel29_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewStations);
        }

        private void linkLabel32_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewStationWorkers);
        }

        private void linkLabel31_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewStationWorkers);
        }

        private void linkLabel34_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewExperts);
        }

        private void linkLabel33_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewExperts);
        }

        private void linkLabel36_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(true, gridViewPlanning);
        }

        private void linkLabel35_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAllRows(false, gridViewPlanning);
        }
    }
}
