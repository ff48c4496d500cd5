namespace RBD.Client.Forms.Controls.Planning.WorkersAppointmentControls
{
    partial class SWOEAppointmentControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gridControlStationWorkersExams = new DevExpress.XtraGrid.GridControl();
            this.gridViewStationWorkersExams = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SubjectCodesStringColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridView9 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnl_Buttons = new DevExpress.XtraEditors.PanelControl();
            this.unappointfromexam = new DevExpress.XtraEditors.SimpleButton();
            this.btn_AppointFromCommonList = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.appointworkers = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cb_Subjects = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.findonexam = new DevExpress.XtraEditors.SimpleButton();
            this.cb_ExamDates = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Waves = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkersExams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkersExams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons)).BeginInit();
            this.pnl_Buttons.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlStationWorkersExams
            // 
            this.gridControlStationWorkersExams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStationWorkersExams.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlStationWorkersExams.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlStationWorkersExams.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlStationWorkersExams.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlStationWorkersExams.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlStationWorkersExams.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlStationWorkersExams.Location = new System.Drawing.Point(0, 91);
            this.gridControlStationWorkersExams.MainView = this.gridViewStationWorkersExams;
            this.gridControlStationWorkersExams.Name = "gridControlStationWorkersExams";
            this.gridControlStationWorkersExams.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemLookUpEdit2});
            this.gridControlStationWorkersExams.Size = new System.Drawing.Size(776, 362);
            this.gridControlStationWorkersExams.TabIndex = 35;
            this.gridControlStationWorkersExams.UseEmbeddedNavigator = true;
            this.gridControlStationWorkersExams.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkersExams,
            this.gridView9});
            // 
            // gridViewStationWorkersExams
            // 
            this.gridViewStationWorkersExams.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkersExams.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkersExams.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkersExams.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkersExams.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkersExams.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewStationWorkersExams.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewStationWorkersExams.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewStationWorkersExams.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewStationWorkersExams.Appearance.OddRow.Options.UseImage = true;
            this.gridViewStationWorkersExams.Appearance.Row.Options.UseBackColor = true;
            this.gridViewStationWorkersExams.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewStationWorkersExams.Appearance.Row.Options.UseImage = true;
            this.gridViewStationWorkersExams.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewStationWorkersExams.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewStationWorkersExams.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewStationWorkersExams.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewStationWorkersExams.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewStationWorkersExams.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewStationWorkersExams.ColumnPanelRowHeight = 25;
            this.gridViewStationWorkersExams.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn15,
            this.gridColumn28,
            this.SubjectCodesStringColumn});
            this.gridViewStationWorkersExams.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkersExams.DetailHeight = 390;
            this.gridViewStationWorkersExams.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewStationWorkersExams.GridControl = this.gridControlStationWorkersExams;
            this.gridViewStationWorkersExams.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewStationWorkersExams.Name = "gridViewStationWorkersExams";
            this.gridViewStationWorkersExams.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkersExams.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkersExams.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStationWorkersExams.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewStationWorkersExams.OptionsFilter.AllowFilterEditor = false;
            this.gridViewStationWorkersExams.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorkersExams.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkersExams.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkersExams.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStationWorkersExams.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorkersExams.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewStationWorkersExams.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkersExams.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkersExams.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkersExams.OptionsView.ShowDetailButtons = false;
            this.gridViewStationWorkersExams.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewStationWorkersExams.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkersExams.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewStationWorkersExams.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn10, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewStationWorkersExams.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grid_CustomRowCellEdit);
            // 
            // gridColumn9
            // 
            this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn9.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn9.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn9.Caption = "Выбор";
            this.gridColumn9.ColumnEdit = this.repositoryItemCheckEdit3;
            this.gridColumn9.FieldName = "Choose";
            this.gridColumn9.MaxWidth = 75;
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            this.gridColumn9.Width = 72;
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // gridColumn10
            // 
            this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn10.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn10.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn10.Caption = "Код";
            this.gridColumn10.FieldName = "Code";
            this.gridColumn10.MaxWidth = 100;
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 1;
            this.gridColumn10.Width = 94;
            // 
            // gridColumn11
            // 
            this.gridColumn11.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn11.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn11.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn11.Caption = "ФИО";
            this.gridColumn11.FieldName = "FIO";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 2;
            this.gridColumn11.Width = 171;
            // 
            // gridColumn12
            // 
            this.gridColumn12.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn12.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn12.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn12.Caption = "Место работы";
            this.gridColumn12.FieldName = "Workplace";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 3;
            this.gridColumn12.Width = 184;
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.Caption = "Должность";
            this.gridColumn13.FieldName = "PositionName";
            this.gridColumn13.MaxWidth = 110;
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 4;
            this.gridColumn13.Width = 107;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Должность в ППЭ";
            this.gridColumn15.FieldName = "PPEPosition";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 6;
            this.gridColumn15.Width = 130;
            // 
            // gridColumn28
            // 
            this.gridColumn28.Caption = "Специализация";
            this.gridColumn28.FieldName = "SubjectSpecialize";
            this.gridColumn28.Name = "gridColumn28";
            this.gridColumn28.OptionsColumn.AllowEdit = false;
            this.gridColumn28.Visible = true;
            this.gridColumn28.VisibleIndex = 5;
            this.gridColumn28.Width = 79;
            // 
            // SubjectCodesStringColumn
            // 
            this.SubjectCodesStringColumn.Caption = "Предметы на дату";
            this.SubjectCodesStringColumn.FieldName = "ExamSubjectString";
            this.SubjectCodesStringColumn.Name = "SubjectCodesStringColumn";
            this.SubjectCodesStringColumn.OptionsColumn.AllowEdit = false;
            this.SubjectCodesStringColumn.Visible = true;
            this.SubjectCodesStringColumn.VisibleIndex = 7;
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "Выберите из списка";
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            // 
            // gridView9
            // 
            this.gridView9.GridControl = this.gridControlStationWorkersExams;
            this.gridView9.Name = "gridView9";
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.Controls.Add(this.unappointfromexam);
            this.pnl_Buttons.Controls.Add(this.btn_AppointFromCommonList);
            this.pnl_Buttons.Controls.Add(this.simpleButton1);
            this.pnl_Buttons.Controls.Add(this.simpleButton2);
            this.pnl_Buttons.Controls.Add(this.appointworkers);
            this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Buttons.Location = new System.Drawing.Point(0, 58);
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new System.Drawing.Size(776, 33);
            this.pnl_Buttons.TabIndex = 34;
            // 
            // unappointfromexam
            // 
            this.unappointfromexam.Location = new System.Drawing.Point(406, 5);
            this.unappointfromexam.Name = "unappointfromexam";
            this.unappointfromexam.Size = new System.Drawing.Size(113, 23);
            this.unappointfromexam.TabIndex = 7;
            this.unappointfromexam.Text = "Снять назначение";
            this.unappointfromexam.Click += new System.EventHandler(this.unappointfromexam_Click);
            // 
            // btn_AppointFromCommonList
            // 
            this.btn_AppointFromCommonList.Location = new System.Drawing.Point(233, 5);
            this.btn_AppointFromCommonList.Name = "btn_AppointFromCommonList";
            this.btn_AppointFromCommonList.Size = new System.Drawing.Size(167, 23);
            this.btn_AppointFromCommonList.TabIndex = 6;
            this.btn_AppointFromCommonList.Text = "Назначить из общего списка";
            this.btn_AppointFromCommonList.Click += new System.EventHandler(this.appointworkerscommon_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(549, 5);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(82, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "Выбрать все";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Location = new System.Drawing.Point(637, 5);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(134, 23);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.Text = "Отменить выделение";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // appointworkers
            // 
            this.appointworkers.Location = new System.Drawing.Point(5, 5);
            this.appointworkers.Name = "appointworkers";
            this.appointworkers.Size = new System.Drawing.Size(222, 23);
            this.appointworkers.TabIndex = 4;
            this.appointworkers.Text = "Назначить прикреплённых работников";
            this.appointworkers.Click += new System.EventHandler(this.appointworkers_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cb_Subjects);
            this.groupBox4.Controls.Add(this.findonexam);
            this.groupBox4.Controls.Add(this.cb_ExamDates);
            this.groupBox4.Controls.Add(this.labelControl4);
            this.groupBox4.Controls.Add(this.labelControl2);
            this.groupBox4.Controls.Add(this.cb_Waves);
            this.groupBox4.Controls.Add(this.labelControl3);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(776, 58);
            this.groupBox4.TabIndex = 36;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Выбор экзамена для назначения работников";
            // 
            // cb_Subjects
            // 
            this.cb_Subjects.Location = new System.Drawing.Point(512, 23);
            this.cb_Subjects.Name = "cb_Subjects";
            this.cb_Subjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Subjects.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            this.cb_Subjects.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_Subjects.Properties.SelectAllItemVisible = false;
            this.cb_Subjects.Properties.ShowAllItemVisible = false;
            this.cb_Subjects.Properties.ShowButtons = false;
            this.cb_Subjects.Size = new System.Drawing.Size(119, 20);
            this.cb_Subjects.TabIndex = 31;
            // 
            // findonexam
            // 
            this.findonexam.Location = new System.Drawing.Point(659, 23);
            this.findonexam.Name = "findonexam";
            this.findonexam.Size = new System.Drawing.Size(75, 23);
            this.findonexam.TabIndex = 7;
            this.findonexam.Text = "Показать";
            this.findonexam.Click += new System.EventHandler(this.findonexam_Click);
            // 
            // cb_ExamDates
            // 
            this.cb_ExamDates.Location = new System.Drawing.Point(298, 23);
            this.cb_ExamDates.Name = "cb_ExamDates";
            this.cb_ExamDates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_ExamDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ExamDates.Properties.NullText = "Выберите из списка";
            this.cb_ExamDates.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_ExamDates.Properties.ShowHeader = false;
            this.cb_ExamDates.Size = new System.Drawing.Size(135, 20);
            this.cb_ExamDates.TabIndex = 30;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(213, 26);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 13);
            this.labelControl4.TabIndex = 29;
            this.labelControl4.Text = "Дата экзамена:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Этап:";
            // 
            // cb_Waves
            // 
            this.cb_Waves.Location = new System.Drawing.Point(58, 23);
            this.cb_Waves.Name = "cb_Waves";
            this.cb_Waves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cb_Waves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Waves.Properties.NullText = "Выберите из списка";
            this.cb_Waves.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.cb_Waves.Properties.ShowHeader = false;
            this.cb_Waves.Size = new System.Drawing.Size(135, 20);
            this.cb_Waves.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(453, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Предмет:";
            // 
            // SWOEAppointmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlStationWorkersExams);
            this.Controls.Add(this.pnl_Buttons);
            this.Controls.Add(this.groupBox4);
            this.Name = "SWOEAppointmentControl";
            this.Size = new System.Drawing.Size(776, 453);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStationWorkersExams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStationWorkersExams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons)).EndInit();
            this.pnl_Buttons.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlStationWorkersExams;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStationWorkersExams;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView9;
        private DevExpress.XtraEditors.PanelControl pnl_Buttons;
        private DevExpress.XtraEditors.SimpleButton unappointfromexam;
        private DevExpress.XtraEditors.SimpleButton btn_AppointFromCommonList;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.SimpleButton appointworkers;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.SimpleButton findonexam;
        private DevExpress.XtraEditors.LookUpEdit cb_ExamDates;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit cb_Waves;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Subjects;
        private DevExpress.XtraGrid.Columns.GridColumn SubjectCodesStringColumn;
    }
}
