/*
 * Shows the importable kinds of objects in a DevExpress grid and turns clicks into events. Unlike
 * the files step, a click on the check column here does not write the cell. It only raises
 * OnChoose, leaving the Choose value to whoever handles the event. CheckedData reads the currently
 * bound rows back. SelectionsDisabled hides the select-all links and also blocks check clicks.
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
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps
{
    /// <summary>
    /// Wizard step choosing the kinds of objects to import: one row per kind with its counts. A click
    /// in the check column of an enabled row includes the kind (an unchecked or partly checked row)
    /// or excludes it (a checked row) through OnChoose (property name, exclude); a click on a count
    /// opens the objects of that category (OnCellClick). The links under the grid select or clear
    /// every kind (OnSelectAll).
    /// </summary>
    public class ObjectsSelectorStep : StepControlBase, IObjectsSelectorStep
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl grid_Objects;
        private GridView gridViewObjects;
        private DevExpress.XtraGrid.Columns.GridColumn col_Choose;
        private Panel pnl_Selection;
        private LinkLabel lnk_SelectAll;
        private LinkLabel lnk_UnselectAll;
        /// <summary>
        /// Backing field of SelectionsDisabled, also read by the row click handler.
        /// </summary>
        private bool _selectionsDisabled;

        public event Action<ImportTypeEntity, ImportObjectCategory> OnCellClick = (a, b) => { };
        public event Action<string, bool> OnChoose = (a, b) => { };
        /// <summary>
        /// The empty default handlers let each event be raised with no subscriber.
        /// </summary>
        public event Action<bool> OnSelectAll = a => { };

        public ObjectsSelectorStep()
        {
            InitializeComponent();
            gridViewObjects.RowClick += gridViewObjects_RowClick;
            GridViewHelper.AttachRowStyleEvent(gridViewObjects, Color.Red);
            // The two links differ only in the bool they pass: true selects every kind, and false
            // clears them.
            lnk_SelectAll.LinkClicked += (a, b) => OnSelectAll(true);
            lnk_UnselectAll.LinkClicked += (a, b) => OnSelectAll(false);
        }

        public void EnableDisable(bool enabled)
        {
            Enabled = enabled;
            // Processes pending window messages, so the new enabled state is painted before the
            // calling code goes on.
            Application.DoEvents();
        }

        public bool SelectionsDisabled
        {
            get { return _selectionsDisabled; }
            set
            {
                _selectionsDisabled = value;
                // Hiding the panel removes the select-all and clear-all links together.
                pnl_Selection.Visible = !value;
            }
        }

        public List<ImportTypeEntity> CheckedData
        {
            get
            {
                var source = grid_Objects.DataSource as IEnumerable<ImportTypeEntity>;
                // Choose is a nullable bool, and "!= false" keeps both true and null. For example,
                // rows true, null and false give the first two. A grid with no ImportTypeEntity
                // source gives an empty list.
                return source == null ? new List<ImportTypeEntity>() : source.Where(c => c.Choose != false).ToList();
            }
        }

        public void SetDataSource(IEnumerable<ImportTypeEntity> source)
        {
            // A null source binds null; any other source is copied into a List first.
            grid_Objects.BindData(gridViewObjects, source == null ? null : source.ToList());
        }

        public void PopulateColumns(List<GridColumnEntity> items)
        {
            GridViewHelper.CreateColumns(gridViewObjects, items);
        }

        private void gridViewObjects_RowClick(object sender, RowClickEventArgs e)
        {
            var hitInfo = gridViewObjects.CalcHitInfo(e.X, e.Y);
            if (hitInfo.Column == null) return;
            var entity = gridViewObjects.GetRow(e.RowHandle) as ImportTypeEntity;
            if (entity == null) return;

            if (hitInfo.Column.FieldName == "Choose")
            {
                // Disabled rows and disabled selections make the check column ignore clicks.
                if (entity.IsDisabled || SelectionsDisabled) return;
                // A checked kind is excluded; an unchecked or partly checked one is included.
                OnChoose(entity.PropertyName, entity.Choose == true);
                return;
            }

            // The count columns are named after their categories.
            ImportObjectCategory category;
            // IsDefined matches the name case-sensitively, so columns that are not named after a
            // category, such as text columns, raise nothing.
            if (Enum.IsDefined(typeof(ImportObjectCategory), hitInfo.Column.FieldName))
            {
                category = (ImportObjectCategory)Enum.Parse(typeof(ImportObjectCategory), hitInfo.Column.FieldName);
                OnCellClick(entity, category);
            }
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
            this.grid_Objects = new DevExpress.XtraGrid.GridControl();
            this.gridViewObjects = new GridView();
            this.col_Choose = GridViewHelper.CreateChooseColumn();
            this.pnl_Selection = new Panel();
            this.lnk_SelectAll = new LinkLabel();
            this.lnk_UnselectAll = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grid_Objects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewObjects)).BeginInit();
            this.pnl_Selection.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid_Objects
            // 
            this.grid_Objects.Dock = DockStyle.Fill;
            this.grid_Objects.MainView = this.gridViewObjects;
            this.grid_Objects.Name = "grid_Objects";
            this.grid_Objects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewObjects});
            // 
            // gridViewObjects
            // 
            this.gridViewObjects.ColumnPanelRowHeight = 35;
            this.gridViewObjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_Choose});
            this.gridViewObjects.GridControl = this.grid_Objects;
            this.gridViewObjects.Name = "gridViewObjects";
            this.gridViewObjects.OptionsView.ShowGroupPanel = false;
            // 
            // pnl_Selection
            // 
            this.pnl_Selection.Controls.Add(this.lnk_UnselectAll);
            this.pnl_Selection.Controls.Add(this.lnk_SelectAll);
            this.pnl_Selection.Dock = DockStyle.Bottom;
            this.pnl_Selection.Name = "pnl_Selection";
            this.pnl_Selection.Size = new Size(800, 24);
            // 
            // lnk_SelectAll
            // 
            this.lnk_SelectAll.AutoSize = true;
            this.lnk_SelectAll.Location = new Point(5, 5);
            this.lnk_SelectAll.Name = "lnk_SelectAll";
            this.lnk_SelectAll.Text = "Выбрать все";
            // 
            // lnk_UnselectAll
            // 
            this.lnk_UnselectAll.AutoSize = true;
            this.lnk_UnselectAll.Location = new Point(110, 5);
            this.lnk_UnselectAll.Name = "lnk_UnselectAll";
            this.lnk_UnselectAll.Text = "Снять выбор со всех";
            // 
            // ObjectsSelectorStep
            // 
            this.Controls.Add(this.grid_Objects);
            this.Controls.Add(this.pnl_Selection);
            this.Name = "ObjectsSelectorStep";
            this.Size = new Size(800, 450);
            ((System.ComponentModel.ISupportInitialize)(this.grid_Objects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewObjects)).EndInit();
            this.pnl_Selection.ResumeLayout(false);
            this.pnl_Selection.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
