namespace RBD.Client.Forms.Controls
{
    partial class ValnorenWorkersCardControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValnorenWorkersCardControl));
            this.gridStationWorkers = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FPassportSeriaNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FSchoolPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.phoneGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mailsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.snilsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabonExam = new DevExpress.XtraTab.XtraTabControl();
            this.page_main = new DevExpress.XtraTab.XtraTabPage();
            this.pnl_main = new System.Windows.Forms.Panel();
            this.valnorenPositionTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSnils = new DevExpress.XtraEditors.TextEdit();
            this.snilsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tbMails = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tbPhones = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.label19 = new System.Windows.Forms.Label();
            this.labelPhones = new System.Windows.Forms.Label();
            this.documentInfo = new RBD.Client.Forms.Controls.ControlCommon.DocumentControl();
            this.certificatePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.certificateStatusNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.tokenSerialLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.certificateSujbectLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tb_BirthYear = new DevExpress.XtraEditors.TextEdit();
            this.cb_gender = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.cb_fio = new DevExpress.XtraEditors.TextEdit();
            this.tb_Name = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_SecondName = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_Fio = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            this.btPrintPass = new DevExpress.XtraEditors.SimpleButton();
            this.cancelAppointment = new DevExpress.XtraEditors.SimpleButton();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label21 = new System.Windows.Forms.Label();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.cbNoSubjects = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.panelWork = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.panelDopInfo = new DevExpress.XtraEditors.PanelControl();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.qualificationPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.loginStatusPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.loginStatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabonExam)).BeginInit();
            this.tabonExam.SuspendLayout();
            this.page_main.SuspendLayout();
            this.pnl_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valnorenPositionTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSnils.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificatePanelControl)).BeginInit();
            this.certificatePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_BirthYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNoSubjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDopInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualificationPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginStatusPanelControl)).BeginInit();
            this.loginStatusPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridStationWorkers
            // 
            this.gridStationWorkers.ContextMenuStrip = this.contextMenuStrip1;
            this.gridStationWorkers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridStationWorkers.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gridStationWorkers.Location = new System.Drawing.Point(0, 0);
            this.gridStationWorkers.MainView = this.gridViewStationWorkers;
            this.gridStationWorkers.Name = "gridStationWorkers";
            this.gridStationWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridStationWorkers.Size = new System.Drawing.Size(917, 200);
            this.gridStationWorkers.TabIndex = 0;
            this.gridStationWorkers.UseEmbeddedNavigator = true;
            this.gridStationWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // gridViewStationWorkers
            // 
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorkers.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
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
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Choose,
            this.FFIO,
            this.FPassportSeriaNumber,
            this.FSchoolPosition,
            this.phoneGridColumn,
            this.mailsGridColumn,
            this.snilsGridColumn});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkers.GridControl = this.gridStationWorkers;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkers.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewStationWorkers.OptionsBehavior.Editable = false;
            this.gridViewStationWorkers.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewStationWorkers.OptionsCustomization.AllowFilter = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowFooter = true;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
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
            this.Choose.Width = 25;
            // 
            // FFIO
            // 
            this.FFIO.Caption = "ФИО";
            this.FFIO.FieldName = "FIO";
            this.FFIO.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.OptionsColumn.ReadOnly = true;
            this.FFIO.SummaryItem.DisplayFormat = "Кол-во работников ППЭ: {0}";
            this.FFIO.SummaryItem.FieldName = "PagerCount";
            this.FFIO.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FFIO.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 1;
            this.FFIO.Width = 371;
            // 
            // FPassportSeriaNumber
            // 
            this.FPassportSeriaNumber.Caption = "Серия № документа";
            this.FPassportSeriaNumber.FieldName = "PassportSeriaNumber";
            this.FPassportSeriaNumber.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FPassportSeriaNumber.Name = "FPassportSeriaNumber";
            this.FPassportSeriaNumber.Visible = true;
            this.FPassportSeriaNumber.VisibleIndex = 2;
            this.FPassportSeriaNumber.Width = 155;
            // 
            // FSchoolPosition
            // 
            this.FSchoolPosition.Caption = "Должность";
            this.FSchoolPosition.FieldName = "ValnorenPosition";
            this.FSchoolPosition.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FSchoolPosition.Name = "FSchoolPosition";
            this.FSchoolPosition.Visible = true;
            this.FSchoolPosition.VisibleIndex = 3;
            // 
            // phoneGridColumn
            // 
            this.phoneGridColumn.Caption = "Телефон";
            this.phoneGridColumn.FieldName = "Phones";
            this.phoneGridColumn.Name = "phoneGridColumn";
            this.phoneGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // mailsGridColumn
            // 
            this.mailsGridColumn.Caption = "E-mail";
            this.mailsGridColumn.FieldName = "Mails";
            this.mailsGridColumn.Name = "mailsGridColumn";
            this.mailsGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // snilsGridColumn
            // 
            this.snilsGridColumn.Caption = "СНИЛС";
            this.snilsGridColumn.FieldName = "Snils";
            this.snilsGridColumn.Name = "snilsGridColumn";
            this.snilsGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridStationWorkers;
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
            this.splitContainer1.Panel1.Controls.Add(this.gridStationWorkers);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabonExam);
            this.splitContainer1.Panel2.Controls.Add(this.cardButtonsControl1);
            this.splitContainer1.Size = new System.Drawing.Size(917, 563);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 2;
            // 
            // tabonExam
            // 
            this.tabonExam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabonExam.Location = new System.Drawing.Point(0, 29);
            this.tabonExam.Name = "tabonExam";
            this.tabonExam.SelectedTabPage = this.page_main;
            this.tabonExam.Size = new System.Drawing.Size(917, 330);
            this.tabonExam.TabIndex = 7;
            this.tabonExam.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.page_main});
            // 
            // page_main
            // 
            this.page_main.Controls.Add(this.pnl_main);
            this.page_main.Name = "page_main";
            this.page_main.Size = new System.Drawing.Size(908, 299);
            this.page_main.Tag = RBD.Client.Forms.Controls.MVP.PpeWorkerPages.Main;
            this.page_main.Text = "Основные";
            // 
            // pnl_main
            // 
            this.pnl_main.Controls.Add(this.loginStatusPanelControl);
            this.pnl_main.Controls.Add(this.valnorenPositionTextEdit);
            this.pnl_main.Controls.Add(this.label1);
            this.pnl_main.Controls.Add(this.tbSnils);
            this.pnl_main.Controls.Add(this.snilsLabelControl);
            this.pnl_main.Controls.Add(this.tbMails);
            this.pnl_main.Controls.Add(this.tbPhones);
            this.pnl_main.Controls.Add(this.label19);
            this.pnl_main.Controls.Add(this.labelPhones);
            this.pnl_main.Controls.Add(this.documentInfo);
            this.pnl_main.Controls.Add(this.certificatePanelControl);
            this.pnl_main.Controls.Add(this.tb_BirthYear);
            this.pnl_main.Controls.Add(this.cb_gender);
            this.pnl_main.Controls.Add(this.label4);
            this.pnl_main.Controls.Add(this.cb_fio);
            this.pnl_main.Controls.Add(this.tb_Name);
            this.pnl_main.Controls.Add(this.tb_SecondName);
            this.pnl_main.Controls.Add(this.tb_Fio);
            this.pnl_main.Controls.Add(this.label15);
            this.pnl_main.Controls.Add(this.label2);
            this.pnl_main.Controls.Add(this.label8);
            this.pnl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_main.Location = new System.Drawing.Point(0, 0);
            this.pnl_main.Name = "pnl_main";
            this.pnl_main.Size = new System.Drawing.Size(908, 299);
            this.pnl_main.TabIndex = 80;
            // 
            // valnorenPositionTextEdit
            // 
            this.valnorenPositionTextEdit.Location = new System.Drawing.Point(469, 153);
            this.valnorenPositionTextEdit.Name = "valnorenPositionTextEdit";
            this.valnorenPositionTextEdit.Size = new System.Drawing.Size(271, 20);
            this.valnorenPositionTextEdit.TabIndex = 172;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(385, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 171;
            this.label1.Text = "Должность:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSnils
            // 
            this.tbSnils.EditValue = "";
            this.tbSnils.Location = new System.Drawing.Point(469, 238);
            this.tbSnils.Name = "tbSnils";
            this.tbSnils.Properties.Mask.EditMask = "000-000-000 00";
            this.tbSnils.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.tbSnils.Properties.Mask.SaveLiteral = false;
            this.tbSnils.Size = new System.Drawing.Size(101, 20);
            this.tbSnils.TabIndex = 170;
            // 
            // snilsLabelControl
            // 
            this.snilsLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.snilsLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.snilsLabelControl.Appearance.Options.UseFont = true;
            this.snilsLabelControl.Appearance.Options.UseForeColor = true;
            this.snilsLabelControl.Location = new System.Drawing.Point(416, 241);
            this.snilsLabelControl.Name = "snilsLabelControl";
            this.snilsLabelControl.Size = new System.Drawing.Size(41, 13);
            this.snilsLabelControl.TabIndex = 114;
            this.snilsLabelControl.Text = "СНИЛС:";
            // 
            // tbMails
            // 
            this.tbMails.BackColor = System.Drawing.Color.Transparent;
            this.tbMails.DefaultText = "example1@example.ru; example2@example.ru";
            this.tbMails.InfoPictureVisible = false;
            this.tbMails.Location = new System.Drawing.Point(469, 211);
            this.tbMails.Margin = new System.Windows.Forms.Padding(4);
            this.tbMails.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tbMails.MaxLength = 0;
            this.tbMails.MinimumSize = new System.Drawing.Size(20, 20);
            this.tbMails.Name = "tbMails";
            this.tbMails.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Email;
            this.tbMails.Size = new System.Drawing.Size(271, 20);
            this.tbMails.TabIndex = 160;
            this.toolTipExamInfo.SetToolTip(this.tbMails, resources.GetString("tbMails.ToolTip"));
            this.tbMails.ToolTip = resources.GetString("tbMails.ToolTip1");
            // 
            // tbPhones
            // 
            this.tbPhones.BackColor = System.Drawing.Color.Transparent;
            this.tbPhones.DefaultText = "(код города)123-34-45; (код города)678-89-90";
            this.tbPhones.InfoPictureVisible = false;
            this.tbPhones.Location = new System.Drawing.Point(469, 180);
            this.tbPhones.Margin = new System.Windows.Forms.Padding(4);
            this.tbPhones.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tbPhones.MaxLength = 0;
            this.tbPhones.MinimumSize = new System.Drawing.Size(20, 20);
            this.tbPhones.Name = "tbPhones";
            this.tbPhones.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Phone;
            this.tbPhones.Size = new System.Drawing.Size(271, 20);
            this.tbPhones.TabIndex = 150;
            this.toolTipExamInfo.SetToolTip(this.tbPhones, resources.GetString("tbPhones.ToolTip"));
            this.tbPhones.ToolTip = resources.GetString("tbPhones.ToolTip1");
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label19.Location = new System.Drawing.Point(420, 214);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 13);
            this.label19.TabIndex = 107;
            this.label19.Text = " E-mail:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPhones
            // 
            this.labelPhones.AutoSize = true;
            this.labelPhones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelPhones.Location = new System.Drawing.Point(393, 184);
            this.labelPhones.Name = "labelPhones";
            this.labelPhones.Size = new System.Drawing.Size(69, 13);
            this.labelPhones.TabIndex = 106;
            this.labelPhones.Text = "Телефон(ы):";
            // 
            // documentInfo
            // 
            this.documentInfo.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.documentInfo.DocumentNumber = "";
            this.documentInfo.DocumentSeries = "";
            this.documentInfo.DocumentType = null;
            this.documentInfo.DocumentTypeSelected = null;
            this.documentInfo.Location = new System.Drawing.Point(86, 63);
            this.documentInfo.Name = "documentInfo";
            this.documentInfo.Size = new System.Drawing.Size(634, 55);
            this.documentInfo.TabIndex = 90;
            // 
            // certificatePanelControl
            // 
            this.certificatePanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.certificatePanelControl.Appearance.Options.UseBackColor = true;
            this.certificatePanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.certificatePanelControl.Controls.Add(this.panelControl1);
            this.certificatePanelControl.Controls.Add(this.panelControl3);
            this.certificatePanelControl.Controls.Add(this.panelControl2);
            this.certificatePanelControl.Location = new System.Drawing.Point(87, 162);
            this.certificatePanelControl.Name = "certificatePanelControl";
            this.certificatePanelControl.Size = new System.Drawing.Size(299, 69);
            this.certificatePanelControl.TabIndex = 102;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.certificateStatusNameLabelControl);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 40);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.panelControl1.Size = new System.Drawing.Size(299, 21);
            this.panelControl1.TabIndex = 107;
            this.panelControl1.Visible = false;
            // 
            // certificateStatusNameLabelControl
            // 
            this.certificateStatusNameLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.certificateStatusNameLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.certificateStatusNameLabelControl.Appearance.Options.UseFont = true;
            this.certificateStatusNameLabelControl.Appearance.Options.UseForeColor = true;
            this.certificateStatusNameLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.certificateStatusNameLabelControl.Location = new System.Drawing.Point(37, 0);
            this.certificateStatusNameLabelControl.Name = "certificateStatusNameLabelControl";
            this.certificateStatusNameLabelControl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.certificateStatusNameLabelControl.Size = new System.Drawing.Size(36, 16);
            this.certificateStatusNameLabelControl.TabIndex = 98;
            this.certificateStatusNameLabelControl.Text = "Выдан";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl4.Location = new System.Drawing.Point(0, 0);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl4.Size = new System.Drawing.Size(37, 16);
            this.labelControl4.TabIndex = 96;
            this.labelControl4.Text = "Статус:";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.tokenSerialLabelControl);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 19);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.panelControl3.Size = new System.Drawing.Size(299, 21);
            this.panelControl3.TabIndex = 106;
            this.panelControl3.Visible = false;
            // 
            // tokenSerialLabelControl
            // 
            this.tokenSerialLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tokenSerialLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tokenSerialLabelControl.Appearance.Options.UseFont = true;
            this.tokenSerialLabelControl.Appearance.Options.UseForeColor = true;
            this.tokenSerialLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.tokenSerialLabelControl.Location = new System.Drawing.Point(127, 0);
            this.tokenSerialLabelControl.Name = "tokenSerialLabelControl";
            this.tokenSerialLabelControl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.tokenSerialLabelControl.Size = new System.Drawing.Size(97, 16);
            this.tokenSerialLabelControl.TabIndex = 98;
            this.tokenSerialLabelControl.Text = "TokenSerialNumber";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(127, 16);
            this.labelControl1.TabIndex = 96;
            this.labelControl1.Text = "Серийный номер токена:";
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.certificateSujbectLabelControl);
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.panelControl2.Size = new System.Drawing.Size(299, 19);
            this.panelControl2.TabIndex = 105;
            this.panelControl2.Visible = false;
            // 
            // certificateSujbectLabelControl
            // 
            this.certificateSujbectLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.certificateSujbectLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.certificateSujbectLabelControl.Appearance.Options.UseFont = true;
            this.certificateSujbectLabelControl.Appearance.Options.UseForeColor = true;
            this.certificateSujbectLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.certificateSujbectLabelControl.Location = new System.Drawing.Point(198, 0);
            this.certificateSujbectLabelControl.Name = "certificateSujbectLabelControl";
            this.certificateSujbectLabelControl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.certificateSujbectLabelControl.Size = new System.Drawing.Size(46, 16);
            this.certificateSujbectLabelControl.TabIndex = 97;
            this.certificateSujbectLabelControl.Text = "Номер 1";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl2.Location = new System.Drawing.Point(0, 0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl2.Size = new System.Drawing.Size(198, 16);
            this.labelControl2.TabIndex = 96;
            this.labelControl2.Text = "Регистрационный номер сертификата:";
            // 
            // tb_BirthYear
            // 
            this.tb_BirthYear.Location = new System.Drawing.Point(87, 129);
            this.tb_BirthYear.Name = "tb_BirthYear";
            this.tb_BirthYear.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_BirthYear.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_BirthYear.Properties.Mask.EditMask = "\\d{0,4}";
            this.tb_BirthYear.Properties.Mask.IgnoreMaskBlank = false;
            this.tb_BirthYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_BirthYear.Properties.MaxLength = 4;
            this.tb_BirthYear.Size = new System.Drawing.Size(207, 20);
            this.tb_BirthYear.TabIndex = 100;
            // 
            // cb_gender
            // 
            this.cb_gender.Enabled = false;
            this.cb_gender.Location = new System.Drawing.Point(469, 126);
            this.cb_gender.Name = "cb_gender";
            this.cb_gender.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_gender.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.cb_gender.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cb_gender.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_gender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_gender.Properties.NullText = "Выберите из списка";
            this.cb_gender.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_gender.Properties.ShowHeader = false;
            this.cb_gender.Size = new System.Drawing.Size(251, 20);
            this.cb_gender.TabIndex = 110;
            // 
            // label4
            // 
            this.label4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Location = new System.Drawing.Point(432, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 95;
            this.label4.Text = "Пол:";
            // 
            // cb_fio
            // 
            this.cb_fio.Enabled = false;
            this.cb_fio.Location = new System.Drawing.Point(87, 37);
            this.cb_fio.Name = "cb_fio";
            this.cb_fio.Properties.ReadOnly = true;
            this.cb_fio.Size = new System.Drawing.Size(633, 20);
            this.cb_fio.TabIndex = 93;
            this.cb_fio.TabStop = false;
            // 
            // tb_Name
            // 
            this.tb_Name.Enabled = false;
            this.tb_Name.Location = new System.Drawing.Point(300, 14);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Name.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Name.Properties.MaxLength = 80;
            this.tb_Name.Properties.Name = "fProperties";
            this.tb_Name.Properties.NullValuePrompt = "Имя";
            this.tb_Name.Size = new System.Drawing.Size(207, 20);
            this.tb_Name.TabIndex = 82;
            // 
            // tb_SecondName
            // 
            this.tb_SecondName.Enabled = false;
            this.tb_SecondName.Location = new System.Drawing.Point(513, 14);
            this.tb_SecondName.Name = "tb_SecondName";
            this.tb_SecondName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.Appearance.Options.UseForeColor = true;
            this.tb_SecondName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_SecondName.Properties.MaxLength = 80;
            this.tb_SecondName.Properties.Name = "fProperties";
            this.tb_SecondName.Properties.NullValuePrompt = "Отчество";
            this.tb_SecondName.Size = new System.Drawing.Size(207, 20);
            this.tb_SecondName.TabIndex = 83;
            // 
            // tb_Fio
            // 
            this.tb_Fio.Enabled = false;
            this.tb_Fio.Location = new System.Drawing.Point(87, 14);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Fio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Fio.Properties.MaxLength = 80;
            this.tb_Fio.Properties.Name = "fProperties";
            this.tb_Fio.Properties.NullValuePrompt = "Фамилия";
            this.tb_Fio.Size = new System.Drawing.Size(207, 20);
            this.tb_Fio.TabIndex = 80;
            // 
            // label15
            // 
            this.label15.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label15.Appearance.Options.UseFont = true;
            this.label15.Appearance.Options.UseForeColor = true;
            this.label15.Location = new System.Drawing.Point(10, 71);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 13);
            this.label15.TabIndex = 92;
            this.label15.Text = "Документ:";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new System.Drawing.Point(34, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 91;
            this.label2.Text = "ФИО:";
            // 
            // label8
            // 
            this.label8.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label8.Appearance.Options.UseFont = true;
            this.label8.Appearance.Options.UseForeColor = true;
            this.label8.Location = new System.Drawing.Point(12, 123);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 26);
            this.label8.TabIndex = 90;
            this.label8.Text = "Год \r\nрождения:";
            // 
            // cardButtonsControl1
            // 
            this.cardButtonsControl1.AddEnabled = true;
            this.cardButtonsControl1.AdditionalEnabled = true;
            this.cardButtonsControl1.AdditionalVisible = true;
            this.cardButtonsControl1.AddStationOUEnabled = true;
            this.cardButtonsControl1.AddStationOUVisible = true;
            this.cardButtonsControl1.AddVisible = true;
            this.cardButtonsControl1.BlockCertButtonCaption = "Сломан";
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
            this.cardButtonsControl1.Size = new System.Drawing.Size(917, 29);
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
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Файлы сертификатов|*.cer";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label21.Location = new System.Drawing.Point(392, 184);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 13);
            this.label21.TabIndex = 106;
            this.label21.Text = "Телефон(ы):";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(422, 13);
            this.label3.TabIndex = 0;
            // 
            // cbNoSubjects
            // 
            this.cbNoSubjects.Location = new System.Drawing.Point(10, 25);
            this.cbNoSubjects.Name = "cbNoSubjects";
            this.cbNoSubjects.Properties.AutoWidth = true;
            this.cbNoSubjects.Properties.Caption = "Отсутствует предметная специализация";
            this.cbNoSubjects.Size = new System.Drawing.Size(232, 19);
            this.cbNoSubjects.TabIndex = 81;
            this.cbNoSubjects.ToolTip = "Работник может быть назначен на любой предмет";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(74, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 74;
            // 
            // panelWork
            // 
            this.panelWork.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelWork.Appearance.Options.UseBackColor = true;
            this.panelWork.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWork.Location = new System.Drawing.Point(0, 38);
            this.panelWork.Name = "panelWork";
            this.panelWork.Size = new System.Drawing.Size(664, 48);
            this.panelWork.TabIndex = 105;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(24, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(95, 13);
            this.label7.TabIndex = 90;
            // 
            // panelDopInfo
            // 
            this.panelDopInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelDopInfo.Appearance.Options.UseBackColor = true;
            this.panelDopInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDopInfo.Location = new System.Drawing.Point(0, 87);
            this.panelDopInfo.Name = "panelDopInfo";
            this.panelDopInfo.Size = new System.Drawing.Size(664, 209);
            this.panelDopInfo.TabIndex = 135;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(34, 65);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 91;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(3, 85);
            this.label10.MaximumSize = new System.Drawing.Size(120, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(116, 26);
            this.label10.TabIndex = 92;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(32, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 93;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 123);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 13);
            this.label11.TabIndex = 94;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(31, 5);
            this.label12.MaximumSize = new System.Drawing.Size(120, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(86, 26);
            this.label12.TabIndex = 95;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(23, 140);
            this.label13.MaximumSize = new System.Drawing.Size(100, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(87, 26);
            this.label13.TabIndex = 96;
            // 
            // qualificationPanelControl
            // 
            this.qualificationPanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.qualificationPanelControl.Appearance.Options.UseBackColor = true;
            this.qualificationPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.qualificationPanelControl.Location = new System.Drawing.Point(123, 36);
            this.qualificationPanelControl.Name = "qualificationPanelControl";
            this.qualificationPanelControl.Size = new System.Drawing.Size(353, 20);
            this.qualificationPanelControl.TabIndex = 150;
            // 
            // loginStatusPanelControl
            // 
            this.loginStatusPanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loginStatusPanelControl.Appearance.Options.UseBackColor = true;
            this.loginStatusPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.loginStatusPanelControl.Controls.Add(this.loginStatusLabelControl);
            this.loginStatusPanelControl.Controls.Add(this.labelControl5);
            this.loginStatusPanelControl.Location = new System.Drawing.Point(86, 237);
            this.loginStatusPanelControl.Name = "loginStatusPanelControl";
            this.loginStatusPanelControl.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.loginStatusPanelControl.Size = new System.Drawing.Size(299, 21);
            this.loginStatusPanelControl.TabIndex = 173;
            this.loginStatusPanelControl.Visible = false;
            // 
            // loginStatusLabelControl
            // 
            this.loginStatusLabelControl.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.loginStatusLabelControl.Appearance.ForeColor = System.Drawing.Color.Black;
            this.loginStatusLabelControl.Appearance.Options.UseFont = true;
            this.loginStatusLabelControl.Appearance.Options.UseForeColor = true;
            this.loginStatusLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.loginStatusLabelControl.Location = new System.Drawing.Point(34, 0);
            this.loginStatusLabelControl.Name = "loginStatusLabelControl";
            this.loginStatusLabelControl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.loginStatusLabelControl.Size = new System.Drawing.Size(36, 16);
            this.loginStatusLabelControl.TabIndex = 98;
            this.loginStatusLabelControl.Text = "Выдан";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl5.Location = new System.Drawing.Point(0, 0);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl5.Size = new System.Drawing.Size(34, 16);
            this.labelControl5.TabIndex = 96;
            this.labelControl5.Text = "Логин:";
            // 
            // ValnorenWorkersCardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ValnorenWorkersCardControl";
            this.Size = new System.Drawing.Size(917, 563);
            ((System.ComponentModel.ISupportInitialize)(this.gridStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabonExam)).EndInit();
            this.tabonExam.ResumeLayout(false);
            this.page_main.ResumeLayout(false);
            this.pnl_main.ResumeLayout(false);
            this.pnl_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valnorenPositionTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSnils.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.certificatePanelControl)).EndInit();
            this.certificatePanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_BirthYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNoSubjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelWork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDopInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualificationPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginStatusPanelControl)).EndInit();
            this.loginStatusPanelControl.ResumeLayout(false);
            this.loginStatusPanelControl.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridStationWorkers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn Choose;
        private DevExpress.XtraGrid.Columns.GridColumn FFIO;
        private DevExpress.XtraGrid.Columns.GridColumn FPassportSeriaNumber;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.Utils.ToolTipController toolTipExamInfo;
        private DevExpress.XtraTab.XtraTabControl tabonExam;
        private DevExpress.XtraTab.XtraTabPage page_main;
        private RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl cardButtonsControl1;
        protected System.Windows.Forms.Panel pnl_main;
        private DevExpress.XtraEditors.TextEdit tb_BirthYear;
        private DevExpress.XtraEditors.LookUpEdit cb_gender;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.TextEdit cb_fio;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Name;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_SecondName;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Fio;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.SimpleButton btPrintPass;
        private DevExpress.XtraEditors.SimpleButton cancelAppointment;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private DevExpress.XtraGrid.Columns.GridColumn FSchoolPosition;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        protected DevExpress.XtraEditors.PanelControl certificatePanelControl;
        private RBD.Client.Forms.Controls.ControlCommon.DocumentControl documentInfo;
        protected DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        protected DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl tokenSerialLabelControl;
        private DevExpress.XtraEditors.LabelControl certificateSujbectLabelControl;
        protected DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl certificateStatusNameLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tbMails;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tbPhones;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelPhones;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.LabelControl snilsLabelControl;
        private DevExpress.XtraEditors.TextEdit tbSnils;
        private DevExpress.XtraGrid.Columns.GridColumn phoneGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn mailsGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn snilsGridColumn;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.CheckEdit cbNoSubjects;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.PanelControl panelWork;
        private System.Windows.Forms.Label label7;
        protected DevExpress.XtraEditors.PanelControl panelDopInfo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.PanelControl qualificationPanelControl;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit valnorenPositionTextEdit;
        protected DevExpress.XtraEditors.PanelControl loginStatusPanelControl;
        private DevExpress.XtraEditors.LabelControl loginStatusLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl5;
    }
}
