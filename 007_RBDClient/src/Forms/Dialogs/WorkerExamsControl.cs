/*
 * Displays a list of WorkerOnDateEntity rows in a DevExpress grid and lets the user withdraw the
 * rows marked as chosen. Assigning WorkerExams binds the list as the grid's data source and starts
 * a fresh DeletedWorkerExams list. The cancel button moves every chosen, unlocked row from the
 * bound list into that deleted list and refreshes the grid. SwitchToMode hides the choose column
 * and the button panel in View mode and shows them in any other mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using RBD.Common.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Dialogs.MVP;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Extensions;
using RBD.Common.EventArgs;
using System.Linq;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs
{
    public class WorkerExamsControl : XtraUserControl, IWorkerExams, IControlMode
    { 
        private DevExpress.XtraGrid.GridControl gridControlStationWorker;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorker;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.Columns.GridColumn FPPEPosition;
        private DevExpress.XtraGrid.Columns.GridColumn ExamName;
        private DevExpress.XtraGrid.Columns.GridColumn ExamDate;
        private DevExpress.XtraGrid.Columns.GridColumn PPE;
        private DevExpress.XtraGrid.Columns.GridColumn ppeWorker;
        private DevExpress.XtraGrid.Columns.GridColumn StationCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn PositionName;
        private DevExpress.XtraEditors.PanelControl pn_Pass;
        private DevExpress.XtraEditors.SimpleButton cancelAppointment;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn chooseColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the rows withdrawn since WorkerExams was last assigned; it is null until that
        /// first assignment.
        /// </summary>
        private List<WorkerOnDateEntity> deletedWorkerExams;
        public List<WorkerOnDateEntity> DeletedWorkerExams
        {
            get { return this.deletedWorkerExams; }
            set { this.deletedWorkerExams = value; }
        }

        /// <summary>
        /// AddRange must run before RemoveAll because ChoosedWorkerExams is a lazy query over the
        /// same list, so removing first would leave nothing to copy. Rows with ChooseLocked set
        /// stay in the grid and are never recorded. This needs WorkerExams to have been assigned,
        /// since DeletedWorkerExams is null before that.
        /// </summary>
        private void CancelAppointment()
        {
            DeletedWorkerExams.AddRange(ChoosedWorkerExams);
            WorkerExams.RemoveAll(x => (x.Choose) && !x.ChooseLocked);
            gridViewStationWorker.RefreshData();
        }

        public WorkerExamsControl()
        {
            InitializeComponent();
            cancelAppointment.Click += (s, e) => CancelAppointment();
            bt_SelectAll.Click += (s, e) => gridControlStationWorker.SelectAllItems();
            bt_UnselectAll.Click += (s, e) => gridControlStationWorker.UnselectAllItems();
            ChooseGridController ctrlExaminerQuestion = new ChooseGridController(this.gridViewStationWorker);
            ctrlExaminerQuestion.ChooseChanged += new EventHandler<CustomEventArgs<IChooseExtension>>(chooseGridController_ChooseChanged);
        }

        private void chooseGridController_ChooseChanged(object sender, CustomEventArgs<IChooseExtension> e)
        {
            if (e.Argument.Choose)
            {
                var ppe = e.Argument as PpeWorkerExamBaseEntity;
                if (ppe == null)
                    return;
            }
        }

        /// <summary>
        /// The getter returns null when the grid's data source is not a
        /// List&lt;WorkerOnDateEntity&gt;. The setter replaces the deleted list, so rows withdrawn
        /// from a previously bound list are dropped.
        /// </summary>
        public List<WorkerOnDateEntity> WorkerExams
        {                       
            private get
            {
                return gridControlStationWorker.DataSource as List<WorkerOnDateEntity>;
            }
            set
            {
                gridControlStationWorker.DataSource = value;
                DeletedWorkerExams = new List<WorkerOnDateEntity>();
            }
        }
        
        /// <summary>
        /// Re-evaluated on every enumeration against the current bound list, keeping rows that are
        /// chosen and not locked. For example, rows (chosen, unlocked), (chosen, locked) and
        /// (unchosen) yield only the first.
        /// </summary>
        public IEnumerable<WorkerOnDateEntity> ChoosedWorkerExams
        {
            get{return WorkerExams.Where(x=>!x.ChooseLocked).Where(x => x.Choose);
            }
        }

        public void SwitchToMode(ControlMode mode)
        {
            // Both controls take the same value, which is false only for View.
            chooseColumn.Visible = pn_Pass.Visible = (mode != ControlMode.View);
        }

         /// <summary>
         /// Only stores what callers assign; SwitchToMode does not change it.
         /// </summary>
         ControlMode curentMode;
       
       [Browsable(false)]
       public ControlMode CurrentMode
        {
            get { return curentMode; }
            set { curentMode = value; }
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
        /// Lays out the grid to fill the control above a bottom panel holding the three buttons.
        /// Each grid column binds by FieldName to a property of the row entities.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridControlStationWorker = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorker = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chooseColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ExamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PositionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ppeWorker = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FPPEPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pn_Pass = new DevExpress.XtraEditors.PanelControl();
            this.cancelAppointment = new DevExpress.XtraEditors.SimpleButton();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).BeginInit();
            this.pn_Pass.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControlStationWorker
            // 
            this.gridControlStationWorker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStationWorker.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            gridLevelNode1.RelationName = "Level1";
            this.gridControlStationWorker.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlStationWorker.Location = new System.Drawing.Point(0, 0);
            this.gridControlStationWorker.MainView = this.gridViewStationWorker;
            this.gridControlStationWorker.Name = "gridControlStationWorker";
            this.gridControlStationWorker.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.gridControlStationWorker.Size = new System.Drawing.Size(655, 323);
            this.gridControlStationWorker.TabIndex = 5;
            this.gridControlStationWorker.UseEmbeddedNavigator = true;
            this.gridControlStationWorker.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorker,
            this.gridView7});
            // 
            // gridViewStationWorker
            // 
            this.gridViewStationWorker.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorker.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorker.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorker.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorker.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorker.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorker.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorker.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStationWorker.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStationWorker.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStationWorker.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStationWorker.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStationWorker.Appearance.Row.Options.UseImage = true;
            this.gridViewStationWorker.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStationWorker.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStationWorker.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStationWorker.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStationWorker.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStationWorker.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStationWorker.ColumnPanelRowHeight = 25;
            this.gridViewStationWorker.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.chooseColumn,
            this.ExamName,
            this.ExamDate,
            this.StationCode,
            this.PPE,
            this.PositionName,
            this.ppeWorker});
            this.gridViewStationWorker.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorker.DetailHeight = 390;
            this.gridViewStationWorker.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorker.GridControl = this.gridControlStationWorker;
            this.gridViewStationWorker.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorker.Name = "gridViewStationWorker";
            this.gridViewStationWorker.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewStationWorker.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewStationWorker.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStationWorker.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStationWorker.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorker.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorker.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorker.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStationWorker.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorker.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewStationWorker.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorker.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorker.OptionsView.ShowDetailButtons = false;
            this.gridViewStationWorker.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStationWorker.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorker.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // chooseColumn
            // 
            this.chooseColumn.Caption = "Выбор";
            this.chooseColumn.ColumnEdit = this.repositoryItemCheckEdit2;
            this.chooseColumn.FieldName = "Choose";
            this.chooseColumn.Name = "chooseColumn";
            this.chooseColumn.OptionsColumn.AllowEdit = false;
            this.chooseColumn.OptionsColumn.AllowFocus = false;
            this.chooseColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.chooseColumn.OptionsColumn.ReadOnly = true;
            this.chooseColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.chooseColumn.Visible = true;
            this.chooseColumn.VisibleIndex = 0;
            this.chooseColumn.Width = 58;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // ExamName
            // 
            this.ExamName.Caption = "Предмет";
            this.ExamName.FieldName = "SubjectNames";
            this.ExamName.Name = "ExamName";
            this.ExamName.OptionsColumn.AllowEdit = false;
            this.ExamName.OptionsColumn.AllowFocus = false;
            this.ExamName.OptionsColumn.ReadOnly = true;
            this.ExamName.Visible = true;
            this.ExamName.VisibleIndex = 1;
            this.ExamName.Width = 141;
            // 
            // ExamDate
            // 
            this.ExamDate.Caption = "Дата";
            this.ExamDate.FieldName = "ExamDateDisplay";
            this.ExamDate.Name = "ExamDate";
            this.ExamDate.OptionsColumn.AllowEdit = false;
            this.ExamDate.OptionsColumn.AllowFocus = false;
            this.ExamDate.OptionsColumn.ReadOnly = true;
            this.ExamDate.Visible = true;
            this.ExamDate.VisibleIndex = 2;
            this.ExamDate.Width = 77;
            // 
            // StationCode
            // 
            this.StationCode.Caption = "Код ППЭ";
            this.StationCode.FieldName = "StationCode";
            this.StationCode.Name = "StationCode";
            this.StationCode.OptionsColumn.AllowEdit = false;
            this.StationCode.OptionsColumn.AllowFocus = false;
            this.StationCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.StationCode.OptionsColumn.ReadOnly = true;
            this.StationCode.Visible = true;
            this.StationCode.VisibleIndex = 3;
            this.StationCode.Width = 55;
            // 
            // PPE
            // 
            this.PPE.Caption = "ППЭ";
            this.PPE.FieldName = "StationName";
            this.PPE.Name = "PPE";
            this.PPE.OptionsColumn.AllowEdit = false;
            this.PPE.OptionsColumn.AllowFocus = false;
            this.PPE.OptionsColumn.ReadOnly = true;
            this.PPE.Visible = true;
            this.PPE.VisibleIndex = 5;
            this.PPE.Width = 141;
            // 
            // PositionName
            // 
            this.PositionName.Caption = "Должность";
            this.PositionName.FieldName = "WorkerPositionName";
            this.PositionName.Name = "PositionName";
            this.PositionName.OptionsColumn.AllowEdit = false;
            this.PositionName.OptionsColumn.AllowFocus = false;
            this.PositionName.OptionsColumn.ReadOnly = true;
            this.PositionName.Visible = true;
            this.PositionName.VisibleIndex = 4;
            this.PositionName.Width = 96;
            // 
            // ppeWorker
            // 
            this.ppeWorker.Caption = "Прикреплен к ППЭ";
            this.ppeWorker.FieldName = "WorkerOnStation";
            this.ppeWorker.Name = "ppeWorker";
            this.ppeWorker.OptionsColumn.AllowEdit = false;
            this.ppeWorker.OptionsColumn.AllowFocus = false;
            this.ppeWorker.OptionsColumn.ReadOnly = true;
            this.ppeWorker.Visible = true;
            this.ppeWorker.VisibleIndex = 6;
            this.ppeWorker.Width = 124;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = 1;
            this.repositoryItemCheckEdit1.ValueGrayed = 0;
            this.repositoryItemCheckEdit1.ValueUnchecked = 0;
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gridControlStationWorker;
            this.gridView7.Name = "gridView7";
            // 
            // FPPEPosition
            // 
            this.FPPEPosition.Caption = "Должность в ППЭ";
            this.FPPEPosition.FieldName = "PPEPosition";
            this.FPPEPosition.Name = "FPPEPosition";
            this.FPPEPosition.OptionsColumn.AllowEdit = false;
            this.FPPEPosition.Visible = true;
            this.FPPEPosition.VisibleIndex = 0;
            this.FPPEPosition.Width = 136;
            // 
            // pn_Pass
            // 
            this.pn_Pass.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_Pass.Controls.Add(this.cancelAppointment);
            this.pn_Pass.Controls.Add(this.bt_UnselectAll);
            this.pn_Pass.Controls.Add(this.bt_SelectAll);
            this.pn_Pass.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_Pass.Location = new System.Drawing.Point(0, 323);
            this.pn_Pass.Name = "pn_Pass";
            this.pn_Pass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pn_Pass.Size = new System.Drawing.Size(655, 24);
            this.pn_Pass.TabIndex = 6;
            // 
            // cancelAppointment
            // 
            this.cancelAppointment.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelAppointment.Location = new System.Drawing.Point(538, 0);
            this.cancelAppointment.Name = "cancelAppointment";
            this.cancelAppointment.Size = new System.Drawing.Size(115, 24);
            this.cancelAppointment.TabIndex = 10;
            this.cancelAppointment.Text = "Снять назначение";
            // 
            // bt_UnselectAll
            // 
            this.bt_UnselectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_UnselectAll.Location = new System.Drawing.Point(84, 0);
            this.bt_UnselectAll.Name = "bt_UnselectAll";
            this.bt_UnselectAll.Size = new System.Drawing.Size(113, 24);
            this.bt_UnselectAll.TabIndex = 8;
            this.bt_UnselectAll.Text = "Снять выделение";
            // 
            // bt_SelectAll
            // 
            this.bt_SelectAll.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_SelectAll.Location = new System.Drawing.Point(2, 0);
            this.bt_SelectAll.Name = "bt_SelectAll";
            this.bt_SelectAll.Size = new System.Drawing.Size(82, 24);
            this.bt_SelectAll.TabIndex = 7;
            this.bt_SelectAll.Text = "Выбрать все";
            // 
            // WorkerExamsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlStationWorker);
            this.Controls.Add(this.pn_Pass);
            this.Name = "WorkerExamsControl";
            this.Size = new System.Drawing.Size(655, 347);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).EndInit();
            this.pn_Pass.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
