/*
 * A base control for planning pivot grids, whose virtual hooks do nothing until a subclass
 * overrides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;

namespace RBD.Client.Forms.Controls.Planning
{
    public class PPEScheduleBase : UserControl
    {
        protected IEnumerable<IDictionary> _dataSource;

        protected virtual void FillGrid()
        {
        }

        public virtual void SetDataSource(IEnumerable<IDictionary> stationExams, string defaultExamDate)
        {
        }

        protected virtual PivotGridControl Grid
        {
            get { return null; }
        }

        /// <summary>
        /// Grid is null by default, so this handler does nothing until a subclass supplies a grid.
        /// </summary>
        protected virtual void Grid_Resize(object sender, EventArgs e)
        {
            if (Grid != null) Grid.SetWidth();
        }
    }
}
