/*
 * A DevExpress grid control shows DeletedObjectEntity rows with a checkbox column, so the user can
 * mark rows and then restore or permanently delete them. The presenter drives it through
 * setter-only view properties: DeletedObjectsList binds the grid, CanRestore and CanDelete enable
 * the buttons, and the caption setters relabel the columns. The mark is kept in each entity's
 * Choose flag, which row clicks and the select-all and unselect checks change. Selection reads the
 * flags back as ids; the Restore button raises OnRestoreSelection, and the delete button calls
 * Delete_Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NHibernate.Linq;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using DevExpress.XtraEditors;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Контрол для отображения удаленных объектов
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.Undefined, AvailablePermissions = Permissions.Create | Permissions.View)]
    public class DeletedObjectsControl : UserControlSbor, IDeletedObjectsView
    {
        #region crap

        /// <summary>
        /// Protected so a subclass can override the ObjectTypeName setter and write its own caption
        /// here.
        /// </summary>
        protected DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.CheckEdit checkUnSelect;
        private DevExpress.XtraEditors.CheckEdit checkSelectAll;

        #endregion
        
        public DeletedObjectsControl()
        {
            InitializeComponent();
            // Attached here rather than in InitializeComponent, so the row-toggle behaviour lives
            // outside the generated code.
            gridViewDeletedObjects.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(gridViewDeletedObjects_RowClick);
        }

        private void gridViewDeletedObjects_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            IChooseExtension obj = gridViewDeletedObjects.GetRow(e.RowHandle) as IChooseExtension;
            // Clicks in the Choose column are skipped because its check editor already flips the
            // value, and toggling again here would undo that click. Non-entity rows are also
            // ignored.
            if (obj != null && (e.HitInfo.Column == null || e.HitInfo.Column.Name != "Choose"))
            {
                obj.Choose = !obj.Choose;
                // Without this refresh the checkbox cell keeps showing the old value.
                gridViewDeletedObjects.RefreshData();
            }
        }

        #region implementation IDeletedObjectsView

        /// <summary>
        /// Сделать кнопку восстановления возможной
        /// </summary>
        public bool CanRestore
        {
            set
            {
                btnRestore.Enabled = value;
            }
        }

        /// <summary>
        /// Сделать кнопку окончательного удаления 
        /// </summary>
        public bool CanDelete
        {
            set
            {
                btnDeleteComplete.Enabled = value;
            }
        }

        public virtual string ObjectTypeName
        {
            set
            {
                // For example, "X" becomes "Удаленные объекты: X".
                this.groupControl1.Text = string.Format("Удаленные объекты: {0}", value);
            }
        }

        public IList<DeletedObjectEntity> DeletedObjectsList
        {
            set
            {
                this.gridDeletedObjects.DataSource = value;

                // The deletion-date column is shown only if at least one row has a non-empty
                // UpdateDateString. If every row has it empty, the column is hidden.
                this.updateDateGridColumn.Visible = value.Any(x => !string.IsNullOrEmpty(x.UpdateDateString));
            }
        }

        /// <summary>
        /// The toolbar actions are set after the base subscriptions. The export name is the parent
        /// form's title with each ':' replaced by '_', so "A: B" becomes "A_ B".
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            //Печать
            Toolbar.SetAction(ContentToolbarActions.Print,
                (sender, e) => gridDeletedObjects.ShowPrintPreview());

            //Печать в Excel
            Toolbar.SetAction(ContentToolbarActions.ExportExcel,
                (sender, e) => new ReportingService().ExportGrDtoBaseExcel(gridDeletedObjects, ParentForm.Text.Replace(':', '_')));
        }

        /// <summary>
        /// Список выбранных идентификаторов удаленных объектов
        /// </summary>
        public List<Guid> Selection
        {
            get
            {
                // The list is rebuilt on every read. It walks row handles 0 to RowCount-1 and
                // collects the Id of each entity whose Choose flag is set.
                List<Guid> ids = new List<Guid>();
                for (int i = 0; i < gridViewDeletedObjects.RowCount; i++)
                {
                    DeletedObjectEntity dto = gridViewDeletedObjects.GetRow(i) as DeletedObjectEntity;
                    if (dto != null && dto.Choose)
                        ids.Add(dto.Id);
                }

                return ids;
            }
        }

        /// <summary>
        /// The empty default delegate lets the event be raised without a null check, even when no
        /// presenter has subscribed.
        /// </summary>
        public event EventHandler OnRestoreSelection = delegate { };

        #endregion

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // An empty selection shows a message and raises nothing. Otherwise the user must
            // confirm first, and answering No aborts the restore.
            if (Selection.Count == 0)
                XtraMessageBox.Show("Необходимо выбрать хотя бы одну запись");
            else
            {
                if (XtraMessageBox.Show("Восстановить выбранные записи?", "Подтверждение",
                                        MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // The event carries no arguments, so a handler reads the ids from Selection.
                OnRestoreSelection(this, null);
            }
        }

        private void btnDeleteComplete_Click(object sender, EventArgs e)
        {
            // Because of the short-circuit, an empty selection does nothing at all: no dialog and
            // no message, unlike the restore button. Only OK proceeds.
            if (Selection.Count > 0 && XtraMessageBox.Show(this, "Вы уверены, что хотите удалить выделенные объекты?", "Подтверждение удаления",
                                MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Delete_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Both checks share RadioGroupIndex 2, so checking one unchecks the other. The uncheck
        /// event is ignored because of the Checked test.
        /// </summary>
        private void checkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSelectAll.Checked)
                SetGridSelectionState(true);
        }

        private void checkUnSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (checkUnSelect.Checked)
                SetGridSelectionState(false);
        }

        /// <summary>
        /// Sets Choose on every entity row in the view, then refreshes the view once at the end so
        /// the checkboxes redraw.
        /// </summary>
        private void SetGridSelectionState(bool state)
        {
            for (int i = 0; i < gridViewDeletedObjects.RowCount; i++)
            {
                DeletedObjectEntity dto = gridViewDeletedObjects.GetRow(i) as DeletedObjectEntity;

                if (dto != null)
                {
                    dto.Choose = state;
                }
            }

            gridViewDeletedObjects.RefreshData();
        }

        #region IDeletedObjectsView Members


        /// <summary>
        /// Relabels the column bound to StringCode.
        /// </summary>
        public string CodeColumnCaption
        {
            set { CodeColumn.Caption = value; }
        }

        /// <summary>
        /// Hides or shows the column bound to StringCode.
        /// </summary>
        public bool CodeColumnVisible
        {
            set { CodeColumn.Visible = value; }
        }

        /// <summary>
        /// Relabels the column bound to ItemName.
        /// </summary>
        public string NameColumnCaption
        {
            set { NameColumn.Caption = value; }
        }

        /// <summary>
        /// Relabels the column bound to ItemData.
        /// </summary>
        public string DataColumnCaption
        {
            set { dataColumn1.Caption = value; }
        }

        #endregion
        #region Component Designer generated code

        private DevExpress.XtraGrid.GridControl gridDeletedObjects;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDeletedObjects;
        private DevExpress.XtraGrid.Columns.GridColumn Choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit waveList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ExportState;
        private DevExpress.XtraGrid.Columns.GridColumn CodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn dataColumn1;
        private DevExpress.XtraEditors.SimpleButton btnDeleteComplete;
        private DevExpress.XtraEditors.SimpleButton btnRestore;
        private DevExpress.XtraGrid.Columns.GridColumn updateDateGridColumn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridDeletedObjects = new DevExpress.XtraGrid.GridControl();
            this.gridViewDeletedObjects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.CodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dataColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.updateDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.waveList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ExportState = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnDeleteComplete = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkUnSelect = new DevExpress.XtraEditors.CheckEdit();
            this.checkSelectAll = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeletedObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDeletedObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExportState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkUnSelect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSelectAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.panel2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(751, 459);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Удаленные оъекты";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridDeletedObjects);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(747, 437);
            this.panel2.TabIndex = 4;
            // 
            // gridDeletedObjects
            // 
            this.gridDeletedObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDeletedObjects.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridDeletedObjects.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridDeletedObjects.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridDeletedObjects.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridDeletedObjects.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridDeletedObjects.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridDeletedObjects.Location = new System.Drawing.Point(0, 42);
            this.gridDeletedObjects.MainView = this.gridViewDeletedObjects;
            this.gridDeletedObjects.Name = "gridDeletedObjects";
            this.gridDeletedObjects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.waveList,
            this.repositoryItemCheckEdit1,
            this.ExportState});
            this.gridDeletedObjects.Size = new System.Drawing.Size(747, 372);
            this.gridDeletedObjects.TabIndex = 3;
            this.gridDeletedObjects.UseEmbeddedNavigator = true;
            this.gridDeletedObjects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDeletedObjects,
            this.gridView4});
            // 
            // gridViewDeletedObjects
            // 
            this.gridViewDeletedObjects.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewDeletedObjects.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewDeletedObjects.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewDeletedObjects.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewDeletedObjects.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewDeletedObjects.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewDeletedObjects.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewDeletedObjects.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewDeletedObjects.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewDeletedObjects.Appearance.OddRow.Options.UseImage = true;
            this.gridViewDeletedObjects.Appearance.Row.Options.UseBackColor = true;
            this.gridViewDeletedObjects.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewDeletedObjects.Appearance.Row.Options.UseImage = true;
            this.gridViewDeletedObjects.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewDeletedObjects.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewDeletedObjects.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewDeletedObjects.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewDeletedObjects.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewDeletedObjects.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewDeletedObjects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Choose,
            this.CodeColumn,
            this.NameColumn,
            this.dataColumn1,
            this.updateDateGridColumn});
            this.gridViewDeletedObjects.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewDeletedObjects.DetailHeight = 390;
            this.gridViewDeletedObjects.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewDeletedObjects.GridControl = this.gridDeletedObjects;
            this.gridViewDeletedObjects.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewDeletedObjects.Name = "gridViewDeletedObjects";
            this.gridViewDeletedObjects.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDeletedObjects.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDeletedObjects.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridViewDeletedObjects.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDeletedObjects.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDeletedObjects.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDeletedObjects.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewDeletedObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewDeletedObjects.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewDeletedObjects.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDeletedObjects.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewDeletedObjects.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewDeletedObjects.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewDeletedObjects.OptionsView.ShowAutoFilterRow = true;
            this.gridViewDeletedObjects.OptionsView.ShowDetailButtons = false;
            this.gridViewDeletedObjects.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewDeletedObjects.OptionsView.ShowGroupPanel = false;
            this.gridViewDeletedObjects.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // Choose
            // 
            this.Choose.Caption = "#";
            this.Choose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Choose.FieldName = "Choose";
            this.Choose.MaxWidth = 50;
            this.Choose.MinWidth = 25;
            this.Choose.Name = "Choose";
            this.Choose.Visible = true;
            this.Choose.VisibleIndex = 0;
            this.Choose.Width = 50;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // CodeColumn
            // 
            this.CodeColumn.Caption = "Код";
            this.CodeColumn.FieldName = "StringCode";
            this.CodeColumn.Name = "CodeColumn";
            this.CodeColumn.OptionsColumn.AllowEdit = false;
            this.CodeColumn.Visible = true;
            this.CodeColumn.VisibleIndex = 1;
            this.CodeColumn.Width = 121;
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Наименование";
            this.NameColumn.FieldName = "ItemName";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.AllowEdit = false;
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 2;
            this.NameColumn.Width = 235;
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "Данные";
            this.dataColumn1.FieldName = "ItemData";
            this.dataColumn1.Name = "dataColumn1";
            this.dataColumn1.OptionsColumn.AllowEdit = false;
            this.dataColumn1.Visible = true;
            this.dataColumn1.VisibleIndex = 3;
            this.dataColumn1.Width = 223;
            // 
            // updateDateGridColumn
            // 
            this.updateDateGridColumn.Caption = "Дата удаления";
            this.updateDateGridColumn.FieldName = "UpdateDateString";
            this.updateDateGridColumn.Name = "updateDateGridColumn";
            this.updateDateGridColumn.OptionsColumn.AllowEdit = false;
            this.updateDateGridColumn.Visible = true;
            this.updateDateGridColumn.VisibleIndex = 4;
            this.updateDateGridColumn.Width = 97;
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
            // 
            // waveList
            // 
            this.waveList.AutoHeight = false;
            this.waveList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.waveList.Name = "waveList";
            this.waveList.ShowHeader = false;
            // 
            // ExportState
            // 
            this.ExportState.Name = "ExportState";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridDeletedObjects;
            this.gridView4.Name = "gridView4";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnDeleteComplete);
            this.panel3.Controls.Add(this.btnRestore);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 414);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(747, 23);
            this.panel3.TabIndex = 4;
            // 
            // btnDeleteComplete
            // 
            this.btnDeleteComplete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDeleteComplete.Location = new System.Drawing.Point(116, 0);
            this.btnDeleteComplete.Name = "btnDeleteComplete";
            this.btnDeleteComplete.Size = new System.Drawing.Size(171, 23);
            this.btnDeleteComplete.TabIndex = 3;
            this.btnDeleteComplete.Text = "Удалить выбранные объекты";
            this.btnDeleteComplete.Visible = false;
            this.btnDeleteComplete.Click += new System.EventHandler(this.btnDeleteComplete_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRestore.Location = new System.Drawing.Point(0, 0);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(116, 23);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "Восстановить";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkUnSelect);
            this.groupBox3.Controls.Add(this.checkSelectAll);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox3.Size = new System.Drawing.Size(747, 42);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // checkUnSelect
            // 
            this.checkUnSelect.Location = new System.Drawing.Point(106, 13);
            this.checkUnSelect.Name = "checkUnSelect";
            this.checkUnSelect.Properties.Caption = "Снять выделение";
            this.checkUnSelect.Properties.RadioGroupIndex = 2;
            this.checkUnSelect.Size = new System.Drawing.Size(115, 19);
            this.checkUnSelect.TabIndex = 1;
            this.checkUnSelect.TabStop = false;
            this.checkUnSelect.CheckedChanged += new System.EventHandler(this.checkUnSelect_CheckedChanged);
            // 
            // checkSelectAll
            // 
            this.checkSelectAll.Location = new System.Drawing.Point(6, 13);
            this.checkSelectAll.Name = "checkSelectAll";
            this.checkSelectAll.Properties.Caption = "Выбрать все";
            this.checkSelectAll.Properties.RadioGroupIndex = 2;
            this.checkSelectAll.Size = new System.Drawing.Size(94, 19);
            this.checkSelectAll.TabIndex = 1;
            this.checkSelectAll.TabStop = false;
            this.checkSelectAll.CheckedChanged += new System.EventHandler(this.checkSelectAll_CheckedChanged);
            // 
            // DeletedObjectsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "DeletedObjectsControl";
            this.Size = new System.Drawing.Size(751, 459);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDeletedObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDeletedObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExportState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            this.panel3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkUnSelect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSelectAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region IView Members

        /// <summary>
        /// This explicit IView implementation forwards to the control's own Enabled property.
        /// </summary>
        bool IView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// This forwards IView.Load subscriptions to the control's Load event, so a presenter's
        /// handler runs when the control loads.
        /// </summary>
        event EventHandler IView.Load
        {
            add
            {
                Load += value;
            }
            remove
            {
                Load -= value;
            }
        }

        #endregion
    }
}
