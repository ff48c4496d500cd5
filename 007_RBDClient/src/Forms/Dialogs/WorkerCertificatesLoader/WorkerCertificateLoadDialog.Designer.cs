namespace RBD.Client.Forms.Dialogs.WorkerCertificatesLoader
{
	partial class WorkerCertificateLoadDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lbl_StepNumber = new System.Windows.Forms.Label();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.progressControl = new DevExpress.XtraEditors.ProgressBarControl();
			this.exportPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.exportToExcelLinkLabel = new System.Windows.Forms.LinkLabel();
			this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.loadSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
			this.gridCertificates = new DevExpress.XtraGrid.GridControl();
			this.viewCertificates = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fileNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.workerFullNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.validityPeriodGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.resultDescriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exportPanelControl)).BeginInit();
			this.exportPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
			this.buttonsPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridCertificates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewCertificates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.lbl_StepNumber);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new System.Windows.Forms.Padding(10);
			this.panelControl1.Size = new System.Drawing.Size(894, 43);
			this.panelControl1.TabIndex = 0;
			// 
			// lbl_StepNumber
			// 
			this.lbl_StepNumber.AutoSize = true;
			this.lbl_StepNumber.Dock = System.Windows.Forms.DockStyle.Left;
			this.lbl_StepNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)), true);
			this.lbl_StepNumber.Location = new System.Drawing.Point(10, 10);
			this.lbl_StepNumber.Margin = new System.Windows.Forms.Padding(0);
			this.lbl_StepNumber.Name = "lbl_StepNumber";
			this.lbl_StepNumber.Size = new System.Drawing.Size(425, 24);
			this.lbl_StepNumber.TabIndex = 1;
			this.lbl_StepNumber.Text = "Массовая загрузка сертификатов членов ГЭК";
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.panel1);
			this.panelControl2.Controls.Add(this.exportPanelControl);
			this.panelControl2.Controls.Add(this.buttonsPanelControl);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl2.Location = new System.Drawing.Point(0, 426);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.panelControl2.Size = new System.Drawing.Size(894, 38);
			this.panelControl2.TabIndex = 6;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.progressControl);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(103, 5);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(10, 3, 5, 3);
			this.panel1.Size = new System.Drawing.Size(476, 28);
			this.panel1.TabIndex = 8;
			// 
			// progressControl
			// 
			this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressControl.EditValue = "0";
			this.progressControl.Location = new System.Drawing.Point(10, 3);
			this.progressControl.Name = "progressControl";
			this.progressControl.Properties.EndColor = System.Drawing.Color.Empty;
			this.progressControl.Properties.ShowTitle = true;
			this.progressControl.Properties.StartColor = System.Drawing.Color.Empty;
			this.progressControl.Size = new System.Drawing.Size(461, 22);
			this.progressControl.TabIndex = 0;
			this.progressControl.Visible = false;
			// 
			// exportPanelControl
			// 
			this.exportPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.exportPanelControl.Controls.Add(this.exportToExcelLinkLabel);
			this.exportPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.exportPanelControl.Location = new System.Drawing.Point(0, 5);
			this.exportPanelControl.Name = "exportPanelControl";
			this.exportPanelControl.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.exportPanelControl.Size = new System.Drawing.Size(103, 28);
			this.exportPanelControl.TabIndex = 7;
			// 
			// exportToExcelLinkLabel
			// 
			this.exportToExcelLinkLabel.AutoSize = true;
			this.exportToExcelLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.exportToExcelLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.exportToExcelLinkLabel.Location = new System.Drawing.Point(10, 5);
			this.exportToExcelLinkLabel.Name = "exportToExcelLinkLabel";
			this.exportToExcelLinkLabel.Size = new System.Drawing.Size(86, 13);
			this.exportToExcelLinkLabel.TabIndex = 0;
			this.exportToExcelLinkLabel.TabStop = true;
			this.exportToExcelLinkLabel.Text = "Экспорт в Excel";
			this.exportToExcelLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.exportToExcelLinkLabel_LinkClicked);
			// 
			// buttonsPanelControl
			// 
			this.buttonsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonsPanelControl.Controls.Add(this.addSimpleButton);
			this.buttonsPanelControl.Controls.Add(this.panelControl3);
			this.buttonsPanelControl.Controls.Add(this.loadSimpleButton);
			this.buttonsPanelControl.Controls.Add(this.panelControl4);
			this.buttonsPanelControl.Controls.Add(this.closeSimpleButton);
			this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonsPanelControl.Location = new System.Drawing.Point(579, 5);
			this.buttonsPanelControl.Name = "buttonsPanelControl";
			this.buttonsPanelControl.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.buttonsPanelControl.Size = new System.Drawing.Size(315, 28);
			this.buttonsPanelControl.TabIndex = 2;
			// 
			// addSimpleButton
			// 
			this.addSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.addSimpleButton.Location = new System.Drawing.Point(12, 0);
			this.addSimpleButton.Name = "addSimpleButton";
			this.addSimpleButton.Size = new System.Drawing.Size(91, 28);
			this.addSimpleButton.TabIndex = 4;
			this.addSimpleButton.Text = "Добавить";
			this.addSimpleButton.Click += new System.EventHandler(this.loadSimpleButton_Click);
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl3.Location = new System.Drawing.Point(103, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(10, 28);
			this.panelControl3.TabIndex = 5;
			// 
			// loadSimpleButton
			// 
			this.loadSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.loadSimpleButton.Location = new System.Drawing.Point(113, 0);
			this.loadSimpleButton.Name = "loadSimpleButton";
			this.loadSimpleButton.Size = new System.Drawing.Size(91, 28);
			this.loadSimpleButton.TabIndex = 6;
			this.loadSimpleButton.Text = "Загрузить";
			this.loadSimpleButton.Click += new System.EventHandler(this.loadSimpleButton_Click_1);
			// 
			// panelControl4
			// 
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelControl4.Location = new System.Drawing.Point(204, 0);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(10, 28);
			this.panelControl4.TabIndex = 3;
			// 
			// closeSimpleButton
			// 
			this.closeSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.closeSimpleButton.Location = new System.Drawing.Point(214, 0);
			this.closeSimpleButton.Name = "closeSimpleButton";
			this.closeSimpleButton.Size = new System.Drawing.Size(91, 28);
			this.closeSimpleButton.TabIndex = 0;
			this.closeSimpleButton.Text = "Закрыть";
			// 
			// gridCertificates
			// 
			this.gridCertificates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridCertificates.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridCertificates.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridCertificates.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridCertificates.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridCertificates.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridCertificates.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridCertificates.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
			this.gridCertificates.Location = new System.Drawing.Point(0, 43);
			this.gridCertificates.MainView = this.viewCertificates;
			this.gridCertificates.Name = "gridCertificates";
			this.gridCertificates.Size = new System.Drawing.Size(894, 383);
			this.gridCertificates.TabIndex = 7;
			this.gridCertificates.UseEmbeddedNavigator = true;
			this.gridCertificates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCertificates,
            this.gridView1});
			// 
			// viewCertificates
			// 
			this.viewCertificates.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
			this.viewCertificates.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
			this.viewCertificates.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.viewCertificates.Appearance.EvenRow.Options.UseBackColor = true;
			this.viewCertificates.Appearance.EvenRow.Options.UseBorderColor = true;
			this.viewCertificates.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.viewCertificates.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.viewCertificates.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.viewCertificates.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.viewCertificates.Appearance.OddRow.Options.UseBackColor = true;
			this.viewCertificates.Appearance.OddRow.Options.UseBorderColor = true;
			this.viewCertificates.Appearance.OddRow.Options.UseImage = true;
			this.viewCertificates.Appearance.Row.Options.UseBackColor = true;
			this.viewCertificates.Appearance.Row.Options.UseBorderColor = true;
			this.viewCertificates.Appearance.Row.Options.UseImage = true;
			this.viewCertificates.Appearance.Row.Options.UseTextOptions = true;
			this.viewCertificates.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
			this.viewCertificates.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
			this.viewCertificates.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
			this.viewCertificates.Appearance.RowSeparator.Options.UseBackColor = true;
			this.viewCertificates.Appearance.RowSeparator.Options.UseBorderColor = true;
			this.viewCertificates.ColumnPanelRowHeight = 33;
			this.viewCertificates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.fileNameGridColumn,
            this.workerFullNameGridColumn,
            this.validityPeriodGridColumn,
            this.resultDescriptionGridColumn});
			this.viewCertificates.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.viewCertificates.DetailHeight = 390;
			this.viewCertificates.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.viewCertificates.GridControl = this.gridCertificates;
			this.viewCertificates.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.viewCertificates.Name = "viewCertificates";
			this.viewCertificates.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.viewCertificates.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.viewCertificates.OptionsBehavior.AutoSelectAllInEditor = false;
			this.viewCertificates.OptionsBehavior.AutoUpdateTotalSummary = false;
			this.viewCertificates.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
			this.viewCertificates.OptionsBehavior.KeepFocusedRowOnUpdate = false;
			this.viewCertificates.OptionsMenu.EnableFooterMenu = false;
			this.viewCertificates.OptionsNavigation.AutoFocusNewRow = true;
			this.viewCertificates.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.viewCertificates.OptionsView.AutoCalcPreviewLineCount = true;
			this.viewCertificates.OptionsView.EnableAppearanceEvenRow = true;
			this.viewCertificates.OptionsView.EnableAppearanceOddRow = true;
			this.viewCertificates.OptionsView.ShowGroupPanel = false;
			this.viewCertificates.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.viewCertificates_CustomDrawCell);
			// 
			// fileNameGridColumn
			// 
			this.fileNameGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.fileNameGridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.fileNameGridColumn.Caption = "Имя файла";
			this.fileNameGridColumn.FieldName = "FileName";
			this.fileNameGridColumn.Name = "fileNameGridColumn";
			this.fileNameGridColumn.OptionsColumn.AllowEdit = false;
			this.fileNameGridColumn.Visible = true;
			this.fileNameGridColumn.VisibleIndex = 0;
			// 
			// workerFullNameGridColumn
			// 
			this.workerFullNameGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.workerFullNameGridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.workerFullNameGridColumn.Caption = "ФИО";
			this.workerFullNameGridColumn.FieldName = "WorkerFullName";
			this.workerFullNameGridColumn.Name = "workerFullNameGridColumn";
			this.workerFullNameGridColumn.OptionsColumn.AllowEdit = false;
			this.workerFullNameGridColumn.Visible = true;
			this.workerFullNameGridColumn.VisibleIndex = 1;
			this.workerFullNameGridColumn.Width = 150;
			// 
			// validityPeriodGridColumn
			// 
			this.validityPeriodGridColumn.Caption = "Действителен";
			this.validityPeriodGridColumn.FieldName = "ValidityPeriod";
			this.validityPeriodGridColumn.Name = "validityPeriodGridColumn";
			this.validityPeriodGridColumn.OptionsColumn.AllowEdit = false;
			this.validityPeriodGridColumn.Visible = true;
			this.validityPeriodGridColumn.VisibleIndex = 2;
			// 
			// resultDescriptionGridColumn
			// 
			this.resultDescriptionGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.resultDescriptionGridColumn.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.resultDescriptionGridColumn.Caption = "Результат";
			this.resultDescriptionGridColumn.FieldName = "ResultDescription";
			this.resultDescriptionGridColumn.Name = "resultDescriptionGridColumn";
			this.resultDescriptionGridColumn.OptionsColumn.AllowEdit = false;
			this.resultDescriptionGridColumn.Visible = true;
			this.resultDescriptionGridColumn.VisibleIndex = 3;
			this.resultDescriptionGridColumn.Width = 300;
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.gridCertificates;
			this.gridView1.Name = "gridView1";
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "Выберите папку с сертификатами";
			this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// WorkerCertificateLoadDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(894, 464);
			this.Controls.Add(this.gridCertificates);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Name = "WorkerCertificateLoadDialog";
			this.Text = "Массовая загрузка сертификатов членов ГЭК";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkerCertificateLoadDialog_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.progressControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exportPanelControl)).EndInit();
			this.exportPanelControl.ResumeLayout(false);
			this.exportPanelControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
			this.buttonsPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridCertificates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewCertificates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Label lbl_StepNumber;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.Panel panel1;
		private DevExpress.XtraEditors.ProgressBarControl progressControl;
		private DevExpress.XtraEditors.PanelControl exportPanelControl;
		private System.Windows.Forms.LinkLabel exportToExcelLinkLabel;
		private DevExpress.XtraEditors.PanelControl buttonsPanelControl;
		private DevExpress.XtraEditors.SimpleButton addSimpleButton;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
		private DevExpress.XtraGrid.GridControl gridCertificates;
		private DevExpress.XtraGrid.Views.Grid.GridView viewCertificates;
		private DevExpress.XtraGrid.Columns.GridColumn fileNameGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn workerFullNameGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn resultDescriptionGridColumn;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private DevExpress.XtraGrid.Columns.GridColumn validityPeriodGridColumn;
		private DevExpress.XtraEditors.SimpleButton loadSimpleButton;
		private DevExpress.XtraEditors.PanelControl panelControl3;
	}
}
