/*
 * Shows import objects in one grid, with a filter row and a footer, either view-only or with a
 * Choose column for checking rows. Params sets the captions and the mode. The mode is kept in
 * _chooseVisible so that PopulateColumns, if called after Params, still shows or hides the Choose
 * column. A check change comes either from a click on a Choose cell or from the key handler that
 * GridViewHelper attaches, and both paths end in CheckRow. A click on any other cell is passed out
 * through OnCellClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.MVP;

namespace RBD.Client.Services.Import.Common.Controls
{
    /// <summary>
    /// Dialog with one grid of import objects (the single-grid form of ImportObjectsTabbedViewDialog).
    /// With ChooseVisible the user checks or unchecks rows; the ids of the rows toggled are kept in
    /// Selections / Unselections (a row is in at most one of them, the latest click wins) and the
    /// dialog closes with OK through the save button. A click on any other cell is reported through
    /// OnCellClick with the row and the column's field name. Callers may also put their own control
    /// into GridPanel in place of the grid.
    /// </summary>
    public class ImportObjectsViewDialog : RbdForm, IImportObjectsView
    {
        private System.ComponentModel.IContainer components = null;
        private Panel pnl_Info;
        private Label lbl_DialogInfo;
        private Label lbl_GridInfo;
        private Panel pnl_Grid;
        private Panel pnl_Buttons;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        protected DevExpress.XtraGrid.GridControl grid;
        protected GridView gridView;

        /// <summary>
        /// The sets compare ids with object equality. They are never cleared here, so they collect
        /// every toggle made while the dialog is open.
        /// </summary>
        private readonly HashSet<object> _selections = new HashSet<object>();
        private readonly HashSet<object> _unselections = new HashSet<object>();

        public event Action<object, string> OnCellClick = (a, b) => { };

        public ImportObjectsViewDialog()
        {
            InitializeComponent();
            gridView.RowClick += gridView_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridView, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridView);
            GridViewHelper.AttachCustomSummaryCalculateEvent(gridView);
            // The key handler passes the row id and its new state to the same CheckRow used by
            // mouse clicks.
            GridViewHelper.AttachKeyUpEvent(gridView, (id, choose) => CheckRow(id, choose));
        }

        /// <summary>The panel that holds the grid.</summary>
        public Panel GridPanel
        {
            // Callers can put their own control into this panel in place of the grid.
            get { return pnl_Grid; }
        }

        /// <summary>
        /// Setter only, and it requires a non-null value. The null check on the Choose column
        /// guards against a column set that has none.
        /// </summary>
        public ViewObjectsParamsEntity Params
        {
            set
            {
                Text = value.Title;
                lbl_DialogInfo.Text = value.DialogInfoTitle;
                lbl_DialogInfo.Visible = value.DialogInfoVisible;
                lbl_GridInfo.Text = value.GridInfoTitle;
                btn_Save.Visible = value.ChooseVisible;
                // In view-only mode there is nothing to cancel, so the button closes the dialog.
                btn_Cancel.Text = value.ChooseVisible ? "Отмена" : "Закрыть";
                var choose = gridView.Columns["Choose"];
                if (choose != null)
                    choose.Visible = value.ChooseVisible;
                _chooseVisible = value.ChooseVisible;
            }
        }

        /// <summary>
        /// This defaults to false, so until Params is set PopulateColumns hides the Choose column
        /// and clicks on it are ignored.
        /// </summary>
        private bool _chooseVisible;

        public HashSet<object> Selections
        {
            get { return _selections; }
        }

        public HashSet<object> Unselections
        {
            get { return _unselections; }
        }

        public void SetSource(IEnumerable<object> source)
        {
            // The rows are copied into a list before binding; null leaves the grid empty.
            grid.DataSource = source == null ? null : source.ToList();
        }

        public void PopulateColumns(List<GridColumnEntity> items)
        {
            GridViewHelper.CreateColumns(gridView, items);
            var choose = gridView.Columns["Choose"];
            if (choose != null)
                choose.Visible = _chooseVisible;
        }

        /// <summary>
        /// Keeps an id in at most one of the two sets; the latest call wins.
        /// </summary>
        private void CheckRow(object id, bool choose)
        {
            // Rows without an id are not tracked.
            if (id == null) return;
            // For example, checking id A gives Selections {A}. Unchecking A afterwards gives
            // Selections {} and Unselections {A}.
            if (choose)
            {
                _unselections.Remove(id);
                _selections.Add(id);
            }
            else
            {
                _selections.Remove(id);
                _unselections.Add(id);
            }
        }

        private void gridView_RowClick(object sender, RowClickEventArgs e)
        {
            var hitInfo = gridView.CalcHitInfo(e.X, e.Y);
            if (hitInfo.Column == null) return;
            var row = gridView.GetRow(e.RowHandle);
            if (row == null) return;

            if (hitInfo.Column.FieldName == "Choose")
            {
                var entity = row as ChooseEntity;
                // Disabled rows and view-only mode cannot be toggled.
                if (entity == null || entity.IsDisabled || !_chooseVisible) return;
                // The new value is written through the grid into the bound row. CheckRow below
                // then reads entity.Choose, which already holds the new value, so these lines must
                // stay in this order.
                gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Choose"], !entity.Choose);
                // The footer totals are recalculated after the value change.
                gridView.UpdateTotalSummary();
                CheckRow(entity.Id, entity.Choose);
                return;
            }

            OnCellClick(row, hitInfo.Column.FieldName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer starts the form in view-only state: btn_Save is hidden and btn_Cancel reads
        /// "Закрыть" until Params says otherwise.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnl_Info = new Panel();
            this.lbl_DialogInfo = new Label();
            this.lbl_GridInfo = new Label();
            this.pnl_Grid = new Panel();
            this.pnl_Buttons = new Panel();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.pnl_Info.SuspendLayout();
            this.pnl_Grid.SuspendLayout();
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Info
            // 
            this.pnl_Info.Controls.Add(this.lbl_GridInfo);
            this.pnl_Info.Controls.Add(this.lbl_DialogInfo);
            this.pnl_Info.Dock = DockStyle.Top;
            this.pnl_Info.Name = "pnl_Info";
            this.pnl_Info.Padding = new Padding(5);
            this.pnl_Info.Size = new Size(834, 48);
            // 
            // lbl_DialogInfo
            // 
            this.lbl_DialogInfo.Dock = DockStyle.Top;
            this.lbl_DialogInfo.Name = "lbl_DialogInfo";
            this.lbl_DialogInfo.Size = new Size(824, 18);
            this.lbl_DialogInfo.Visible = false;
            // 
            // lbl_GridInfo
            // 
            this.lbl_GridInfo.Dock = DockStyle.Bottom;
            this.lbl_GridInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lbl_GridInfo.Name = "lbl_GridInfo";
            this.lbl_GridInfo.Size = new Size(824, 18);
            // 
            // pnl_Grid
            // 
            this.pnl_Grid.Controls.Add(this.grid);
            this.pnl_Grid.Dock = DockStyle.Fill;
            this.pnl_Grid.Name = "pnl_Grid";
            this.pnl_Grid.Padding = new Padding(5);
            // 
            // grid
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.MainView = this.gridView;
            this.grid.Name = "grid";
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.ColumnPanelRowHeight = 35;
            this.gridView.Columns.Add(GridViewHelper.CreateChooseColumn());
            this.gridView.GridControl = this.grid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowAutoFilterRow = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.Controls.Add(this.btn_Save);
            this.pnl_Buttons.Controls.Add(this.btn_Cancel);
            this.pnl_Buttons.Dock = DockStyle.Bottom;
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new Size(834, 40);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Save.DialogResult = DialogResult.OK;
            this.btn_Save.Location = new Point(594, 6);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(110, 28);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.Text = "Сохранить";
            this.btn_Save.Visible = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(714, 6);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(110, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Закрыть";
            // 
            // ImportObjectsViewDialog
            // 
            this.AcceptButton = this.btn_Save;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(834, 473);
            this.Controls.Add(this.pnl_Grid);
            this.Controls.Add(this.pnl_Info);
            this.Controls.Add(this.pnl_Buttons);
            this.MinimizeBox = false;
            this.Name = "ImportObjectsViewDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.pnl_Info.ResumeLayout(false);
            this.pnl_Grid.ResumeLayout(false);
            this.pnl_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
