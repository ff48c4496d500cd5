/*
 * Shows the read exchange files in a DevExpress grid and turns the user's clicks and keys into
 * events for the presenter. The only state the view itself changes is a row's Choose value and the
 * footer totals. Everything else is raised as OnChoose or OnCellClick. SetSborSource binds the
 * rows and PopulateSborColumns adds the other columns, next to the check column made in
 * InitializeComponent.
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
    /// Wizard step listing the exchange files read: one row per file (ChooseEntity rows). A click
    /// in the check column of an enabled row, or the space bar, toggles the file and reports
    /// OnChoose (file id, new state); a click on any other cell reports OnCellClick with the row and
    /// the column's field name (the counts open the objects of that kind).
    /// </summary>
    public class FilesSelectorStep : StepControlBase, IFilesSelectorStep
    {
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl grid_Sbor;
        private GridView gridViewSbor;
        private DevExpress.XtraGrid.Columns.GridColumn col_Choose;

        /// <summary>
        /// The empty default handlers let the events be raised with no subscriber and without a
        /// null check.
        /// </summary>
        public event Action<ChooseEntity, string> OnCellClick = (a, b) => { };
        public event Action<Object, bool> OnChoose = (a, b) => { };

        public FilesSelectorStep()
        {
            InitializeComponent();
            gridViewSbor.RowClick += gridViewSbor_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewSbor, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridViewSbor);
            GridViewHelper.AttachCustomSummaryCalculateEvent(gridViewSbor);
            // The key handler's callback is forwarded as it stands, so key toggles reach the same
            // OnChoose as clicks do.
            GridViewHelper.AttachKeyUpEvent(gridViewSbor, (id, choose) => OnChoose(id, choose));
        }

        public void SetSborSource<T>(IEnumerable<T> source)
        {
            // A null source binds null; any other source is copied into a List first.
            grid_Sbor.BindData(gridViewSbor, source == null ? null : source.ToList());
        }

        public void PopulateSborColumns(List<GridColumnEntity> items)
        {
            GridViewHelper.CreateColumns(gridViewSbor, items);
        }

        /// <summary>
        /// Once hidden, clicks on the check column are ignored, because the Visible test below
        /// fails.
        /// </summary>
        public void HideChooseColumn()
        {
            col_Choose.Visible = false;
        }

        private void gridViewSbor_RowClick(object sender, RowClickEventArgs e)
        {
            var hitInfo = gridViewSbor.CalcHitInfo(e.X, e.Y);
            // No column under the pointer, for example outside any cell, means nothing is raised.
            if (hitInfo.Column == null) return;
            var entity = gridViewSbor.GetRow(e.RowHandle) as ChooseEntity;
            if (entity == null) return;

            if (hitInfo.Column.FieldName == "Choose")
            {
                // A broken file is shown disabled and cannot be chosen.
                if (entity.IsDisabled || !col_Choose.Visible) return;
                // The negated value is written through the view, so entity.Choose already holds it
                // below. For example, false becomes true, and OnChoose(id, true) is raised.
                gridViewSbor.SetRowCellValue(e.RowHandle, col_Choose, !entity.Choose);
                // Recomputes the footer totals that the footer shows after the change.
                gridViewSbor.UpdateTotalSummary();
                OnChoose(entity.Id, entity.Choose);
                return;
            }

            // Any other column sends its field name, which is how the presenter tells the counts
            // apart.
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
            this.grid_Sbor = new DevExpress.XtraGrid.GridControl();
            this.gridViewSbor = new GridView();
            this.col_Choose = GridViewHelper.CreateChooseColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Sbor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSbor)).BeginInit();
            this.SuspendLayout();
            // 
            // grid_Sbor
            // 
            this.grid_Sbor.Dock = DockStyle.Fill;
            this.grid_Sbor.MainView = this.gridViewSbor;
            this.grid_Sbor.Name = "grid_Sbor";
            this.grid_Sbor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSbor});
            // 
            // gridViewSbor
            // 
            this.gridViewSbor.ColumnPanelRowHeight = 35;
            this.gridViewSbor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_Choose});
            this.gridViewSbor.GridControl = this.grid_Sbor;
            this.gridViewSbor.Name = "gridViewSbor";
            this.gridViewSbor.OptionsView.ShowFooter = true;
            this.gridViewSbor.OptionsView.ShowGroupPanel = false;
            // 
            // FilesSelectorStep
            // 
            this.Controls.Add(this.grid_Sbor);
            this.Name = "FilesSelectorStep";
            this.Size = new Size(800, 450);
            ((System.ComponentModel.ISupportInitialize)(this.grid_Sbor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSbor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
