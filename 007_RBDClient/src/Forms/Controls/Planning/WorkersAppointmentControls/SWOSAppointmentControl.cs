/*
 * A WinForms control that lists station workers in a grid with a check box column bound to each
 * entity's Choose flag, above a panel of buttons. The host assigns the list through StationWorkers
 * and reads the checked rows back through SelectedStationWorkers. Add and Delete only raise
 * OnAddClick and OnDeleteClick, so the host changes the list and rebinds it. The select buttons
 * change Choose on the bound entities in place and then refresh the grid. DisableAll turns off
 * checking and all buttons together.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls
{
    [Serializable, IgnoreSaveSettings]
    public class SWOSAppointmentControl : UserControl
    {
        private DevExpress.XtraGrid.GridControl gridControlStationWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
        private DevExpress.XtraGrid.Columns.GridColumn FStationWorkerCode;
        private DevExpress.XtraGrid.Columns.GridColumn FFIO;
        private DevExpress.XtraGrid.Columns.GridColumn FStationAddress;
        private DevExpress.XtraGrid.Columns.GridColumn FPosition;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit waveList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraEditors.PanelControl pnl_Buttons;
        private DevExpress.XtraEditors.SimpleButton bt_deleteWorker;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraEditors.SimpleButton bt_addWorker;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscriber does not
        /// throw.
        /// </summary>
        public event Action OnAddClick = ()=>{ } ;
        public event Action OnDeleteClick = () => { };

        public SWOSAppointmentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Активна ли кнопка добавить
        /// </summary>
        public bool IsAddButtonEnabled
        {
            set { bt_addWorker.Enabled = value; }
            get { return bt_addWorker.Enabled; }
        }

        /// <summary>
        /// Активна ли кнопка Удалить
        /// </summary>
        public bool IsDeleteButtonEnabled
        {
            set { bt_deleteWorker.Enabled = value; }
            get { return bt_deleteWorker.Enabled; }
        }
        /// <summary>
        /// Работники ППЭ
        /// </summary>
        public IList<PPEWorkerEntity> StationWorkers
        {
            set
            {
                // BeginUpdate and EndUpdate group the rebind, so the grid redraws once.
                gridControlStationWorkers.BeginUpdate();
                gridControlStationWorkers.DataSource = value;
                gridControlStationWorkers.EndUpdate();
            }
        }

        /// <summary>
        /// Запрещает удалять работников со станции
        /// </summary>
        public bool LockDeleteButton
        {
            // This and IsDeleteButtonEnabled write the same button, so whichever is set last wins.
            set { bt_deleteWorker.Enabled = !value; }
        }

        /// <summary>
        /// Выбранные организаторы на ППЭ
        /// </summary>
        public List<PPEWorkerEntity> SelectedStationWorkers
        {
            get 
            {
                // If the data source is not an IList of PPEWorkerEntity, an empty list comes back
                // instead of null. The returned list is new, but it holds the same entity objects
                // that are bound to the grid.
                var workers = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
                return workers != null ? workers.Where(x => x.Choose).ToList() : new List<PPEWorkerEntity>();
            }
        }

        private void bt_SelectAll_Click(object sender, EventArgs e)
        {
            var workers = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
            if (workers != null)
            {
                // Select marks every row, including locked ones.
                workers.ToList().ForEach(x => x.Choose = true);
            }
            // The entities change directly, so the grid is refreshed to show the new check box
            // values.
            gridControlStationWorkers.RefreshDataSource();
        }

        private void bt_UnselectAll_Click(object sender, EventArgs e)
        {
            var workers = gridControlStationWorkers.DataSource as IList<PPEWorkerEntity>;
            if (workers != null)
            {
                foreach (var w in workers)
                {
                    // Locked workers keep their Choose value. For example, with three rows all
                    // chosen and one of them locked, one row is still chosen after this runs.
                    if (!w.IsWorkerLocked)
                        w.Choose = false;
                }
            }
            gridControlStationWorkers.RefreshDataSource();
        }


        private void bt_addWorker_Click(object sender, EventArgs e)
        {
            OnAddClick();
        }

        private void bt_deleteWorker_Click(object sender, EventArgs e)
        {
            OnDeleteClick();
        }

        public void DisableAll(bool disable)
        {
            // The column is found by its field name "Choose". Setting VisibleIndex to 0 first
            // keeps the column in first position when it is shown again.
            gridViewStationWorkers.Columns["Choose"].VisibleIndex = 0;
            gridViewStationWorkers.Columns["Choose"].Visible = !disable;
            pnl_Buttons.Enabled = !disable;
        }

        protected override void Dispose(bool disposing)
        {
            // The container holds designer components, and it is freed only on an explicit
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControlStationWorkers = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FStationWorkerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.waveList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnl_Buttons = new DevExpress.XtraEditors.PanelControl();
            this.bt_deleteWorker = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_addWorker = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons)).BeginInit();
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlStationWorkers
            // 
            this.gridControlStationWorkers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStationWorkers.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlStationWorkers.Location = new System.Drawing.Point(0, 33);
            this.gridControlStationWorkers.MainView = this.gridViewStationWorkers;
            this.gridControlStationWorkers.Name = "gridControlStationWorkers";
            this.gridControlStationWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.waveList});
            this.gridControlStationWorkers.Size = new System.Drawing.Size(802, 331);
            this.gridControlStationWorkers.TabIndex = 5;
            this.gridControlStationWorkers.UseEmbeddedNavigator = true;
            this.gridControlStationWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView7});
            // 
            // gridViewStationWorkers
            // 
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.FixedLine.Options.UseTextOptions = true;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseImage = true;
            this.gridViewStationWorkers.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStationWorkers.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStationWorkers.ColumnPanelRowHeight = 25;
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.choose,
            this.FStationWorkerCode,
            this.FFIO,
            this.FStationAddress,
            this.FPosition,
            this.FPPEPosition});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkers.GridControl = this.gridControlStationWorkers;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStationWorkers.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStationWorkers.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStationWorkers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowDetailButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewStationWorkers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FStationWorkerCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // choose
            // 
            this.choose.AppearanceCell.Options.UseTextOptions = true;
            this.choose.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.choose.AppearanceHeader.Options.UseTextOptions = true;
            this.choose.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.choose.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.choose.Caption = "Выбор";
            this.choose.ColumnEdit = this.cb_choose;
            this.choose.FieldName = "Choose";
            this.choose.MaxWidth = 75;
            this.choose.Name = "choose";
            this.choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.choose.Visible = true;
            this.choose.VisibleIndex = 0;
            this.choose.Width = 74;
            // 
            // cb_choose
            // 
            this.cb_choose.AutoHeight = false;
            this.cb_choose.Name = "cb_choose";
            // 
            // FStationWorkerCode
            // 
            this.FStationWorkerCode.AppearanceCell.Options.UseTextOptions = true;
            this.FStationWorkerCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationWorkerCode.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationWorkerCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationWorkerCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationWorkerCode.Caption = "Код";
            this.FStationWorkerCode.FieldName = "Code";
            this.FStationWorkerCode.MaxWidth = 100;
            this.FStationWorkerCode.Name = "FStationWorkerCode";
            this.FStationWorkerCode.OptionsColumn.AllowEdit = false;
            this.FStationWorkerCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.FStationWorkerCode.Visible = true;
            this.FStationWorkerCode.VisibleIndex = 1;
            this.FStationWorkerCode.Width = 97;
            // 
            // FFIO
            // 
            this.FFIO.AppearanceHeader.Options.UseTextOptions = true;
            this.FFIO.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FFIO.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FFIO.Caption = "ФИО";
            this.FFIO.FieldName = "FIO";
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 2;
            this.FFIO.Width = 175;
            // 
            // FStationAddress
            // 
            this.FStationAddress.AppearanceHeader.Options.UseTextOptions = true;
            this.FStationAddress.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FStationAddress.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FStationAddress.Caption = "Место работы";
            this.FStationAddress.FieldName = "Workplace";
            this.FStationAddress.Name = "FStationAddress";
            this.FStationAddress.OptionsColumn.AllowEdit = false;
            this.FStationAddress.Visible = true;
            this.FStationAddress.VisibleIndex = 3;
            this.FStationAddress.Width = 188;
            // 
            // FPosition
            // 
            this.FPosition.AppearanceCell.Options.UseTextOptions = true;
            this.FPosition.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FPosition.AppearanceHeader.Options.UseTextOptions = true;
            this.FPosition.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FPosition.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FPosition.Caption = "Должность";
            this.FPosition.FieldName = "PositionName";
            this.FPosition.MaxWidth = 110;
            this.FPosition.Name = "FPosition";
            this.FPosition.OptionsColumn.AllowEdit = false;
            this.FPosition.Visible = true;
            this.FPosition.VisibleIndex = 4;
            this.FPosition.Width = 110;
            // 
            // FPPEPosition
            // 
            this.FPPEPosition.Caption = "Должность в ППЭ";
            this.FPPEPosition.FieldName = "PPEPosition";
            this.FPPEPosition.Name = "FPPEPosition";
            this.FPPEPosition.OptionsColumn.AllowEdit = false;
            this.FPPEPosition.Visible = true;
            this.FPPEPosition.VisibleIndex = 5;
            this.FPPEPosition.Width = 136;
            // 
            // waveList
            // 
            this.waveList.AutoHeight = false;
            this.waveList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.waveList.Name = "waveList";
            this.waveList.NullText = "Выберите из списка";
            this.waveList.ShowHeader = false;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlStationWorkers;
            this.gridView7.Name = "gridView7";
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.Controls.Add(this.bt_deleteWorker);
            this.pnl_Buttons.Controls.Add(this.bt_SelectAll);
            this.pnl_Buttons.Controls.Add(this.bt_UnselectAll);
            this.pnl_Buttons.Controls.Add(this.bt_addWorker);
            this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Buttons.Location = new System.Drawing.Point(0, 0);
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new System.Drawing.Size(802, 33);
            this.pnl_Buttons.TabIndex = 6;
            // 
            // bt_deleteWorker
            // 
            this.bt_deleteWorker.Location = new System.Drawing.Point(153, 5);
            this.bt_deleteWorker.Name = "bt_deleteWorker";
            this.bt_deleteWorker.Size = new System.Drawing.Size(98, 23);
            this.bt_deleteWorker.TabIndex = 7;
            this.bt_deleteWorker.Text = "Удалить";
            this.bt_deleteWorker.Click += new System.EventHandler(this.bt_deleteWorker_Click);
            // 
            // bt_SelectAll
            // 
            this.bt_SelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_SelectAll.Location = new System.Drawing.Point(575, 5);
            this.bt_SelectAll.Name = "bt_SelectAll";
            this.bt_SelectAll.Size = new System.Drawing.Size(82, 23);
            this.bt_SelectAll.TabIndex = 0;
            this.bt_SelectAll.Text = "Выбрать все";
            this.bt_SelectAll.Click += new System.EventHandler(this.bt_SelectAll_Click);
            // 
            // bt_UnselectAll
            // 
            this.bt_UnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_UnselectAll.Location = new System.Drawing.Point(663, 5);
            this.bt_UnselectAll.Name = "bt_UnselectAll";
            this.bt_UnselectAll.Size = new System.Drawing.Size(134, 23);
            this.bt_UnselectAll.TabIndex = 5;
            this.bt_UnselectAll.Text = "Отменить выделение";
            this.bt_UnselectAll.Click += new System.EventHandler(this.bt_UnselectAll_Click);
            // 
            // bt_addWorker
            // 
            this.bt_addWorker.Location = new System.Drawing.Point(5, 5);
            this.bt_addWorker.Name = "bt_addWorker";
            this.bt_addWorker.Size = new System.Drawing.Size(142, 23);
            this.bt_addWorker.TabIndex = 4;
            this.bt_addWorker.Text = "Добавить Работников";
            this.bt_addWorker.Click += new System.EventHandler(this.bt_addWorker_Click);
            // 
            // SWOSAppointmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlStationWorkers);
            this.Controls.Add(this.pnl_Buttons);
            this.Name = "SWOSAppointmentControl";
            this.Size = new System.Drawing.Size(802, 364);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waveList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons)).EndInit();
            this.pnl_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
