namespace RBD.Client.Forms.Controls
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;
    using RBD.Client.Forms.Controls.ControlCommon;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ParticipantsControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.открвтьОУВДеревеToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.participantView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.chooseColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.PClassColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.authCodeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FIOColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocSeriesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DocumentNumColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SubjectCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SchoolColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.School = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giaFormNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DublicatesCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CodeMSU = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDeleteType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.mainInfo = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantMainInfoControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.paramInfo = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantParamInfoControl();
            this.opusTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.opusInfo = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btPrintOpusPass = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.examsInfo = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantExamsInfoControl();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this._profilingSubjectsInfo = new RBD.Client.Forms.Controls.ParticipantControls.SubjectsInfoControl();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this._shortSubjects = new RBD.Client.Forms.Controls.ParticipantControls.SubjectsInfoControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gcParticipantExamOnStation = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.choose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ExamName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.testTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StationCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamPassLastPrintDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ExamPassIssueDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridView7 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pn_Pass = new DevExpress.XtraEditors.PanelControl();
            this.btPrintPass = new DevExpress.XtraEditors.SimpleButton();
            this.cancelAppointment = new DevExpress.XtraEditors.SimpleButton();
            this.bt_UnselectAll = new DevExpress.XtraEditors.SimpleButton();
            this.bt_SelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlDoubles = new DevExpress.XtraGrid.GridControl();
            this.gridViewDoubles = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridView5 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.AppealsTab = new DevExpress.XtraTab.XtraTabPage();
            this.participantApellsInfo = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantApells();
            this.BlanksTab = new DevExpress.XtraTab.XtraTabPage();
            this.participantBlanks1 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantBlanks();
            this.ResultsTab = new DevExpress.XtraTab.XtraTabPage();
            this.participantAnswers = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantAnswers();
            this.CertificateTab = new DevExpress.XtraTab.XtraTabPage();
            this.participantCertsControl1 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantCertsControl();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipExamInfo = new DevExpress.Utils.ToolTipController(this.components);
            this.participantOpusInfoControl1 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl();
            this.participantOpusInfoControl2 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl();
            this.participantOpusInfoControl3 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl();
            this.participantOpusInfoControl4 = new RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.participantView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.opusTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcParticipantExamOnStation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).BeginInit();
            this.pn_Pass.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDoubles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoubles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).BeginInit();
            this.AppealsTab.SuspendLayout();
            this.BlanksTab.SuspendLayout();
            this.ResultsTab.SuspendLayout();
            this.CertificateTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.gridControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.xtraTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.cardButtonsControl1);
            this.splitContainer1.Size = new System.Drawing.Size(900, 505);
            this.splitContainer1.SplitterDistance = 198;
            this.splitContainer1.TabIndex = 1;
            // 
            // gridControl1
            // 
            this.gridControl1.AllowRestoreSelectionAndFocusedRow = DevExpress.Utils.DefaultBoolean.False;
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            gridLevelNode1.RelationName = "Level1";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.participantView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit5});
            this.gridControl1.Size = new System.Drawing.Size(900, 198);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.participantView,
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.открвтьОУВДеревеToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(192, 26);
            // 
            // открвтьОУВДеревеToolStripMenuItem
            // 
            this.открвтьОУВДеревеToolStripMenuItem.Name = "открвтьОУВДеревеToolStripMenuItem";
            this.открвтьОУВДеревеToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.открвтьОУВДеревеToolStripMenuItem.Text = "Открыть ОО в дереве";
            this.открвтьОУВДеревеToolStripMenuItem.Click += new System.EventHandler(this.открвтьОУВДеревеToolStripMenuItem_Click);
            // 
            // participantView
            // 
            this.participantView.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.participantView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.participantView.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.participantView.Appearance.EvenRow.Options.UseBackColor = true;
            this.participantView.Appearance.EvenRow.Options.UseBorderColor = true;
            this.participantView.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.participantView.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.participantView.Appearance.OddRow.Options.UseBackColor = true;
            this.participantView.Appearance.OddRow.Options.UseBorderColor = true;
            this.participantView.Appearance.OddRow.Options.UseImage = true;
            this.participantView.Appearance.Row.Options.UseBackColor = true;
            this.participantView.Appearance.Row.Options.UseBorderColor = true;
            this.participantView.Appearance.Row.Options.UseImage = true;
            this.participantView.Appearance.Row.Options.UseTextOptions = true;
            this.participantView.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.participantView.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.participantView.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.participantView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.participantView.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.participantView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.chooseColumn,
            this.PClassColumn,
            this.authCodeColumn,
            this.FIOColumn,
            this.DocSeriesColumn,
            this.DocumentNumColumn,
            this.ExamCountColumn,
            this.SubjectCountColumn,
            this.SchoolColumn,
            this.School,
            this.giaFormNameColumn,
            this.DublicatesCountColumn,
            this.CodeMSU,
            this.columnDeleteType});
            this.participantView.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.participantView.DetailHeight = 390;
            this.participantView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.participantView.GridControl = this.gridControl1;
            this.participantView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.participantView.Name = "participantView";
            this.participantView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.participantView.OptionsBehavior.AutoSelectAllInEditor = false;
            this.participantView.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.participantView.OptionsBehavior.Editable = false;
            this.participantView.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.participantView.OptionsCustomization.AllowFilter = false;
            this.participantView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.participantView.OptionsFilter.AllowFilterEditor = false;
            this.participantView.OptionsFilter.AllowMRUFilterList = false;
            this.participantView.OptionsMenu.EnableFooterMenu = false;
            this.participantView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.participantView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.participantView.OptionsView.EnableAppearanceEvenRow = true;
            this.participantView.OptionsView.EnableAppearanceOddRow = true;
            this.participantView.OptionsView.ShowFooter = true;
            this.participantView.OptionsView.ShowGroupPanel = false;
            this.participantView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.participantView_CustomRowCellEdit);
            this.participantView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.participantView_MouseMove);
            // 
            // chooseColumn
            // 
            this.chooseColumn.Caption = "Выбор";
            this.chooseColumn.ColumnEdit = this.repositoryItemCheckEdit5;
            this.chooseColumn.FieldName = "Choose";
            this.chooseColumn.Name = "chooseColumn";
            this.chooseColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.chooseColumn.SummaryItem.DisplayFormat = "{0}";
            this.chooseColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.chooseColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.chooseColumn.Visible = true;
            this.chooseColumn.VisibleIndex = 0;
            this.chooseColumn.Width = 74;
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // PClassColumn
            // 
            this.PClassColumn.Caption = "Класс";
            this.PClassColumn.FieldName = "PClass";
            this.PClassColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.PClassColumn.Name = "PClassColumn";
            this.PClassColumn.OptionsColumn.AllowEdit = false;
            this.PClassColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.PClassColumn.OptionsColumn.ReadOnly = true;
            this.PClassColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.PClassColumn.Visible = true;
            this.PClassColumn.VisibleIndex = 2;
            this.PClassColumn.Width = 101;
            // 
            // FIOColumn
            // 
            this.FIOColumn.Caption = "ФИО";
            this.FIOColumn.FieldName = "Fio";
            this.FIOColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.FIOColumn.Name = "FIOColumn";
            this.FIOColumn.OptionsColumn.AllowEdit = false;
            this.FIOColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.FIOColumn.OptionsColumn.ReadOnly = true;
            this.FIOColumn.SummaryItem.DisplayFormat = "Кол-во участников: {0}";
            this.FIOColumn.SummaryItem.FieldName = "PagerCount";
            this.FIOColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.FIOColumn.SummaryItem.Tag = 1;
            this.FIOColumn.Visible = true;
            this.FIOColumn.VisibleIndex = 3;
            this.FIOColumn.Width = 288;
            // 
            // authCodeColumn
            // 
            this.authCodeColumn.Caption = "Код регистрации";
            this.authCodeColumn.FieldName = "AuthCode";
            this.authCodeColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.authCodeColumn.Name = "authCodeColumn";
            this.authCodeColumn.OptionsColumn.AllowEdit = false;
            this.authCodeColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.authCodeColumn.OptionsColumn.ReadOnly = true;
            this.authCodeColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.authCodeColumn.Visible = true;
            this.authCodeColumn.VisibleIndex = 4;
            this.authCodeColumn.Width = 101;
            // 
            // DocSeriesColumn
            // 
            this.DocSeriesColumn.Caption = "Серия документа";
            this.DocSeriesColumn.FieldName = "Document.DocumentSeries";
            this.DocSeriesColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.DocSeriesColumn.Name = "DocSeriesColumn";
            this.DocSeriesColumn.OptionsColumn.AllowEdit = false;
            this.DocSeriesColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.DocSeriesColumn.OptionsColumn.ReadOnly = true;
            this.DocSeriesColumn.Visible = true;
            this.DocSeriesColumn.VisibleIndex = 6;
            this.DocSeriesColumn.Width = 39;
            // 
            // DocumentNumColumn
            // 
            this.DocumentNumColumn.Caption = "Номер документа";
            this.DocumentNumColumn.FieldName = "Document.DocumentNumber";
            this.DocumentNumColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.DocumentNumColumn.Name = "DocumentNumColumn";
            this.DocumentNumColumn.OptionsColumn.AllowEdit = false;
            this.DocumentNumColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.DocumentNumColumn.OptionsColumn.ReadOnly = true;
            this.DocumentNumColumn.Visible = true;
            this.DocumentNumColumn.VisibleIndex = 7;
            this.DocumentNumColumn.Width = 39;
            // 
            // ExamCountColumn
            // 
            this.ExamCountColumn.Caption = "Кол-во экзаменов";
            this.ExamCountColumn.FieldName = "ExamCount";
            this.ExamCountColumn.Name = "ExamCountColumn";
            this.ExamCountColumn.OptionsColumn.AllowEdit = false;
            this.ExamCountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ExamCountColumn.OptionsColumn.ReadOnly = true;
            this.ExamCountColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.ExamCountColumn.Visible = true;
            this.ExamCountColumn.VisibleIndex = 9;
            this.ExamCountColumn.Width = 80;
            // 
            // SubjectCountColumn
            // 
            this.SubjectCountColumn.Caption = "Кол-во предметов";
            this.SubjectCountColumn.FieldName = "SubjectCount";
            this.SubjectCountColumn.Name = "SubjectCountColumn";
            this.SubjectCountColumn.OptionsColumn.AllowEdit = false;
            this.SubjectCountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.SubjectCountColumn.OptionsColumn.ReadOnly = true;
            this.SubjectCountColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.SubjectCountColumn.Visible = true;
            this.SubjectCountColumn.VisibleIndex = 10;
            this.SubjectCountColumn.Width = 80;
            // 
            // SchoolColumn
            // 
            this.SchoolColumn.Caption = "Код ОО";
            this.SchoolColumn.FieldName = "SchoolCodes";
            this.SchoolColumn.Name = "SchoolColumn";
            this.SchoolColumn.OptionsColumn.AllowEdit = false;
            this.SchoolColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.SchoolColumn.OptionsColumn.ReadOnly = true;
            this.SchoolColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.SchoolColumn.Visible = true;
            this.SchoolColumn.VisibleIndex = 1;
            this.SchoolColumn.Width = 108;
            // 
            // School
            // 
            this.School.Caption = "ОО регистрации";
            this.School.FieldName = "SchoolRegistration";
            this.School.Name = "School";
            // 
            // giaFormNameColumn
            // 
            this.giaFormNameColumn.Caption = "Форма ГИА";
            this.giaFormNameColumn.FieldName = "GiaFormName";
            this.giaFormNameColumn.Name = "giaFormNameColumn";
            this.giaFormNameColumn.OptionsColumn.AllowEdit = false;
            this.giaFormNameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.giaFormNameColumn.OptionsColumn.ReadOnly = true;
            this.giaFormNameColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.giaFormNameColumn.Visible = true;
            this.giaFormNameColumn.VisibleIndex = 8;
            this.giaFormNameColumn.Width = 71;
            // 
            // DublicatesCountColumn
            // 
            this.DublicatesCountColumn.Caption = "Кол-во дублей";
            this.DublicatesCountColumn.FieldName = "DublicatesCount";
            this.DublicatesCountColumn.Name = "DublicatesCountColumn";
            this.DublicatesCountColumn.OptionsColumn.AllowEdit = false;
            this.DublicatesCountColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.DublicatesCountColumn.OptionsColumn.ReadOnly = true;
            this.DublicatesCountColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.DublicatesCountColumn.Visible = true;
            this.DublicatesCountColumn.VisibleIndex = 11;
            this.DublicatesCountColumn.Width = 79;
            // 
            // CodeMSU
            // 
            this.CodeMSU.Caption = "Код МСУ";
            this.CodeMSU.FieldName = "GovernmentCode";
            this.CodeMSU.Name = "CodeMSU";
            this.CodeMSU.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // columnDeleteType
            // 
            this.columnDeleteType.Caption = "Статус";
            this.columnDeleteType.FieldName = "DeleteTypeName";
            this.columnDeleteType.Name = "columnDeleteType";
            this.columnDeleteType.Visible = true;
            this.columnDeleteType.VisibleIndex = 4;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 29);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(900, 274);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.opusTabPage,
            this.xtraTabPage3,
            this.xtraTabPage7,
            this.xtraTabPage4,
            this.xtraTabPage5,
            this.xtraTabPage6,
            this.AppealsTab,
            this.BlanksTab,
            this.ResultsTab,
            this.CertificateTab});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.mainInfo);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage1.Tag = 0;
            this.xtraTabPage1.Text = "Основные";
            // 
            // mainInfo
            // 
            this.mainInfo.BirthDay = new System.DateTime(1995, 1, 1, 0, 0, 0, 0);
            this.mainInfo.Blocked = false;
            this.mainInfo.BlockedReason = "";
            this.mainInfo.CitizenshipParticipant = null;
            this.mainInfo.CitizenshipSelected = 0;
            this.mainInfo.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.mainInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainInfo.DocumentNumber = "";
            this.mainInfo.DocumentSeries = "";
            this.mainInfo.DocumentType = null;
            this.mainInfo.DocumentTypeSelected = null;
            this.mainInfo.Location = new System.Drawing.Point(0, 0);
            this.mainInfo.Name = "mainInfo";
            this.mainInfo.ParticipantCode = "";
            this.mainInfo.ParticipantId = null;
            this.mainInfo.ParticipantName = "";
            this.mainInfo.SecondName = "";
            this.mainInfo.Sex = RBD.Common.Enums.Gender.Female;
            this.mainInfo.Size = new System.Drawing.Size(891, 243);
            this.mainInfo.SnilsNumber = "";
            this.mainInfo.Surname = "";
            this.mainInfo.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.paramInfo);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage2.Tag = 1;
            this.xtraTabPage2.Text = "Параметры";
            // 
            // paramInfo
            // 
            this.paramInfo.ClosedEducation = false;
            this.paramInfo.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.paramInfo.Disability = false;
            this.paramInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramInfo.EducationFormSelected = null;
            this.paramInfo.Enable = false;
            this.paramInfo.FormationForeignState = false;
            this.paramInfo.Gia = RBD.Common.Enums.Gia.None;
            this.paramInfo.GiaAllowed = false;
            this.paramInfo.GiaResultSelected = RBD.Common.Enums.GiaAccept.Unknown;
            this.paramInfo.IsVirtualSchool = false;
            this.paramInfo.LimitPotencialTypeSelected = RBD.Common.Enums.LimitPotencial.Selected;
            this.paramInfo.Location = new System.Drawing.Point(0, 0);
            this.paramInfo.MOYONumber = null;
            this.paramInfo.Name = "paramInfo";
            this.paramInfo.OutcomingSchool = null;
            this.paramInfo.OYNumber = null;
            this.paramInfo.Participant = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.paramInfo.ParticipiantCategorySelected = null;
            this.paramInfo.PClass = "";
            this.paramInfo.Refugee = false;
            this.paramInfo.SchoolParticipantsIds = null;
            this.paramInfo.SchoolsSelected = null;
            this.paramInfo.SelectedRegion = null;
            this.paramInfo.Size = new System.Drawing.Size(891, 243);
            this.paramInfo.TabIndex = 0;
            // 
            // opusTabPage
            // 
            this.opusTabPage.Controls.Add(this.opusInfo);
            this.opusTabPage.Controls.Add(this.panelControl2);
            this.opusTabPage.Name = "opusTabPage";
            this.opusTabPage.Size = new System.Drawing.Size(891, 243);
            this.opusTabPage.Tag = 2;
            this.opusTabPage.Text = "Сочинение (Изложение)";
            // 
            // opusInfo
            // 
            this.opusInfo.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.opusInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opusInfo.Location = new System.Drawing.Point(0, 0);
            this.opusInfo.MOYONumber = null;
            this.opusInfo.Name = "opusInfo";
            this.opusInfo.OYNumber = null;
            this.opusInfo.Size = new System.Drawing.Size(891, 217);
            this.opusInfo.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btPrintOpusPass);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 217);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(891, 26);
            this.panelControl2.TabIndex = 1;
            // 
            // btPrintOpusPass
            // 
            this.btPrintOpusPass.Dock = System.Windows.Forms.DockStyle.Right;
            this.btPrintOpusPass.Location = new System.Drawing.Point(632, 0);
            this.btPrintOpusPass.Name = "btPrintOpusPass";
            this.btPrintOpusPass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btPrintOpusPass.Size = new System.Drawing.Size(259, 26);
            this.btPrintOpusPass.TabIndex = 9;
            this.btPrintOpusPass.Text = "Уведомление на Сочинение/Изложение";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.examsInfo);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage3.Tag = 3;
            this.xtraTabPage3.Text = "Экзамены";
            // 
            // examsInfo
            // 
            this.examsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.examsInfo.GiaAllowed = false;
            this.examsInfo.IsEnabled = false;
            this.examsInfo.Location = new System.Drawing.Point(0, 0);
            this.examsInfo.Name = "examsInfo";
            this.examsInfo.Size = new System.Drawing.Size(891, 243);
            this.examsInfo.SubjectsExamsList = null;
            this.examsInfo.TabIndex = 0;
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this._profilingSubjectsInfo);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage7.Tag = 4;
            this.xtraTabPage7.Text = "Профильные предметы";
            // 
            // _profilingSubjectsInfo
            // 
            this._profilingSubjectsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._profilingSubjectsInfo.Location = new System.Drawing.Point(0, 0);
            this._profilingSubjectsInfo.Name = "_profilingSubjectsInfo";
            this._profilingSubjectsInfo.Size = new System.Drawing.Size(891, 243);
            this._profilingSubjectsInfo.TabIndex = 0;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this._shortSubjects);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage4.Tag = 5;
            this.xtraTabPage4.Text = "Предметы, препод. по сокращенной программе";
            // 
            // _shortSubjects
            // 
            this._shortSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this._shortSubjects.Location = new System.Drawing.Point(0, 0);
            this._shortSubjects.Name = "_shortSubjects";
            this._shortSubjects.Size = new System.Drawing.Size(891, 243);
            this._shortSubjects.TabIndex = 0;
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panelControl1);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage5.Tag = 6;
            this.xtraTabPage5.Text = "Назначения на экзамены в ППЭ";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gcParticipantExamOnStation);
            this.panelControl1.Controls.Add(this.pn_Pass);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(891, 243);
            this.panelControl1.TabIndex = 11;
            // 
            // gcParticipantExamOnStation
            // 
            this.gcParticipantExamOnStation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcParticipantExamOnStation.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcParticipantExamOnStation.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gcParticipantExamOnStation.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcParticipantExamOnStation.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcParticipantExamOnStation.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcParticipantExamOnStation.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gcParticipantExamOnStation.Location = new System.Drawing.Point(0, 0);
            this.gcParticipantExamOnStation.MainView = this.gridViewStationWorkers;
            this.gcParticipantExamOnStation.Name = "gcParticipantExamOnStation";
            this.gcParticipantExamOnStation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4,
            this.repositoryItemButtonEdit1,
            this.repositoryItemDateEdit1});
            this.gcParticipantExamOnStation.Size = new System.Drawing.Size(891, 219);
            this.gcParticipantExamOnStation.TabIndex = 6;
            this.gcParticipantExamOnStation.UseEmbeddedNavigator = true;
            this.gcParticipantExamOnStation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView7});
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
            this.gridViewStationWorkers.ColumnPanelRowHeight = 25;
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.choose,
            this.ExamName,
            this.testTypeGridColumn,
            this.ExamDate,
            this.StationCode,
            this.PPE,
            this.gridColumn9,
            this.ExamPassLastPrintDate,
            this.ExamPassIssueDateColumn,
            this.gridColumn8});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkers.GridControl = this.gcParticipantExamOnStation;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStationWorkers.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStationWorkers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowDetailButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewStationWorkers.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStationWorkers_CustomRowCellEdit);
            this.gridViewStationWorkers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStationWorkers_FocusedRowChanged);
            // 
            // choose
            // 
            this.choose.Caption = "Выбор";
            this.choose.ColumnEdit = this.repositoryItemCheckEdit4;
            this.choose.FieldName = "Choose";
            this.choose.MaxWidth = 75;
            this.choose.Name = "choose";
            this.choose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.choose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.choose.Visible = true;
            this.choose.VisibleIndex = 0;
            this.choose.Width = 48;
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // ExamName
            // 
            this.ExamName.Caption = "Предмет";
            this.ExamName.FieldName = "SubjectName";
            this.ExamName.Name = "ExamName";
            this.ExamName.OptionsColumn.AllowEdit = false;
            this.ExamName.OptionsColumn.AllowFocus = false;
            this.ExamName.OptionsColumn.ReadOnly = true;
            this.ExamName.Visible = true;
            this.ExamName.VisibleIndex = 1;
            this.ExamName.Width = 161;
            // 
            // testTypeGridColumn
            // 
            this.testTypeGridColumn.Caption = "Форма ГИА";
            this.testTypeGridColumn.FieldName = "TestTypeName";
            this.testTypeGridColumn.Name = "testTypeGridColumn";
            this.testTypeGridColumn.OptionsColumn.AllowEdit = false;
            this.testTypeGridColumn.OptionsColumn.AllowFocus = false;
            this.testTypeGridColumn.OptionsColumn.ReadOnly = true;
            this.testTypeGridColumn.Visible = true;
            this.testTypeGridColumn.VisibleIndex = 2;
            this.testTypeGridColumn.Width = 65;
            // 
            // ExamDate
            // 
            this.ExamDate.Caption = "Дата";
            this.ExamDate.FieldName = "ExDate";
            this.ExamDate.Name = "ExamDate";
            this.ExamDate.OptionsColumn.AllowEdit = false;
            this.ExamDate.OptionsColumn.AllowFocus = false;
            this.ExamDate.OptionsColumn.ReadOnly = true;
            this.ExamDate.Visible = true;
            this.ExamDate.VisibleIndex = 4;
            this.ExamDate.Width = 87;
            // 
            // StationCode
            // 
            this.StationCode.Caption = "Код";
            this.StationCode.FieldName = "StationCodeString";
            this.StationCode.Name = "StationCode";
            this.StationCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.StationCode.OptionsColumn.ReadOnly = true;
            this.StationCode.Visible = true;
            this.StationCode.VisibleIndex = 5;
            this.StationCode.Width = 62;
            // 
            // PPE
            // 
            this.PPE.Caption = "ППЭ";
            this.PPE.FieldName = "StationName";
            this.PPE.Name = "PPE";
            this.PPE.OptionsColumn.ReadOnly = true;
            this.PPE.Visible = true;
            this.PPE.VisibleIndex = 6;
            this.PPE.Width = 109;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Этап";
            this.gridColumn9.FieldName = "WaveName";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.OptionsColumn.AllowFocus = false;
            this.gridColumn9.OptionsColumn.ReadOnly = true;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 3;
            this.gridColumn9.Width = 78;
            // 
            // ExamPassLastPrintDate
            // 
            this.ExamPassLastPrintDate.Caption = "Уведомление напечатано";
            this.ExamPassLastPrintDate.FieldName = "ExamPassInfo";
            this.ExamPassLastPrintDate.Name = "ExamPassLastPrintDate";
            this.ExamPassLastPrintDate.OptionsColumn.AllowEdit = false;
            this.ExamPassLastPrintDate.OptionsColumn.AllowFocus = false;
            this.ExamPassLastPrintDate.OptionsColumn.ReadOnly = true;
            this.ExamPassLastPrintDate.Visible = true;
            this.ExamPassLastPrintDate.VisibleIndex = 7;
            this.ExamPassLastPrintDate.Width = 87;
            // 
            // ExamPassIssueDateColumn
            // 
            this.ExamPassIssueDateColumn.Caption = "Уведомление выдано";
            this.ExamPassIssueDateColumn.ColumnEdit = this.repositoryItemDateEdit1;
            this.ExamPassIssueDateColumn.FieldName = "ExamPassIssueDate";
            this.ExamPassIssueDateColumn.Name = "ExamPassIssueDateColumn";
            this.ExamPassIssueDateColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.ExamPassIssueDateColumn.Visible = true;
            this.ExamPassIssueDateColumn.VisibleIndex = 8;
            this.ExamPassIssueDateColumn.Width = 81;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Рассадка";
            this.gridColumn8.FieldName = "Seating";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.OptionsColumn.AllowFocus = false;
            this.gridColumn8.OptionsColumn.ReadOnly = true;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 9;
            this.gridColumn8.Width = 92;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // gridView7
            // 
            this.gridView7.GridControl = this.gcParticipantExamOnStation;
            this.gridView7.Name = "gridView7";
            // 
            // pn_Pass
            // 
            this.pn_Pass.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pn_Pass.Controls.Add(this.btPrintPass);
            this.pn_Pass.Controls.Add(this.cancelAppointment);
            this.pn_Pass.Controls.Add(this.bt_UnselectAll);
            this.pn_Pass.Controls.Add(this.bt_SelectAll);
            this.pn_Pass.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pn_Pass.Location = new System.Drawing.Point(0, 219);
            this.pn_Pass.Name = "pn_Pass";
            this.pn_Pass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pn_Pass.Size = new System.Drawing.Size(891, 24);
            this.pn_Pass.TabIndex = 0;
            // 
            // btPrintPass
            // 
            this.btPrintPass.Dock = System.Windows.Forms.DockStyle.Right;
            this.btPrintPass.Location = new System.Drawing.Point(567, 0);
            this.btPrintPass.Name = "btPrintPass";
            this.btPrintPass.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btPrintPass.Size = new System.Drawing.Size(188, 24);
            this.btPrintPass.TabIndex = 9;
            this.btPrintPass.Text = "Уведомление на ГИА";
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
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.simpleButton2);
            this.xtraTabPage6.Controls.Add(this.simpleButton1);
            this.xtraTabPage6.Controls.Add(this.gridControlDoubles);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.PageVisible = false;
            this.xtraTabPage6.Size = new System.Drawing.Size(891, 243);
            this.xtraTabPage6.Tag = 7;
            this.xtraTabPage6.Text = "Дубликаты";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Enabled = false;
            this.simpleButton2.Location = new System.Drawing.Point(663, 220);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(124, 25);
            this.simpleButton2.TabIndex = 16;
            this.simpleButton2.Text = "Карточка участника";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Enabled = false;
            this.simpleButton1.Location = new System.Drawing.Point(793, 220);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(95, 25);
            this.simpleButton1.TabIndex = 15;
            this.simpleButton1.Text = "Восстановить";
            // 
            // gridControlDoubles
            // 
            this.gridControlDoubles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlDoubles.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlDoubles.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlDoubles.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlDoubles.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlDoubles.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlDoubles.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlDoubles.Location = new System.Drawing.Point(3, 3);
            this.gridControlDoubles.MainView = this.gridViewDoubles;
            this.gridControlDoubles.Name = "gridControlDoubles";
            this.gridControlDoubles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3});
            this.gridControlDoubles.Size = new System.Drawing.Size(885, 211);
            this.gridControlDoubles.TabIndex = 7;
            this.gridControlDoubles.UseEmbeddedNavigator = true;
            this.gridControlDoubles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDoubles,
            this.gridView5});
            // 
            // gridViewDoubles
            // 
            this.gridViewDoubles.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewDoubles.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewDoubles.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewDoubles.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewDoubles.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewDoubles.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewDoubles.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewDoubles.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewDoubles.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewDoubles.Appearance.OddRow.Options.UseImage = true;
            this.gridViewDoubles.Appearance.Row.Options.UseBackColor = true;
            this.gridViewDoubles.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewDoubles.Appearance.Row.Options.UseImage = true;
            this.gridViewDoubles.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewDoubles.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewDoubles.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewDoubles.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewDoubles.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewDoubles.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewDoubles.ColumnPanelRowHeight = 25;
            this.gridViewDoubles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
            this.gridViewDoubles.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewDoubles.DetailHeight = 390;
            this.gridViewDoubles.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewDoubles.GridControl = this.gridControlDoubles;
            this.gridViewDoubles.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewDoubles.Name = "gridViewDoubles";
            this.gridViewDoubles.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDoubles.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewDoubles.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewDoubles.OptionsFilter.AllowFilterEditor = false;
            this.gridViewDoubles.OptionsMenu.EnableColumnMenu = false;
            this.gridViewDoubles.OptionsMenu.EnableFooterMenu = false;
            this.gridViewDoubles.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewDoubles.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewDoubles.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewDoubles.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewDoubles.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewDoubles.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewDoubles.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewDoubles.OptionsView.ShowDetailButtons = false;
            this.gridViewDoubles.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewDoubles.OptionsView.ShowGroupPanel = false;
            this.gridViewDoubles.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Выбор";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit3;
            this.gridColumn1.FieldName = "Choose";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Код ОО";
            this.gridColumn3.FieldName = "SchoolCode";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "ФИО";
            this.gridColumn4.FieldName = "FIO";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowFocus = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Документ";
            this.gridColumn5.FieldName = "DocumentDesc";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.AllowFocus = false;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Дата рождения";
            this.gridColumn6.FieldName = "BirthDay";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowFocus = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 4;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Дата регистрации";
            this.gridColumn7.FieldName = "RegistrationDate";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowFocus = false;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 5;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gridControlDoubles;
            this.gridView5.Name = "gridView5";
            // 
            // AppealsTab
            // 
            this.AppealsTab.Controls.Add(this.participantApellsInfo);
            this.AppealsTab.Name = "AppealsTab";
            this.AppealsTab.Size = new System.Drawing.Size(891, 243);
            this.AppealsTab.Tag = 8;
            this.AppealsTab.Text = "Апелляции";
            // 
            // participantApellsInfo
            // 
            this.participantApellsInfo.Apells = null;
            this.participantApellsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantApellsInfo.Location = new System.Drawing.Point(0, 0);
            this.participantApellsInfo.Name = "participantApellsInfo";
            this.participantApellsInfo.Size = new System.Drawing.Size(891, 243);
            this.participantApellsInfo.TabIndex = 0;
            // 
            // BlanksTab
            // 
            this.BlanksTab.Controls.Add(this.participantBlanks1);
            this.BlanksTab.Name = "BlanksTab";
            this.BlanksTab.Size = new System.Drawing.Size(891, 243);
            this.BlanksTab.Tag = 9;
            this.BlanksTab.Text = "Бланки";
            // 
            // participantBlanks1
            // 
            this.participantBlanks1.Blanks = null;
            this.participantBlanks1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantBlanks1.Location = new System.Drawing.Point(0, 0);
            this.participantBlanks1.Name = "participantBlanks1";
            this.participantBlanks1.Size = new System.Drawing.Size(891, 243);
            this.participantBlanks1.TabIndex = 0;
            // 
            // ResultsTab
            // 
            this.ResultsTab.Controls.Add(this.participantAnswers);
            this.ResultsTab.Name = "ResultsTab";
            this.ResultsTab.Size = new System.Drawing.Size(891, 243);
            this.ResultsTab.Tag = 10;
            this.ResultsTab.Text = "Результаты";
            // 
            // participantAnswers
            // 
            this.participantAnswers.Answers = null;
            this.participantAnswers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantAnswers.Location = new System.Drawing.Point(0, 0);
            this.participantAnswers.Name = "participantAnswers";
            this.participantAnswers.Size = new System.Drawing.Size(891, 243);
            this.participantAnswers.TabIndex = 0;
            // 
            // CertificateTab
            // 
            this.CertificateTab.Controls.Add(this.participantCertsControl1);
            this.CertificateTab.Name = "CertificateTab";
            this.CertificateTab.Size = new System.Drawing.Size(891, 243);
            this.CertificateTab.Tag = 11;
            this.CertificateTab.Text = "Свидетельства";
            // 
            // participantCertsControl1
            // 
            this.participantCertsControl1.Certs = null;
            this.participantCertsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.participantCertsControl1.Location = new System.Drawing.Point(0, 0);
            this.participantCertsControl1.Name = "participantCertsControl1";
            this.participantCertsControl1.Size = new System.Drawing.Size(891, 243);
            this.participantCertsControl1.TabIndex = 0;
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
            this.cardButtonsControl1.Size = new System.Drawing.Size(900, 29);
            this.cardButtonsControl1.SyncEnabled = true;
            this.cardButtonsControl1.SyncVisible = true;
            this.cardButtonsControl1.TabIndex = 11;
            // 
            // gridView3
            // 
            this.gridView3.Name = "gridView3";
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
            // participantOpusInfoControl1
            // 
            this.participantOpusInfoControl1.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.participantOpusInfoControl1.Location = new System.Drawing.Point(0, 0);
            this.participantOpusInfoControl1.MOYONumber = null;
            this.participantOpusInfoControl1.Name = "participantOpusInfoControl1";
            this.participantOpusInfoControl1.OYNumber = null;
            this.participantOpusInfoControl1.Size = new System.Drawing.Size(803, 391);
            this.participantOpusInfoControl1.TabIndex = 0;
            // 
            // participantOpusInfoControl2
            // 
            this.participantOpusInfoControl2.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.participantOpusInfoControl2.Location = new System.Drawing.Point(0, 0);
            this.participantOpusInfoControl2.MOYONumber = null;
            this.participantOpusInfoControl2.Name = "participantOpusInfoControl2";
            this.participantOpusInfoControl2.OYNumber = null;
            this.participantOpusInfoControl2.Size = new System.Drawing.Size(803, 391);
            this.participantOpusInfoControl2.TabIndex = 0;
            // 
            // participantOpusInfoControl3
            // 
            this.participantOpusInfoControl3.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.participantOpusInfoControl3.Location = new System.Drawing.Point(0, 0);
            this.participantOpusInfoControl3.MOYONumber = null;
            this.participantOpusInfoControl3.Name = "participantOpusInfoControl3";
            this.participantOpusInfoControl3.OYNumber = null;
            this.participantOpusInfoControl3.Size = new System.Drawing.Size(803, 391);
            this.participantOpusInfoControl3.TabIndex = 0;
            // 
            // participantOpusInfoControl4
            // 
            this.participantOpusInfoControl4.CurrentMode = RBD.Common.Enums.ControlMode.View;
            this.participantOpusInfoControl4.Location = new System.Drawing.Point(0, 0);
            this.participantOpusInfoControl4.MOYONumber = null;
            this.participantOpusInfoControl4.Name = "participantOpusInfoControl4";
            this.participantOpusInfoControl4.OYNumber = null;
            this.participantOpusInfoControl4.Size = new System.Drawing.Size(803, 391);
            this.participantOpusInfoControl4.TabIndex = 0;
            // 
            // ParticipantsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ParticipantsControl";
            this.Size = new System.Drawing.Size(900, 505);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.participantView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.opusTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage7.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcParticipantExamOnStation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pn_Pass)).EndInit();
            this.pn_Pass.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDoubles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDoubles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView5)).EndInit();
            this.AppealsTab.ResumeLayout(false);
            this.BlanksTab.ResumeLayout(false);
            this.ResultsTab.ResumeLayout(false);
            this.CertificateTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);

        }
    
        private System.ComponentModel.IContainer components = null;
        // Used by the opus-list toolbar handlers and the filter check (ParticipantsControl.OpusRegistration.cs);
        // no bar manager of this designer shows them.
        private DevExpress.XtraBars.BarButtonItem barOpusCheckAll = new DevExpress.XtraBars.BarButtonItem();
        private DevExpress.XtraBars.BarEditItem barEditItemPageSize = new DevExpress.XtraBars.BarEditItem();
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem открвтьОУВДеревеToolStripMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView participantView;
        private DevExpress.XtraGrid.Columns.GridColumn chooseColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn PClassColumn;
        private DevExpress.XtraGrid.Columns.GridColumn authCodeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FIOColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DocSeriesColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DocumentNumColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ExamCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SubjectCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SchoolColumn;
        private DevExpress.XtraGrid.Columns.GridColumn School;
        private DevExpress.XtraGrid.Columns.GridColumn giaFormNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DublicatesCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CodeMSU;
        private DevExpress.XtraGrid.Columns.GridColumn columnDeleteType;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantMainInfoControl mainInfo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantParamInfoControl paramInfo;
        private DevExpress.XtraTab.XtraTabPage opusTabPage;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl opusInfo;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btPrintOpusPass;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantExamsInfoControl examsInfo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private RBD.Client.Forms.Controls.ParticipantControls.SubjectsInfoControl _profilingSubjectsInfo;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private RBD.Client.Forms.Controls.ParticipantControls.SubjectsInfoControl _shortSubjects;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl gcParticipantExamOnStation;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkers;
        private DevExpress.XtraGrid.Columns.GridColumn choose;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn ExamName;
        private DevExpress.XtraGrid.Columns.GridColumn testTypeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ExamDate;
        private DevExpress.XtraGrid.Columns.GridColumn StationCode;
        private DevExpress.XtraGrid.Columns.GridColumn PPE;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn ExamPassLastPrintDate;
        private DevExpress.XtraGrid.Columns.GridColumn ExamPassIssueDateColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraEditors.PanelControl pn_Pass;
        private DevExpress.XtraEditors.SimpleButton btPrintPass;
        private DevExpress.XtraEditors.SimpleButton cancelAppointment;
        private DevExpress.XtraEditors.SimpleButton bt_UnselectAll;
        private DevExpress.XtraEditors.SimpleButton bt_SelectAll;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraGrid.GridControl gridControlDoubles;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDoubles;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraTab.XtraTabPage AppealsTab;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantApells participantApellsInfo;
        private DevExpress.XtraTab.XtraTabPage BlanksTab;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantBlanks participantBlanks1;
        private DevExpress.XtraTab.XtraTabPage ResultsTab;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantAnswers participantAnswers;
        private DevExpress.XtraTab.XtraTabPage CertificateTab;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantCertsControl participantCertsControl1;
        private RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl cardButtonsControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.Utils.ToolTipController toolTipExamInfo;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl participantOpusInfoControl1;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl participantOpusInfoControl2;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl participantOpusInfoControl3;
        private RBD.Client.Forms.Controls.ParticipantControls.ParticipantOpusInfoControl participantOpusInfoControl4;
    }
}
