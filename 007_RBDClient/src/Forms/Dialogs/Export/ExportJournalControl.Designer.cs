using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Export
{
	partial class ExportJournalControl
	{
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			this.panel3 = new System.Windows.Forms.Panel();
			this.button1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnReport = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.gridExportJournal = new DevExpress.XtraGrid.GridControl();
			this.gridViewJournal = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.FExportDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FExportFileName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FReceiverTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FReceiverCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FReceiverName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FExportResultName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FMOYOCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FYOCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FParticipantsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FStationsCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.FStationWorkersCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.cb_choose = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.waveList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.ExportState = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkUnSelect = new DevExpress.XtraEditors.CheckEdit();
			this.checkSelectAll = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridExportJournal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJournal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.waveList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExportState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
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
			this.groupControl1.Size = new System.Drawing.Size(1201, 459);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Журнал экспорта";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.gridExportJournal);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(2, 20);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(1197, 437);
			this.panel2.TabIndex = 4;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.button1);
			this.panel3.Controls.Add(this.btnReport);
			this.panel3.Controls.Add(this.btnDelete);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 408);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1197, 29);
			this.panel3.TabIndex = 4;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(89, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Закрыть";
			// 
			// btnReport
			// 
			this.btnReport.Location = new System.Drawing.Point(8, 3);
			this.btnReport.Name = "btnReport";
			this.btnReport.Size = new System.Drawing.Size(75, 23);
			this.btnReport.TabIndex = 1;
			this.btnReport.Text = "Отчет";
			this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(170, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(113, 23);
			this.btnDelete.TabIndex = 0;
			this.btnDelete.Text = "Удалить файлы";
			this.btnDelete.Visible = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// gridExportJournal
			// 
			this.gridExportJournal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridExportJournal.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridExportJournal.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridExportJournal.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridExportJournal.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridExportJournal.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridExportJournal.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
			this.gridExportJournal.Location = new System.Drawing.Point(0, 49);
			this.gridExportJournal.MainView = this.gridViewJournal;
			this.gridExportJournal.Name = "gridExportJournal";
			this.gridExportJournal.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cb_choose,
            this.waveList,
            this.repositoryItemCheckEdit1,
            this.ExportState,
            this.repositoryItemHyperLinkEdit1});
			this.gridExportJournal.Size = new System.Drawing.Size(1197, 388);
			this.gridExportJournal.TabIndex = 3;
			this.gridExportJournal.UseEmbeddedNavigator = true;
			this.gridExportJournal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewJournal,
            this.gridView4});
			// 
			// gridViewJournal
			// 
			this.gridViewJournal.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
			this.gridViewJournal.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
			this.gridViewJournal.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewJournal.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewJournal.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewJournal.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridViewJournal.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewJournal.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewJournal.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewJournal.Appearance.OddRow.Options.UseImage = true;
			this.gridViewJournal.Appearance.Row.Options.UseBackColor = true;
			this.gridViewJournal.Appearance.Row.Options.UseBorderColor = true;
			this.gridViewJournal.Appearance.Row.Options.UseImage = true;
			this.gridViewJournal.Appearance.Row.Options.UseTextOptions = true;
			this.gridViewJournal.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
			this.gridViewJournal.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
			this.gridViewJournal.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
			this.gridViewJournal.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewJournal.Appearance.RowSeparator.Options.UseBorderColor = true;
			this.gridViewJournal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.choose,
            this.gridColumn1,
            this.FExportDate,
            this.FExportFileName,
            this.FReceiverTypeName,
            this.FReceiverCode,
            this.FReceiverName,
            this.FExportResultName,
            this.FMOYOCount,
            this.FYOCount,
            this.FParticipantsCount,
            this.FStationsCount,
            this.FStationWorkersCount});
			this.gridViewJournal.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.gridViewJournal.DetailHeight = 390;
			this.gridViewJournal.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridViewJournal.GridControl = this.gridExportJournal;
			this.gridViewJournal.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridViewJournal.Name = "gridViewJournal";
			this.gridViewJournal.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewJournal.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewJournal.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridViewJournal.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewJournal.OptionsFilter.AllowFilterEditor = false;
			this.gridViewJournal.OptionsMenu.EnableColumnMenu = false;
			this.gridViewJournal.OptionsMenu.EnableFooterMenu = false;
			this.gridViewJournal.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewJournal.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridViewJournal.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewJournal.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridViewJournal.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridViewJournal.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
			this.gridViewJournal.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewJournal.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewJournal.OptionsView.ShowDetailButtons = false;
			this.gridViewJournal.OptionsView.ShowGroupExpandCollapseButtons = false;
			this.gridViewJournal.OptionsView.ShowGroupPanel = false;
			this.gridViewJournal.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridViewJournal.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FExportDate, DevExpress.Data.ColumnSortOrder.Descending)});
			// 
			// choose
			// 
			this.choose.Caption = "#";
			this.choose.ColumnEdit = this.repositoryItemCheckEdit1;
			this.choose.FieldName = "Choose";
			this.choose.MinWidth = 25;
			this.choose.Name = "choose";
			this.choose.Width = 25;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// gridColumn1
			// 
			this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn1.Caption = "Лог";
			this.gridColumn1.ColumnEdit = this.repositoryItemHyperLinkEdit1;
			this.gridColumn1.FieldName = "ImportFile";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Width = 70;
			// 
			// repositoryItemHyperLinkEdit1
			// 
			this.repositoryItemHyperLinkEdit1.AutoHeight = false;
			this.repositoryItemHyperLinkEdit1.Caption = "Открыть";
			this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
			// 
			// FExportDate
			// 
			this.FExportDate.Caption = "Дата, время экспорта";
			this.FExportDate.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
			this.FExportDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.FExportDate.FieldName = "ExportDate";
			this.FExportDate.Name = "FExportDate";
			this.FExportDate.OptionsColumn.AllowEdit = false;
			this.FExportDate.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
			this.FExportDate.Visible = true;
			this.FExportDate.VisibleIndex = 0;
			this.FExportDate.Width = 127;
			// 
			// FExportFileName
			// 
			this.FExportFileName.Caption = "Наименование файла";
			this.FExportFileName.FieldName = "ExportFileName";
			this.FExportFileName.Name = "FExportFileName";
			this.FExportFileName.OptionsColumn.AllowEdit = false;
			this.FExportFileName.Visible = true;
			this.FExportFileName.VisibleIndex = 1;
			this.FExportFileName.Width = 123;
			// 
			// FReceiverTypeName
			// 
			this.FReceiverTypeName.Caption = "Тип получателя";
			this.FReceiverTypeName.FieldName = "ReceiverTypeName";
			this.FReceiverTypeName.Name = "FReceiverTypeName";
			this.FReceiverTypeName.OptionsColumn.AllowEdit = false;
			this.FReceiverTypeName.Visible = true;
			this.FReceiverTypeName.VisibleIndex = 2;
			this.FReceiverTypeName.Width = 95;
			// 
			// FReceiverCode
			// 
			this.FReceiverCode.Caption = "Код получателя";
			this.FReceiverCode.FieldName = "ReceiverCode";
			this.FReceiverCode.Name = "FReceiverCode";
			this.FReceiverCode.OptionsColumn.AllowEdit = false;
			this.FReceiverCode.Visible = true;
			this.FReceiverCode.VisibleIndex = 3;
			this.FReceiverCode.Width = 97;
			// 
			// FReceiverName
			// 
			this.FReceiverName.Caption = "Наименование";
			this.FReceiverName.FieldName = "ReceiverName";
			this.FReceiverName.Name = "FReceiverName";
			this.FReceiverName.OptionsColumn.AllowEdit = false;
			this.FReceiverName.Visible = true;
			this.FReceiverName.VisibleIndex = 4;
			this.FReceiverName.Width = 86;
			// 
			// FExportResultName
			// 
			this.FExportResultName.Caption = "Результат экспорта";
			this.FExportResultName.FieldName = "ExportResultName";
			this.FExportResultName.Name = "FExportResultName";
			this.FExportResultName.OptionsColumn.AllowEdit = false;
			this.FExportResultName.Visible = true;
			this.FExportResultName.VisibleIndex = 5;
			this.FExportResultName.Width = 116;
			// 
			// FMOYOCount
			// 
			this.FMOYOCount.Caption = "Кол-во МСУ";
			this.FMOYOCount.FieldName = "MOYOCount";
			this.FMOYOCount.Name = "FMOYOCount";
			this.FMOYOCount.OptionsColumn.AllowEdit = false;
			this.FMOYOCount.Visible = true;
			this.FMOYOCount.VisibleIndex = 6;
			this.FMOYOCount.Width = 82;
			// 
			// FYOCount
			// 
			this.FYOCount.Caption = "Кол-во ОО";
			this.FYOCount.FieldName = "YOCount";
			this.FYOCount.Name = "FYOCount";
			this.FYOCount.OptionsColumn.AllowEdit = false;
			this.FYOCount.Visible = true;
			this.FYOCount.VisibleIndex = 7;
			this.FYOCount.Width = 66;
			// 
			// FParticipantsCount
			// 
			this.FParticipantsCount.Caption = "Участников";
			this.FParticipantsCount.FieldName = "ParticipantsCount";
			this.FParticipantsCount.Name = "FParticipantsCount";
			this.FParticipantsCount.OptionsColumn.AllowEdit = false;
			this.FParticipantsCount.Visible = true;
			this.FParticipantsCount.VisibleIndex = 8;
			this.FParticipantsCount.Width = 73;
			// 
			// FStationsCount
			// 
			this.FStationsCount.Caption = "Кол-во ППЭ";
			this.FStationsCount.FieldName = "StationsCount";
			this.FStationsCount.Name = "FStationsCount";
			this.FStationsCount.OptionsColumn.AllowEdit = false;
			this.FStationsCount.Visible = true;
			this.FStationsCount.VisibleIndex = 9;
			this.FStationsCount.Width = 72;
			// 
			// FStationWorkersCount
			// 
			this.FStationWorkersCount.Caption = "Работников ППЭ";
			this.FStationWorkersCount.FieldName = "StationWorkersCount";
			this.FStationWorkersCount.Name = "FStationWorkersCount";
			this.FStationWorkersCount.OptionsColumn.AllowEdit = false;
			this.FStationWorkersCount.Visible = true;
			this.FStationWorkersCount.VisibleIndex = 10;
			this.FStationWorkersCount.Width = 96;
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
			this.gridView4.GridControl = this.gridExportJournal;
			this.gridView4.Name = "gridView4";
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
			this.groupBox3.Size = new System.Drawing.Size(1197, 49);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Visible = false;
			// 
			// checkUnSelect
			// 
			this.checkUnSelect.Location = new System.Drawing.Point(106, 19);
			this.checkUnSelect.Name = "checkUnSelect";
			this.checkUnSelect.Properties.Caption = "Снять выделение";
			this.checkUnSelect.Properties.RadioGroupIndex = 2;
			this.checkUnSelect.Size = new System.Drawing.Size(115, 19);
			this.checkUnSelect.TabIndex = 1;
			this.checkUnSelect.TabStop = false;
			this.checkUnSelect.Visible = false;
			this.checkUnSelect.CheckedChanged += new System.EventHandler(this.checkUnSelect_CheckedChanged);
			// 
			// checkSelectAll
			// 
			this.checkSelectAll.Location = new System.Drawing.Point(6, 19);
			this.checkSelectAll.Name = "checkSelectAll";
			this.checkSelectAll.Properties.Caption = "Выбрать все";
			this.checkSelectAll.Properties.RadioGroupIndex = 2;
			this.checkSelectAll.Size = new System.Drawing.Size(94, 19);
			this.checkSelectAll.TabIndex = 1;
			this.checkSelectAll.TabStop = false;
			this.checkSelectAll.Visible = false;
			this.checkSelectAll.CheckedChanged += new System.EventHandler(this.checkSelectAll_CheckedChanged);
			// 
			// ExportJournalControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl1);
			this.Name = "ExportJournalControl";
			this.Size = new System.Drawing.Size(1201, 459);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridExportJournal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewJournal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cb_choose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.waveList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExportState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkUnSelect.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkSelectAll.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraEditors.CheckEdit checkUnSelect;
		private DevExpress.XtraEditors.CheckEdit checkSelectAll;
		private DevExpress.XtraGrid.GridControl gridExportJournal;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewJournal;
		private DevExpress.XtraGrid.Columns.GridColumn choose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cb_choose;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit waveList;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
		private System.Windows.Forms.Panel panel3;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ExportState;
		private DevExpress.XtraEditors.SimpleButton btnReport;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraGrid.Columns.GridColumn FExportDate;
		private DevExpress.XtraGrid.Columns.GridColumn FExportFileName;
		private DevExpress.XtraGrid.Columns.GridColumn FReceiverTypeName;
		private DevExpress.XtraGrid.Columns.GridColumn FReceiverCode;
		private DevExpress.XtraGrid.Columns.GridColumn FReceiverName;
		private DevExpress.XtraGrid.Columns.GridColumn FExportResultName;
		private DevExpress.XtraGrid.Columns.GridColumn FMOYOCount;
		private DevExpress.XtraGrid.Columns.GridColumn FYOCount;
		private DevExpress.XtraGrid.Columns.GridColumn FParticipantsCount;
		private DevExpress.XtraGrid.Columns.GridColumn FStationsCount;
		private DevExpress.XtraGrid.Columns.GridColumn FStationWorkersCount;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
		private DevExpress.XtraEditors.SimpleButton button1;

		#region MVP

		bool IView.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		event EventHandler IView.Load
		{
			add { Load += value; }
			remove { Load -= value; }
		}

		#endregion
	}
}
