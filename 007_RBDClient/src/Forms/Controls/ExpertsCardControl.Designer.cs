namespace RBD.Client.Forms.Controls
{
    partial class ExpertsCardControl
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
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ParticipantCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FIOColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentDescColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.documentInfo = new RBD.Client.Forms.Controls.ControlCommon.DocumentControl();
            this.tb_BirthYear = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.cb_gender = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_fio = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.tb_Name = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_SecondName = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_Fio = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_code = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.inConflictCommissionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.tb_pos = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.labelControl4 = new System.Windows.Forms.Label();
            this.labelControl3 = new System.Windows.Forms.Label();
            this.chb_PrecendingYear = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Seniority = new DevExpress.XtraEditors.SpinEdit();
            this.tb_Qualification = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.qualificationLabel = new System.Windows.Forms.Label();
            this.btnSelectSchool = new DevExpress.XtraEditors.SimpleButton();
            this.cb_anoter = new DevExpress.XtraEditors.CheckEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_SchoolName = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.labelControl1 = new System.Windows.Forms.Label();
            this.cb_EducationKind = new DevExpress.XtraEditors.LookUpEdit();
            this.cb_EducationType = new DevExpress.XtraEditors.LookUpEdit();
            this.xtraTabPageExpertSubjectCategories = new DevExpress.XtraTab.XtraTabPage();
            this.expertSubjectsInfo = new RBD.Client.Forms.Controls.ExpertControls.ExpertSubjectInfoControl();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_BirthYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_code.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inConflictCommissionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_pos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_PrecendingYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Seniority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Qualification.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_anoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationType.Properties)).BeginInit();
            this.xtraTabPageExpertSubjectCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();

            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";

            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(800, 220);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView1});

            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);

            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView2.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView2.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView2.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.OddRow.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseBorderColor = true;
            this.gridView2.Appearance.Row.Options.UseImage = true;
            this.gridView2.Appearance.Row.Options.UseTextOptions = true;
            this.gridView2.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridView2.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridView2.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView2.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.ParticipantCodeColumn,
            this.FIOColumn,
            this.DocumentDescColumn});
            this.gridView2.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView2.DetailHeight = 390;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridView2.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsFilter.AllowFilterEditor = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AutoCalcPreviewLineCount = true;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ParticipantCodeColumn, DevExpress.Data.ColumnSortOrder.Ascending)});

            this.gridColumn1.Caption = "#";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "Choose";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.SummaryItem.DisplayFormat = "{0}";
            this.gridColumn1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 45;

            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";

            this.ParticipantCodeColumn.Caption = "Код";
            this.ParticipantCodeColumn.DisplayFormat.FormatString = "000000";
            this.ParticipantCodeColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.ParticipantCodeColumn.FieldName = "ExpertCode";
            this.ParticipantCodeColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.ParticipantCodeColumn.MaxWidth = 100;
            this.ParticipantCodeColumn.Name = "ParticipantCodeColumn";
            this.ParticipantCodeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.ParticipantCodeColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.ParticipantCodeColumn.Visible = true;
            this.ParticipantCodeColumn.VisibleIndex = 1;
            this.ParticipantCodeColumn.Width = 100;

            this.FIOColumn.Caption = "ФИО";
            this.FIOColumn.FieldName = "Fio";
            this.FIOColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FIOColumn.Name = "FIOColumn";
            this.FIOColumn.SummaryItem.DisplayFormat = "Кол-во экспертов: {0}";
            this.FIOColumn.SummaryItem.FieldName = "PagerCount";
            this.FIOColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FIOColumn.Visible = true;
            this.FIOColumn.VisibleIndex = 2;
            this.FIOColumn.Width = 220;

            this.DocumentDescColumn.Caption = "Серия № документа";
            this.DocumentDescColumn.FieldName = "Document";
            this.DocumentDescColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.DocumentDescColumn.Name = "DocumentDescColumn";
            this.DocumentDescColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.DocumentDescColumn.Visible = true;
            this.DocumentDescColumn.VisibleIndex = 3;
            this.DocumentDescColumn.Width = 217;

            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridControl1);
            this.splitContainer1.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.cardButtonsControl1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 561);
            this.splitContainer1.SplitterDistance = 220;
            this.splitContainer1.TabIndex = 1;

            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 29);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(800, 308);
            this.xtraTabControl1.TabIndex = 3;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPageExpertSubjectCategories});

            this.xtraTabPage1.Controls.Add(this.documentInfo);
            this.xtraTabPage1.Controls.Add(this.tb_BirthYear);
            this.xtraTabPage1.Controls.Add(this.cb_gender);
            this.xtraTabPage1.Controls.Add(this.label4);
            this.xtraTabPage1.Controls.Add(this.cb_fio);
            this.xtraTabPage1.Controls.Add(this.tb_Name);
            this.xtraTabPage1.Controls.Add(this.tb_SecondName);
            this.xtraTabPage1.Controls.Add(this.tb_Fio);
            this.xtraTabPage1.Controls.Add(this.label15);
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.label8);
            this.xtraTabPage1.Controls.Add(this.tb_code);
            this.xtraTabPage1.Controls.Add(this.label1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(791, 277);
            this.xtraTabPage1.Tag = RBD.Client.Forms.Controls.MVP.ExpertsCardPages.General;
            this.xtraTabPage1.Text = "Основные";

            this.documentInfo.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.documentInfo.DocumentNumber = "";
            this.documentInfo.DocumentSeries = "";
            this.documentInfo.DocumentType = null;
            this.documentInfo.DocumentTypeSelected = null;
            this.documentInfo.Location = new System.Drawing.Point(90, 61);
            this.documentInfo.Name = "documentInfo";
            this.documentInfo.Size = new System.Drawing.Size(634, 55);
            this.documentInfo.TabIndex = 94;

            this.tb_BirthYear.Location = new System.Drawing.Point(91, 124);
            this.tb_BirthYear.Name = "tb_BirthYear";
            this.tb_BirthYear.Properties.Mask.EditMask = "\\d{1,4}";
            this.tb_BirthYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_BirthYear.Properties.MaxLength = 4;
            this.tb_BirthYear.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.tb_BirthYear.Size = new System.Drawing.Size(207, 20);
            this.tb_BirthYear.TabIndex = 6;

            this.cb_gender.Enabled = false;
            this.cb_gender.Location = new System.Drawing.Point(473, 124);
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
            this.cb_gender.TabIndex = 7;

            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(436, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 93;
            this.label4.Text = "Пол:";

            this.cb_fio.Enabled = false;
            this.cb_fio.Location = new System.Drawing.Point(91, 35);
            this.cb_fio.Name = "cb_fio";
            this.cb_fio.Properties.ReadOnly = true;
            this.cb_fio.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.cb_fio.Size = new System.Drawing.Size(633, 20);
            this.cb_fio.TabIndex = 91;
            this.cb_fio.TabStop = false;

            this.tb_Name.Enabled = false;
            this.tb_Name.Location = new System.Drawing.Point(304, 12);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Name.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Name.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Name.Properties.MaxLength = 80;
            this.tb_Name.Properties.Name = "fProperties";
            this.tb_Name.Properties.NullValuePrompt = "Имя";
            this.tb_Name.Size = new System.Drawing.Size(207, 20);
            this.tb_Name.TabIndex = 1;

            this.tb_SecondName.Enabled = false;
            this.tb_SecondName.Location = new System.Drawing.Point(517, 12);
            this.tb_SecondName.Name = "tb_SecondName";
            this.tb_SecondName.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.Appearance.Options.UseForeColor = true;
            this.tb_SecondName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_SecondName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_SecondName.Properties.MaxLength = 80;
            this.tb_SecondName.Properties.Name = "fProperties";
            this.tb_SecondName.Properties.NullValuePrompt = "Отчество";
            this.tb_SecondName.Size = new System.Drawing.Size(207, 20);
            this.tb_SecondName.TabIndex = 2;

            this.tb_Fio.Enabled = false;
            this.tb_Fio.Location = new System.Drawing.Point(91, 12);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.Appearance.Options.UseForeColor = true;
            this.tb_Fio.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.tb_Fio.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.tb_Fio.Properties.MaxLength = 80;
            this.tb_Fio.Properties.Name = "fProperties";
            this.tb_Fio.Properties.NullValuePrompt = "Фамилия";
            this.tb_Fio.Size = new System.Drawing.Size(207, 20);
            this.tb_Fio.TabIndex = 0;

            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Location = new System.Drawing.Point(14, 69);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(70, 13);
            this.label15.TabIndex = 90;
            this.label15.Text = "Документ:";

            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(38, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 89;
            this.label2.Text = "ФИО:";

            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(15, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 26);
            this.label8.TabIndex = 88;
            this.label8.Text = "Год \r\nрождения:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.tb_code.Location = new System.Drawing.Point(473, 150);
            this.tb_code.Name = "tb_code";
            this.tb_code.Properties.Mask.BeepOnError = true;
            this.tb_code.Properties.Mask.EditMask = "\\d{1,6}";
            this.tb_code.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_code.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.tb_code.Size = new System.Drawing.Size(251, 20);
            this.tb_code.TabIndex = 8;

            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(434, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Код:";

            this.xtraTabPage2.Controls.Add(this.panel2);
            this.xtraTabPage2.Controls.Add(this.tb_Qualification);
            this.xtraTabPage2.Controls.Add(this.qualificationLabel);
            this.xtraTabPage2.Controls.Add(this.btnSelectSchool);
            this.xtraTabPage2.Controls.Add(this.cb_anoter);
            this.xtraTabPage2.Controls.Add(this.label11);
            this.xtraTabPage2.Controls.Add(this.tb_SchoolName);
            this.xtraTabPage2.Controls.Add(this.labelControl2);
            this.xtraTabPage2.Controls.Add(this.labelControl1);
            this.xtraTabPage2.Controls.Add(this.cb_EducationKind);
            this.xtraTabPage2.Controls.Add(this.cb_EducationType);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(791, 277);
            this.xtraTabPage2.Tag = RBD.Client.Forms.Controls.MVP.ExpertsCardPages.Params;
            this.xtraTabPage2.Text = "Параметры";

            this.panel2.Controls.Add(this.inConflictCommissionCheckEdit);
            this.panel2.Controls.Add(this.tb_pos);
            this.panel2.Controls.Add(this.labelControl4);
            this.panel2.Controls.Add(this.labelControl3);
            this.panel2.Controls.Add(this.chb_PrecendingYear);
            this.panel2.Controls.Add(this.tb_Seniority);
            this.panel2.Location = new System.Drawing.Point(42, 129);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(546, 82);
            this.panel2.TabIndex = 101;

            this.inConflictCommissionCheckEdit.Location = new System.Drawing.Point(193, 58);
            this.inConflictCommissionCheckEdit.Name = "inConflictCommissionCheckEdit";
            this.inConflictCommissionCheckEdit.Properties.Caption = "Привлекается на рассмотрение апелляций";
            this.inConflictCommissionCheckEdit.Size = new System.Drawing.Size(254, 19);
            this.inConflictCommissionCheckEdit.TabIndex = 107;

            this.tb_pos.Location = new System.Drawing.Point(194, 7);
            this.tb_pos.Name = "tb_pos";
            this.tb_pos.Properties.MaxLength = 255;
            this.tb_pos.Properties.Name = "fProperties";
            this.tb_pos.Size = new System.Drawing.Size(329, 20);
            this.tb_pos.TabIndex = 102;

            this.labelControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl4.Location = new System.Drawing.Point(50, 10);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(139, 13);
            this.labelControl4.TabIndex = 106;
            this.labelControl4.Text = "Должность:";
            this.labelControl4.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.labelControl3.AutoSize = true;
            this.labelControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Location = new System.Drawing.Point(8, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(179, 13);
            this.labelControl3.TabIndex = 105;
            this.labelControl3.Text = "Общий препод. стаж работы:";
            this.labelControl3.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.chb_PrecendingYear.Location = new System.Drawing.Point(295, 33);
            this.chb_PrecendingYear.Name = "chb_PrecendingYear";
            this.chb_PrecendingYear.Properties.Caption = "Принимал участие в ЕГЭ прошлых лет";
            this.chb_PrecendingYear.Size = new System.Drawing.Size(246, 19);
            this.chb_PrecendingYear.TabIndex = 104;

            this.tb_Seniority.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tb_Seniority.Location = new System.Drawing.Point(194, 33);
            this.tb_Seniority.Name = "tb_Seniority";
            this.tb_Seniority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tb_Seniority.Properties.IsFloatValue = false;
            this.tb_Seniority.Properties.Mask.EditMask = "N00";
            this.tb_Seniority.Properties.MaxLength = 2;
            this.tb_Seniority.Properties.MaxValue = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.tb_Seniority.Size = new System.Drawing.Size(85, 20);
            this.tb_Seniority.TabIndex = 103;

            this.tb_Qualification.Location = new System.Drawing.Point(237, 109);
            this.tb_Qualification.Name = "tb_Qualification";
            this.tb_Qualification.Properties.MaxLength = 255;
            this.tb_Qualification.Properties.Name = "fProperties";
            this.tb_Qualification.Size = new System.Drawing.Size(329, 20);
            this.tb_Qualification.TabIndex = 98;

            this.qualificationLabel.AutoSize = true;
            this.qualificationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.qualificationLabel.ForeColor = System.Drawing.Color.Black;
            this.qualificationLabel.Location = new System.Drawing.Point(146, 112);
            this.qualificationLabel.Name = "qualificationLabel";
            this.qualificationLabel.Size = new System.Drawing.Size(85, 13);
            this.qualificationLabel.TabIndex = 97;
            this.qualificationLabel.Text = "Квалификация:";

            this.btnSelectSchool.Location = new System.Drawing.Point(491, 9);
            this.btnSelectSchool.Name = "btnSelectSchool";
            this.btnSelectSchool.Size = new System.Drawing.Size(75, 23);
            this.btnSelectSchool.TabIndex = 81;
            this.btnSelectSchool.Text = "Выбрать";

            this.cb_anoter.Location = new System.Drawing.Point(234, 34);
            this.cb_anoter.Name = "cb_anoter";
            this.cb_anoter.Properties.Caption = "Другое место работы (не ОО)";
            this.cb_anoter.Size = new System.Drawing.Size(219, 19);
            this.cb_anoter.TabIndex = 2;

            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(135, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(95, 13);
            this.label11.TabIndex = 65;
            this.label11.Text = "Место работы:";

            this.tb_SchoolName.Location = new System.Drawing.Point(236, 10);
            this.tb_SchoolName.Name = "tb_SchoolName";
            this.tb_SchoolName.Properties.MaxLength = 255;
            this.tb_SchoolName.Properties.ReadOnly = true;
            this.tb_SchoolName.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.tb_SchoolName.Size = new System.Drawing.Size(249, 20);
            this.tb_SchoolName.TabIndex = 0;

            this.labelControl2.Location = new System.Drawing.Point(89, 88);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(142, 13);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Ученая степень:";
            this.labelControl2.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.labelControl1.Location = new System.Drawing.Point(2, 62);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(229, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Уровень профессионального образования:";
            this.labelControl1.TextAlign = System.Drawing.ContentAlignment.TopRight;

            this.cb_EducationKind.Location = new System.Drawing.Point(237, 84);
            this.cb_EducationKind.Name = "cb_EducationKind";
            this.cb_EducationKind.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_EducationKind.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_EducationKind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_EducationKind.Properties.NullText = "Выберите из списка";
            this.cb_EducationKind.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_EducationKind.Properties.ShowHeader = false;
            this.cb_EducationKind.Size = new System.Drawing.Size(329, 20);
            this.cb_EducationKind.TabIndex = 4;

            this.cb_EducationType.Location = new System.Drawing.Point(237, 59);
            this.cb_EducationType.Name = "cb_EducationType";
            this.cb_EducationType.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_EducationType.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.cb_EducationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_EducationType.Properties.NullText = "Выберите из списка";
            this.cb_EducationType.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_EducationType.Properties.ShowHeader = false;
            this.cb_EducationType.Size = new System.Drawing.Size(329, 20);
            this.cb_EducationType.TabIndex = 3;

            this.xtraTabPageExpertSubjectCategories.Controls.Add(this.expertSubjectsInfo);
            this.xtraTabPageExpertSubjectCategories.Name = "xtraTabPageExpertSubjectCategories";
            this.xtraTabPageExpertSubjectCategories.Size = new System.Drawing.Size(791, 277);
            this.xtraTabPageExpertSubjectCategories.Tag = RBD.Client.Forms.Controls.MVP.ExpertsCardPages.Subjects;
            this.xtraTabPageExpertSubjectCategories.Text = "Предметная специализация";

            this.expertSubjectsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expertSubjectsInfo.FistCategory = 0;
            this.expertSubjectsInfo.Location = new System.Drawing.Point(0, 0);
            this.expertSubjectsInfo.Name = "expertSubjectsInfo";
            this.expertSubjectsInfo.Size = new System.Drawing.Size(791, 277);
            this.expertSubjectsInfo.TabIndex = 0;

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
            this.cardButtonsControl1.Size = new System.Drawing.Size(800, 29);
            this.cardButtonsControl1.SyncEnabled = true;
            this.cardButtonsControl1.SyncVisible = true;
            this.cardButtonsControl1.TabIndex = 2;

            this.gridView3.Name = "gridView3";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(800, 0);
            this.Name = "ExpertsCardControl";
            this.Size = new System.Drawing.Size(800, 561);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_BirthYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_gender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SecondName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_code.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inConflictCommissionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_pos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_PrecendingYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Seniority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Qualification.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_anoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SchoolName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_EducationType.Properties)).EndInit();
            this.xtraTabPageExpertSubjectCategories.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn ParticipantCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FIOColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentDescColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit tb_BirthYear;
        private DevExpress.XtraEditors.LookUpEdit cb_gender;
        private System.Windows.Forms.Label label4;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit cb_fio;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Name;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_SecondName;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Fio;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit tb_code;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.CheckEdit cb_anoter;
        private System.Windows.Forms.Label label11;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit tb_SchoolName;
        private System.Windows.Forms.Label labelControl2;
        private System.Windows.Forms.Label labelControl1;
        private DevExpress.XtraEditors.LookUpEdit cb_EducationKind;
        private DevExpress.XtraEditors.LookUpEdit cb_EducationType;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageExpertSubjectCategories;
        private RBD.Client.Forms.Controls.ExpertControls.ExpertSubjectInfoControl expertSubjectsInfo;
        private RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl cardButtonsControl1;
        private DevExpress.XtraEditors.SimpleButton btnSelectSchool;
        private System.Windows.Forms.Label qualificationLabel;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Qualification;
        private RBD.Client.Forms.Controls.ControlCommon.DocumentControl documentInfo;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.CheckEdit inConflictCommissionCheckEdit;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_pos;
        private System.Windows.Forms.Label labelControl4;
        private System.Windows.Forms.Label labelControl3;
        protected DevExpress.XtraEditors.CheckEdit chb_PrecendingYear;
        private DevExpress.XtraEditors.SpinEdit tb_Seniority;
    }
}
