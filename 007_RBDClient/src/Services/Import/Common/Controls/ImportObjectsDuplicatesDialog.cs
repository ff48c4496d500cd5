/*
 * Shows duplicate groups in a grid with a check column and passes the user's choices on to the
 * presenter through events, without changing rows itself. A row click is routed by the column that
 * was hit. On the Choose column it raises OnCheckRow with the opposite of the row's current state;
 * on any other column it raises OnCellClick with the row and the field name. Params fills the
 * captions and may narrow the form, and SetSource rebinds the rows.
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
    /// Duplicate control dialog: the rows of each duplicate group stand together (the presenter
    /// sorts them by group); a click on the check box of an enabled row reports OnCheckRow (row id,
    /// group id, new state), and the presenter keeps one main record per group. The save button
    /// raises OnSave and closes the dialog with OK.
    /// </summary>
    public class ImportObjectsDuplicatesDialog : RbdForm, IImportDuplicatesView
    {
        private System.ComponentModel.IContainer components = null;
        private Label lbl_Title;
        private Label lbl_GridInfo;
        private Panel pnl_Buttons;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.SimpleButton btn_Cancel;
        private DevExpress.XtraGrid.GridControl grid;
        private GridView gridView;
        private ViewObjectsParamsEntity _params;

        /// <summary>
        /// The empty default handlers let each event be raised without a null check.
        /// </summary>
        public event Action<object, string> OnCellClick = (a, b) => { };
        public event Action<Guid, Guid, bool> OnCheckRow = (a, b, c) => { };
        public event Action OnSave = () => { };

        public ImportObjectsDuplicatesDialog()
        {
            InitializeComponent();
            gridView.RowClick += gridView_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridView, Color.Red);
            GridViewHelper.AttachCustomRowCellEditEvent(gridView);
            // OnSave runs on the click. The dialog then closes with OK because btn_Save has
            // DialogResult.OK.
            btn_Save.Click += (a, b) => OnSave();
        }

        /// <summary>
        /// Setting this requires a non-null value. With DiscountWidth the width drops by 100 but
        /// never below MinimumSize.Width (500): for example, 650 becomes 550 and 560 becomes 500.
        /// </summary>
        public ViewObjectsParamsEntity Params
        {
            get { return _params; }
            set
            {
                _params = value;
                Text = value.Title;
                lbl_Title.Text = value.Title;
                lbl_GridInfo.Text = value.GridInfoTitle;
                // A narrower dialog when asked, for the nested school duplicates dialog.
                if (value.DiscountWidth)
                    Width = Math.Max(MinimumSize.Width, Width - 100);
            }
        }

        public void SetSource(IEnumerable<ChooseEntity> source)
        {
            // The rows are copied into a list before binding; null leaves the grid empty.
            grid.BindData(gridView, source == null ? null : source.ToList());
        }

        public void PopulateColumns(List<GridColumnEntity> items)
        {
            GridViewHelper.CreateColumns(gridView, items);
        }

        private void gridView_RowClick(object sender, RowClickEventArgs e)
        {
            var hitInfo = gridView.CalcHitInfo(e.X, e.Y);
            // Clicks that hit no column, such as on the row indicator, are ignored.
            if (hitInfo.Column == null) return;
            var row = gridView.GetRow(e.RowHandle);
            if (row == null) return;

            if (hitInfo.Column.FieldName == "Choose")
            {
                var entity = row as ChooseEntity;
                // Disabled rows and rows whose Id is not a Guid are ignored. The check state is
                // not changed here; the new value is only reported.
                if (entity == null || entity.IsDisabled || !(entity.Id is Guid)) return;
                OnCheckRow((Guid)entity.Id, entity.GroupId, !entity.Choose);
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
        /// The grid is added to Controls before the labels and the button panel, so with docking it
        /// fills the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_Title = new Label();
            this.lbl_GridInfo = new Label();
            this.pnl_Buttons = new Panel();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.Dock = DockStyle.Top;
            this.lbl_Title.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Padding = new Padding(5, 5, 5, 0);
            this.lbl_Title.Size = new Size(834, 24);
            // 
            // lbl_GridInfo
            // 
            this.lbl_GridInfo.Dock = DockStyle.Top;
            this.lbl_GridInfo.Name = "lbl_GridInfo";
            this.lbl_GridInfo.Padding = new Padding(5, 0, 5, 0);
            this.lbl_GridInfo.Size = new Size(834, 18);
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
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(714, 6);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(110, 28);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Отмена";
            // 
            // ImportObjectsDuplicatesDialog
            // 
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(834, 473);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lbl_GridInfo);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.pnl_Buttons);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(500, 300);
            this.Name = "ImportObjectsDuplicatesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.pnl_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
