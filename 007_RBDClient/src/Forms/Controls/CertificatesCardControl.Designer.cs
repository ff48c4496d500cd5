namespace RBD.Client.Forms.Controls
{
	partial class CertificatesCardControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gridCertificates = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridViewCertificates = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FStationWorkerCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valnorenWorkerFioGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tokenNumberGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.extraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.page_main = new DevExpress.XtraTab.XtraTabPage();
            this.pnl_main = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.downloadLinkLabel = new System.Windows.Forms.LinkLabel();
            this.workerButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.subjectLabel = new DevExpress.XtraEditors.LabelControl();
            this.subjectTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.statusesLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.valnorenWorkerFIOTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tokenTextEdit = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.descriptionMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            this.btPrintPass = new DevExpress.XtraEditors.SimpleButton();
            this.cancelAppointment = new DevExpress.XtraEditors.SimpleButton();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gridCertificates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCertificates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extraTabControl)).BeginInit();
            this.extraTabControl.SuspendLayout();
            this.page_main.SuspendLayout();
            this.pnl_main.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workerButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusesLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valnorenWorkerFIOTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCertificates
            // 
            this.gridCertificates.ContextMenuStrip = this.contextMenuStrip1;
            this.gridCertificates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCertificates.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridCertificates.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridCertificates.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridCertificates.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridCertificates.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridCertificates.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridCertificates.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridCertificates.Location = new System.Drawing.Point(0, 0);
            this.gridCertificates.MainView = this.gridViewCertificates;
            this.gridCertificates.Name = "gridCertificates";
            this.gridCertificates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridCertificates.Size = new System.Drawing.Size(1847, 233);
            this.gridCertificates.TabIndex = 0;
            this.gridCertificates.UseEmbeddedNavigator = true;
            this.gridCertificates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCertificates,
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // gridViewCertificates
            // 
            this.gridViewCertificates.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewCertificates.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewCertificates.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewCertificates.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewCertificates.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewCertificates.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewCertificates.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewCertificates.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewCertificates.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewCertificates.Appearance.OddRow.Options.UseImage = true;
            this.gridViewCertificates.Appearance.Row.Options.UseBackColor = true;
            this.gridViewCertificates.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewCertificates.Appearance.Row.Options.UseImage = true;
            this.gridViewCertificates.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewCertificates.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewCertificates.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewCertificates.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewCertificates.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewCertificates.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewCertificates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Choose,
            this.FFIO,
            this.FStationWorkerCode,
            this.valnorenWorkerFioGridColumn,
            this.statusGridColumn,
            this.tokenNumberGridColumn});
            this.gridViewCertificates.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewCertificates.DetailHeight = 390;
            this.gridViewCertificates.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewCertificates.GridControl = this.gridCertificates;
            this.gridViewCertificates.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gridViewCertificates.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewCertificates.Name = "gridViewCertificates";
            this.gridViewCertificates.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCertificates.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewCertificates.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewCertificates.OptionsBehavior.Editable = false;
            this.gridViewCertificates.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewCertificates.OptionsCustomization.AllowFilter = false;
            this.gridViewCertificates.OptionsMenu.EnableFooterMenu = false;
            this.gridViewCertificates.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewCertificates.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewCertificates.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewCertificates.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewCertificates.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewCertificates.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewCertificates.OptionsView.ShowAutoFilterRow = true;
            this.gridViewCertificates.OptionsView.ShowFooter = true;
            this.gridViewCertificates.OptionsView.ShowGroupPanel = false;
            // 
            // Choose
            // 
            this.Choose.Caption = "#";
            this.Choose.ColumnEdit = this.repositoryItemCheckEdit1;
            this.Choose.FieldName = "Choose";
            this.Choose.Name = "Choose";
            this.Choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.Choose.SummaryItem.DisplayFormat = "{0}";
            this.Choose.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.Choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.Choose.Visible = true;
            this.Choose.VisibleIndex = 0;
            this.Choose.Width = 116;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // FFIO
            // 
            this.FFIO.Caption = "Сертификат";
            this.FFIO.FieldName = "SubjectName";
            this.FFIO.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.OptionsColumn.ReadOnly = true;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 1;
            this.FFIO.Width = 159;
            // 
            // FStationWorkerCode
            // 
            this.FStationWorkerCode.Caption = "Работник ППЭ";
            this.FStationWorkerCode.FieldName = "WorkerFio";
            this.FStationWorkerCode.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FStationWorkerCode.Name = "FStationWorkerCode";
            this.FStationWorkerCode.OptionsColumn.AllowEdit = false;
            this.FStationWorkerCode.OptionsColumn.ReadOnly = true;
            this.FStationWorkerCode.Visible = true;
            this.FStationWorkerCode.VisibleIndex = 3;
            this.FStationWorkerCode.Width = 100;
            // 
            // valnorenWorkerFioGridColumn
            // 
            this.valnorenWorkerFioGridColumn.Caption = "Сотрудник РЦОИ";
            this.valnorenWorkerFioGridColumn.FieldName = "ValnorenWorkerFio";
            this.valnorenWorkerFioGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.valnorenWorkerFioGridColumn.Name = "valnorenWorkerFioGridColumn";
            this.valnorenWorkerFioGridColumn.OptionsColumn.AllowEdit = false;
            this.valnorenWorkerFioGridColumn.OptionsColumn.ReadOnly = true;
            this.valnorenWorkerFioGridColumn.Visible = true;
            this.valnorenWorkerFioGridColumn.VisibleIndex = 2;
            this.valnorenWorkerFioGridColumn.Width = 74;
            // 
            // statusGridColumn
            // 
            this.statusGridColumn.Caption = "Статус";
            this.statusGridColumn.FieldName = "CertificateStatusName";
            this.statusGridColumn.Name = "statusGridColumn";
            this.statusGridColumn.OptionsColumn.AllowEdit = false;
            this.statusGridColumn.OptionsColumn.ReadOnly = true;
            this.statusGridColumn.Visible = true;
            this.statusGridColumn.VisibleIndex = 4;
            this.statusGridColumn.Width = 218;
            // 
            // tokenNumberGridColumn
            // 
            this.tokenNumberGridColumn.Caption = "Токен";
            this.tokenNumberGridColumn.FieldName = "TokenSerial";
            this.tokenNumberGridColumn.Name = "tokenNumberGridColumn";
            this.tokenNumberGridColumn.OptionsColumn.AllowEdit = false;
            this.tokenNumberGridColumn.OptionsColumn.ReadOnly = true;
            this.tokenNumberGridColumn.Visible = true;
            this.tokenNumberGridColumn.VisibleIndex = 5;
            this.tokenNumberGridColumn.Width = 229;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridCertificates;
            this.gridView1.Name = "gridView1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridCertificates);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.extraTabControl);
            this.splitContainer1.Panel2.Controls.Add(this.cardButtonsControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1847, 563);
            this.splitContainer1.SplitterDistance = 233;
            this.splitContainer1.TabIndex = 2;
            // 
            // extraTabControl
            // 
            this.extraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extraTabControl.Location = new System.Drawing.Point(0, 29);
            this.extraTabControl.Name = "extraTabControl";
            this.extraTabControl.SelectedTabPage = this.page_main;
            this.extraTabControl.Size = new System.Drawing.Size(1847, 297);
            this.extraTabControl.TabIndex = 7;
            this.extraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.page_main});
            // 
            // page_main
            // 
            this.page_main.Controls.Add(this.pnl_main);
            this.page_main.Name = "page_main";
            this.page_main.Size = new System.Drawing.Size(1838, 266);
            this.page_main.Tag = RBD.Client.Forms.Controls.MVP.PpeWorkerPages.Main;
            this.page_main.Text = "Основные";
            // 
            // pnl_main
            // 
            this.pnl_main.Controls.Add(this.tableLayoutPanel1);
            this.pnl_main.Location = new System.Drawing.Point(0, 0);
            this.pnl_main.Name = "pnl_main";
            this.pnl_main.Size = new System.Drawing.Size(908, 266);
            this.pnl_main.TabIndex = 80;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.05769F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.94231F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.Controls.Add(this.downloadLinkLabel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.workerButtonEdit, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.subjectLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.subjectTextEdit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.statusesLookUpEdit, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.valnorenWorkerFIOTextEdit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tokenTextEdit, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.descriptionMemoEdit, 1, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(23, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(506, 194);
            this.tableLayoutPanel1.TabIndex = 107;
            // 
            // downloadLinkLabel
            // 
            this.downloadLinkLabel.AutoSize = true;
            this.downloadLinkLabel.Location = new System.Drawing.Point(418, 78);
            this.downloadLinkLabel.Name = "downloadLinkLabel";
            this.downloadLinkLabel.Size = new System.Drawing.Size(61, 13);
            this.downloadLinkLabel.TabIndex = 108;
            this.downloadLinkLabel.TabStop = true;
            this.downloadLinkLabel.Text = "ведомость";
            this.downloadLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.downloadLinkLabel_LinkClicked);
            // 
            // workerButtonEdit
            // 
            this.workerButtonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workerButtonEdit.Location = new System.Drawing.Point(152, 55);
            this.workerButtonEdit.Name = "workerButtonEdit";
            this.workerButtonEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(231)))), ((int)(((byte)(220)))));
            this.workerButtonEdit.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(231)))), ((int)(((byte)(220)))));
            this.workerButtonEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.workerButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, false, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null)});
            this.workerButtonEdit.Properties.ReadOnly = true;
            this.workerButtonEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.workerButtonEdit.Size = new System.Drawing.Size(260, 20);
            this.workerButtonEdit.TabIndex = 107;
            this.workerButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.workerButtonEdit_ButtonClick);
            // 
            // subjectLabel
            // 
            this.subjectLabel.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.subjectLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.subjectLabel.Appearance.Options.UseFont = true;
            this.subjectLabel.Appearance.Options.UseForeColor = true;
            this.subjectLabel.Location = new System.Drawing.Point(3, 3);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.subjectLabel.Size = new System.Drawing.Size(75, 16);
            this.subjectLabel.TabIndex = 91;
            this.subjectLabel.Text = "Сертификат:";
            // 
            // subjectTextEdit
            // 
            this.subjectTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subjectTextEdit.Enabled = false;
            this.subjectTextEdit.Location = new System.Drawing.Point(152, 3);
            this.subjectTextEdit.Name = "subjectTextEdit";
            this.subjectTextEdit.Properties.MaxLength = 255;
            this.subjectTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.subjectTextEdit.Size = new System.Drawing.Size(260, 20);
            this.subjectTextEdit.TabIndex = 92;
            // 
            // statusesLookUpEdit
            // 
            this.statusesLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusesLookUpEdit.Location = new System.Drawing.Point(152, 81);
            this.statusesLookUpEdit.Name = "statusesLookUpEdit";
            this.statusesLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.statusesLookUpEdit.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(231)))), ((int)(((byte)(220)))));
            this.statusesLookUpEdit.Properties.AppearanceReadOnly.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(231)))), ((int)(((byte)(220)))));
            this.statusesLookUpEdit.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.statusesLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.statusesLookUpEdit.Properties.NullText = "Выберите из списка";
            this.statusesLookUpEdit.Properties.ReadOnly = true;
            this.statusesLookUpEdit.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.statusesLookUpEdit.Properties.ShowHeader = false;
            this.statusesLookUpEdit.Size = new System.Drawing.Size(260, 20);
            this.statusesLookUpEdit.TabIndex = 106;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(3, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(145, 16);
            this.labelControl1.TabIndex = 93;
            this.labelControl1.Text = "ФИО сотрудника РЦОИ:";
            // 
            // valnorenWorkerFIOTextEdit
            // 
            this.valnorenWorkerFIOTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valnorenWorkerFIOTextEdit.Enabled = false;
            this.valnorenWorkerFIOTextEdit.Location = new System.Drawing.Point(152, 29);
            this.valnorenWorkerFIOTextEdit.Name = "valnorenWorkerFIOTextEdit";
            this.valnorenWorkerFIOTextEdit.Properties.MaxLength = 255;
            this.valnorenWorkerFIOTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.valnorenWorkerFIOTextEdit.Size = new System.Drawing.Size(260, 20);
            this.valnorenWorkerFIOTextEdit.TabIndex = 94;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(3, 133);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl4.Size = new System.Drawing.Size(77, 16);
            this.labelControl4.TabIndex = 97;
            this.labelControl4.Text = "Примечание:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(3, 55);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl5.Size = new System.Drawing.Size(90, 16);
            this.labelControl5.TabIndex = 102;
            this.labelControl5.Text = "Работник ППЭ:";
            // 
            // tokenTextEdit
            // 
            this.tokenTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tokenTextEdit.Enabled = false;
            this.tokenTextEdit.Location = new System.Drawing.Point(152, 107);
            this.tokenTextEdit.Name = "tokenTextEdit";
            this.tokenTextEdit.Properties.MaxLength = 255;
            this.tokenTextEdit.Properties.ReadOnly = true;
            this.tokenTextEdit.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.tokenTextEdit.Size = new System.Drawing.Size(260, 20);
            this.tokenTextEdit.TabIndex = 96;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(3, 81);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl2.Size = new System.Drawing.Size(44, 16);
            this.labelControl2.TabIndex = 95;
            this.labelControl2.Text = "Статус:";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(3, 107);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl3.Size = new System.Drawing.Size(88, 16);
            this.labelControl3.TabIndex = 95;
            this.labelControl3.Text = "Номер токена:";
            // 
            // descriptionMemoEdit
            // 
            this.descriptionMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionMemoEdit.Location = new System.Drawing.Point(152, 133);
            this.descriptionMemoEdit.Name = "descriptionMemoEdit";
            this.descriptionMemoEdit.Size = new System.Drawing.Size(260, 58);
            this.descriptionMemoEdit.TabIndex = 108;
            // 
            // cardButtonsControl1
            // 
            this.cardButtonsControl1.AddEnabled = true;
            this.cardButtonsControl1.AdditionalEnabled = true;
            this.cardButtonsControl1.AdditionalVisible = true;
            this.cardButtonsControl1.AddStationOUEnabled = true;
            this.cardButtonsControl1.AddStationOUVisible = true;
            this.cardButtonsControl1.AddVisible = true;
            this.cardButtonsControl1.BlockCertButtonCaption = "Заблокирован";
            this.cardButtonsControl1.BlockCertButtonEnabled = true;
            this.cardButtonsControl1.CancelEnabled = true;
            this.cardButtonsControl1.CancelVisible = true;
            this.cardButtonsControl1.DeleteEnabled = true;
            this.cardButtonsControl1.DeleteVisible = true;
            this.cardButtonsControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cardButtonsControl1.EditEnabled = true;
            this.cardButtonsControl1.EditVisible = true;
            this.cardButtonsControl1.HistoryEnabled = true;
            this.cardButtonsControl1.HistoryVisible = true;
            this.cardButtonsControl1.Location = new System.Drawing.Point(0, 0);
            this.cardButtonsControl1.LocksEnabled = true;
            this.cardButtonsControl1.LocksVisible = true;
            this.cardButtonsControl1.MarkBadEnabled = true;
            this.cardButtonsControl1.MarkBadVisible = true;
            this.cardButtonsControl1.Name = "cardButtonsControl1";
            this.cardButtonsControl1.NextButtonCaption = "Далее";
            this.cardButtonsControl1.NextEnabled = true;
            this.cardButtonsControl1.NextVisible = true;
            this.cardButtonsControl1.PreviousEnabled = true;
            this.cardButtonsControl1.PreviousVisible = true;
            this.cardButtonsControl1.ReportEnabled = true;
            this.cardButtonsControl1.ReportVisible = true;
            this.cardButtonsControl1.RestoreEnabled = true;
            this.cardButtonsControl1.RestoreVisible = true;
            this.cardButtonsControl1.SaveEnabled = true;
            this.cardButtonsControl1.SaveVisible = true;
            this.cardButtonsControl1.Size = new System.Drawing.Size(1847, 29);
            this.cardButtonsControl1.SyncEnabled = true;
            this.cardButtonsControl1.SyncVisible = true;
            this.cardButtonsControl1.TabIndex = 6;
            // 
            // toolTipExamInfo
            // 
            this.toolTipExamInfo.AllowHtmlText = true;
            this.toolTipExamInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTipExamInfo.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.toolTipExamInfo.Appearance.Options.UseBackColor = true;
            this.toolTipExamInfo.AutoPopDelay = 10000;
            this.toolTipExamInfo.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipExamInfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // btPrintPass
            // 
            this.btPrintPass.Dock = System.Windows.Forms.DockStyle.Right;
            this.btPrintPass.Location = new System.Drawing.Point(621, 0);
            this.btPrintPass.Name = "btPrintPass";
            this.btPrintPass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btPrintPass.Size = new System.Drawing.Size(134, 24);
            this.btPrintPass.TabIndex = 9;
            this.btPrintPass.Text = "Уведомление на ЕГЭ";
            // 
            // cancelAppointment
            // 
            this.cancelAppointment.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelAppointment.Enabled = false;
            this.cancelAppointment.Location = new System.Drawing.Point(755, 0);
            this.cancelAppointment.Name = "cancelAppointment";
            this.cancelAppointment.Size = new System.Drawing.Size(134, 24);
            this.cancelAppointment.TabIndex = 10;
            this.cancelAppointment.Text = "Отменить назначение";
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
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Работник ППЭ";
            this.gridColumn1.DisplayFormat.FormatString = "000000";
            this.gridColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridColumn1.FieldName = "WorkerFio";
            this.gridColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumn1.MaxWidth = 100;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            this.gridColumn1.Width = 70;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // CertificatesCardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CertificatesCardControl";
            this.Size = new System.Drawing.Size(1847, 563);
            ((System.ComponentModel.ISupportInitialize)(this.gridCertificates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCertificates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extraTabControl)).EndInit();
            this.extraTabControl.ResumeLayout(false);
            this.page_main.ResumeLayout(false);
            this.pnl_main.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workerButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusesLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valnorenWorkerFIOTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tokenTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
		private DevExpress.XtraGrid.GridControl gridCertificates;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewCertificates;
		private DevExpress.XtraGrid.Columns.GridColumn FStationWorkerCode;
		private DevExpress.XtraGrid.Columns.GridColumn FFIO;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private DevExpress.XtraGrid.Columns.GridColumn Choose;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.Utils.ToolTipController toolTipExamInfo;
		private ControlCommon.CardButtonsControl cardButtonsControl1;
		private DevExpress.XtraTab.XtraTabControl extraTabControl;
        private DevExpress.XtraTab.XtraTabPage page_main;
        protected System.Windows.Forms.Panel pnl_main;
        private DevExpress.XtraEditors.LabelControl subjectLabel;
        private DevExpress.XtraEditors.SimpleButton btPrintPass;
        private DevExpress.XtraEditors.SimpleButton cancelAppointment;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit subjectTextEdit;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit valnorenWorkerFIOTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
	    private DevExpress.XtraGrid.Columns.GridColumn valnorenWorkerFioGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit tokenTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraGrid.Columns.GridColumn statusGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn tokenNumberGridColumn;
        private DevExpress.XtraEditors.LookUpEdit statusesLookUpEdit;
	    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit workerButtonEdit;
	    private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.MemoEdit descriptionMemoEdit;
        private System.Windows.Forms.LinkLabel downloadLinkLabel;
	}
}
