/*
 * Shows the exam dates in a DevExpress grid and tracks which ones the user toggled. Each click on
 * the check column writes the new Choose value into the row. It also moves the row into
 * _selections or _unselections, so a row sits in at most one of them. Then it raises OnChoose with
 * the date's exam ids. Selections and Unselections hand the live lists to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps
{
    /// <summary>
    /// Wizard step choosing the exam dates whose planning is imported: one row per date with the
    /// counts of its planning objects. A click in the check column of an enabled row toggles the
    /// date (a partly checked date becomes checked), records the row in Selections or Unselections
    /// (the latest click wins) and reports OnChoose (the date's exam ids, exclude); a click on a
    /// count reports OnCellClick with the row and the column's field name.
    /// </summary>
    public class PlanningSelectExamsStep : StepControlBase, IPlanningSelectExamsStep
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl grid_Exams;
        private GridView gridViewExams;
        private DevExpress.XtraGrid.Columns.GridColumn col_Choose;
        /// <summary>
        /// Filled only by check clicks; SetSource does not clear either list.
        /// </summary>
        private readonly List<PlanningExamsEntity> _selections = new List<PlanningExamsEntity>();
        private readonly List<PlanningExamsEntity> _unselections = new List<PlanningExamsEntity>();

        public event Action<Object, string> OnCellClick = (a, b) => { };
        public event Action<HashSet<int>, bool> OnChoose = (a, b) => { };

        public PlanningSelectExamsStep()
        {
            InitializeComponent();
            gridViewExams.RowClick += gridViewExams_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewExams, Color.Red);
        }

        public void SetSource(IEnumerable<PlanningExamsEntity> source)
        {
            grid_Exams.BindData(gridViewExams, source == null ? null : source.ToList());
        }

        public void PopulateColumns(List<GridColumnEntity> items)
        {
            GridViewHelper.CreateColumns(gridViewExams, items);
        }

        public void HideChooseColumn(bool hide)
        {
            // The parameter is inverted: passing true hides the column, and clicks on it are then
            // ignored.
            col_Choose.Visible = !hide;
        }

        public List<PlanningExamsEntity> Selections
        {
            // Returns the list itself, not a copy.
            get { return _selections; }
        }

        public List<PlanningExamsEntity> Unselections
        {
            get { return _unselections; }
        }

        private void gridViewExams_RowClick(object sender, RowClickEventArgs e)
        {
            var hitInfo = gridViewExams.CalcHitInfo(e.X, e.Y);
            if (hitInfo.Column == null) return;
            var entity = gridViewExams.GetRow(e.RowHandle) as PlanningExamsEntity;
            if (entity == null) return;

            if (hitInfo.Column.FieldName == "Choose")
            {
                if (entity.IsDisabled || !col_Choose.Visible) return;
                // Choose is a nullable bool: true becomes false, and both false and null become
                // true.
                var choose = entity.Choose != true;
                gridViewExams.SetRowCellValue(e.RowHandle, col_Choose, choose);
                // Removing the row from both lists first makes the latest click decide where it
                // ends up.
                _selections.Remove(entity);
                _unselections.Remove(entity);
                (choose ? _selections : _unselections).Add(entity);
                // A null ExamsIds gives an empty set, and duplicates collapse. For example, ids 3,
                // 3, 5 unchecked give OnChoose({3, 5}, false).
                OnChoose(new HashSet<int>(entity.ExamsIds ?? new List<int>()), !choose);
                return;
            }

            // Any other column sends the row and its field name.
            OnCellClick(entity, hitInfo.Column.FieldName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid_Exams = new DevExpress.XtraGrid.GridControl();
            this.gridViewExams = new GridView();
            this.col_Choose = GridViewHelper.CreateChooseColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Exams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExams)).BeginInit();
            this.SuspendLayout();
            // 
            // grid_Exams
            // 
            this.grid_Exams.Dock = DockStyle.Fill;
            this.grid_Exams.MainView = this.gridViewExams;
            this.grid_Exams.Name = "grid_Exams";
            this.grid_Exams.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExams});
            // 
            // gridViewExams
            // 
            this.gridViewExams.ColumnPanelRowHeight = 35;
            this.gridViewExams.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_Choose});
            this.gridViewExams.GridControl = this.grid_Exams;
            this.gridViewExams.Name = "gridViewExams";
            this.gridViewExams.OptionsView.ShowGroupPanel = false;
            // 
            // PlanningSelectExamsStep
            // 
            this.Controls.Add(this.grid_Exams);
            this.Dock = DockStyle.Fill;
            this.Name = "PlanningSelectExamsStep";
            this.Size = new Size(800, 450);
            ((System.ComponentModel.ISupportInitialize)(this.grid_Exams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewExams)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
