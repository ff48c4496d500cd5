using RBD.Client.MVP;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
	public partial class PreviewDataStep : StepControlBase, IPreviewDataStep, IView, IOyChecks, IParticipantsChecks, IStationsChecks, IStationWorkersChecks, IExpertsChecks, IPlanningChecks
	{
		private void InitializeComponentPart4()
		{
			this.cb_ParticipantObsolete.Properties.Appearance.Options.UseFont = true;
			this.cb_ParticipantObsolete.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantObsolete.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantObsolete.Properties.Caption = "Устаревшие";
			this.cb_ParticipantObsolete.Size = new System.Drawing.Size(324, 19);
			this.cb_ParticipantObsolete.TabIndex = 18;
			this.cb_ParticipantObsolete.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantObsolete.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantCryticalFormat
			// 
			this.cb_ParticipantCryticalFormat.Description = "Объекты имеющие критичные не соответствия формату";
			this.cb_ParticipantCryticalFormat.EditValue = true;
			this.cb_ParticipantCryticalFormat.Location = new System.Drawing.Point(5, 56);
			this.cb_ParticipantCryticalFormat.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantCryticalFormat.Name = "cb_ParticipantCryticalFormat";
			this.cb_ParticipantCryticalFormat.Properties.AllowGrayed = true;
			this.cb_ParticipantCryticalFormat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.cb_ParticipantCryticalFormat.Properties.Appearance.Options.UseFont = true;
			this.cb_ParticipantCryticalFormat.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantCryticalFormat.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantCryticalFormat.Properties.Caption = "Формат";
			this.cb_ParticipantCryticalFormat.Size = new System.Drawing.Size(321, 19);
			this.cb_ParticipantCryticalFormat.TabIndex = 5;
			this.cb_ParticipantCryticalFormat.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantCryticalFormat.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cb_ParticipantCodeNonUnique);
			this.groupBox4.Controls.Add(this.cb_ParticipantCryticalPlanningChanges);
			this.groupBox4.Controls.Add(this.cb_ParticipantDeleted);
			this.groupBox4.Controls.Add(this.cb_ParticipantWithDeletedExams);
			this.groupBox4.Controls.Add(this.cb_ParticipantWithoutExams);
			this.groupBox4.Controls.Add(this.cb_ParticipantPersonalDataChanged);
			this.groupBox4.Location = new System.Drawing.Point(10, 36);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Padding = new System.Windows.Forms.Padding(5);
			this.groupBox4.Size = new System.Drawing.Size(300, 140);
			this.groupBox4.TabIndex = 22;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Критичные";
			// 
			// cb_ParticipantCodeNonUnique
			// 
			this.cb_ParticipantCodeNonUnique.Description = "";
			this.cb_ParticipantCodeNonUnique.Location = new System.Drawing.Point(5, 113);
			this.cb_ParticipantCodeNonUnique.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantCodeNonUnique.Name = "cb_ParticipantCodeNonUnique";
			this.cb_ParticipantCodeNonUnique.Properties.AllowGrayed = true;
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.ForeColor = System.Drawing.Color.Silver;
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.Options.UseFont = true;
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.Options.UseForeColor = true;
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantCodeNonUnique.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantCodeNonUnique.Properties.Caption = "C неуникальным кодом (СКРЫТ)";
			this.cb_ParticipantCodeNonUnique.Size = new System.Drawing.Size(283, 19);
			this.cb_ParticipantCodeNonUnique.TabIndex = 30;
			this.cb_ParticipantCodeNonUnique.Visible = false;
			this.cb_ParticipantCodeNonUnique.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantCodeNonUnique.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantCryticalPlanningChanges
			// 
			this.cb_ParticipantCryticalPlanningChanges.Description = "";
			this.cb_ParticipantCryticalPlanningChanges.Location = new System.Drawing.Point(5, 37);
			this.cb_ParticipantCryticalPlanningChanges.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantCryticalPlanningChanges.Name = "cb_ParticipantCryticalPlanningChanges";
			this.cb_ParticipantCryticalPlanningChanges.Properties.AllowGrayed = true;
			this.cb_ParticipantCryticalPlanningChanges.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantCryticalPlanningChanges.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantCryticalPlanningChanges.Properties.Caption = "Критичные изменения (планирование)";
			this.cb_ParticipantCryticalPlanningChanges.Size = new System.Drawing.Size(283, 19);
			this.cb_ParticipantCryticalPlanningChanges.TabIndex = 11;
			this.cb_ParticipantCryticalPlanningChanges.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantCryticalPlanningChanges.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantDeleted
			// 
			this.cb_ParticipantDeleted.Description = "";
			this.cb_ParticipantDeleted.Location = new System.Drawing.Point(5, 18);
			this.cb_ParticipantDeleted.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantDeleted.Name = "cb_ParticipantDeleted";
			this.cb_ParticipantDeleted.Properties.AllowGrayed = true;
			this.cb_ParticipantDeleted.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantDeleted.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantDeleted.Properties.Caption = "Удалённые";
			this.cb_ParticipantDeleted.Size = new System.Drawing.Size(283, 19);
			this.cb_ParticipantDeleted.TabIndex = 2;
			this.cb_ParticipantDeleted.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantDeleted.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantWithDeletedExams
			// 
			this.cb_ParticipantWithDeletedExams.Description = "";
			this.cb_ParticipantWithDeletedExams.Location = new System.Drawing.Point(5, 56);
			this.cb_ParticipantWithDeletedExams.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantWithDeletedExams.Name = "cb_ParticipantWithDeletedExams";
			this.cb_ParticipantWithDeletedExams.Properties.AllowGrayed = true;
			this.cb_ParticipantWithDeletedExams.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantWithDeletedExams.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantWithDeletedExams.Properties.Caption = "С удалёнными экзаменами";
			this.cb_ParticipantWithDeletedExams.Size = new System.Drawing.Size(287, 19);
			this.cb_ParticipantWithDeletedExams.TabIndex = 7;
			this.cb_ParticipantWithDeletedExams.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantWithDeletedExams.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantWithoutExams
			// 
			this.cb_ParticipantWithoutExams.Description = "";
			this.cb_ParticipantWithoutExams.Location = new System.Drawing.Point(5, 94);
			this.cb_ParticipantWithoutExams.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantWithoutExams.Name = "cb_ParticipantWithoutExams";
			this.cb_ParticipantWithoutExams.Properties.AllowGrayed = true;
			this.cb_ParticipantWithoutExams.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantWithoutExams.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantWithoutExams.Properties.Caption = "Без экзаменов";
			this.cb_ParticipantWithoutExams.Size = new System.Drawing.Size(287, 19);
			this.cb_ParticipantWithoutExams.TabIndex = 8;
			this.cb_ParticipantWithoutExams.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantWithoutExams.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_ParticipantPersonalDataChanged
			// 
			this.cb_ParticipantPersonalDataChanged.Description = "";
			this.cb_ParticipantPersonalDataChanged.Location = new System.Drawing.Point(5, 75);
			this.cb_ParticipantPersonalDataChanged.Margin = new System.Windows.Forms.Padding(0);
			this.cb_ParticipantPersonalDataChanged.Name = "cb_ParticipantPersonalDataChanged";
			this.cb_ParticipantPersonalDataChanged.Properties.AllowGrayed = true;
			this.cb_ParticipantPersonalDataChanged.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_ParticipantPersonalDataChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_ParticipantPersonalDataChanged.Properties.Caption = "С изменением персональных данных";
			this.cb_ParticipantPersonalDataChanged.Size = new System.Drawing.Size(290, 19);
			this.cb_ParticipantPersonalDataChanged.TabIndex = 9;
			this.cb_ParticipantPersonalDataChanged.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
			this.cb_ParticipantPersonalDataChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label10.Location = new System.Drawing.Point(7, 20);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(348, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Выберите категории объектов, которые должны импортироваться";
			// 
			// tab_PPE
			// 
			this.tab_PPE.Controls.Add(this.panel13);
			this.tab_PPE.Controls.Add(this.panel12);
			this.tab_PPE.Controls.Add(this.panel7);
			this.tab_PPE.Controls.Add(this.groupBox_PPE);
			this.tab_PPE.Name = "tab_PPE";
			this.tab_PPE.Padding = new System.Windows.Forms.Padding(5);
			this.tab_PPE.Size = new System.Drawing.Size(965, 636);
			this.tab_PPE.Text = "ППЭ";
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.gv_Stations);
			this.panel13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel13.Location = new System.Drawing.Point(5, 239);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(955, 372);
			this.panel13.TabIndex = 6;
			// 
			// gv_Stations
			// 
			this.gv_Stations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gv_Stations.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.Next.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.Prev.Visible = false;
			this.gv_Stations.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gv_Stations.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
			this.gv_Stations.Location = new System.Drawing.Point(0, 0);
			this.gv_Stations.MainView = this.gridViewStations;
			this.gv_Stations.Name = "gv_Stations";
			this.gv_Stations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3});
			this.gv_Stations.Size = new System.Drawing.Size(955, 372);
			this.gv_Stations.TabIndex = 3;
			this.gv_Stations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStations,
            this.gridView7});
			// 
			// gridViewStations
			// 
			this.gridViewStations.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
			this.gridViewStations.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
			this.gridViewStations.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewStations.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridViewStations.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridViewStations.Appearance.FooterPanel.Options.UseTextOptions = true;
			this.gridViewStations.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridViewStations.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridViewStations.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.gridViewStations.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridViewStations.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.gridViewStations.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewStations.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridViewStations.Appearance.OddRow.Options.UseImage = true;
			this.gridViewStations.Appearance.Row.Options.UseBackColor = true;
			this.gridViewStations.Appearance.Row.Options.UseBorderColor = true;
			this.gridViewStations.Appearance.Row.Options.UseImage = true;
			this.gridViewStations.Appearance.Row.Options.UseTextOptions = true;
			this.gridViewStations.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
			this.gridViewStations.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
			this.gridViewStations.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
			this.gridViewStations.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewStations.Appearance.RowSeparator.Options.UseBorderColor = true;
			this.gridViewStations.ColumnPanelRowHeight = 35;
			this.gridViewStations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn23,
            this.gridColumn24,
            this.gridColumn25,
            this.gridColumn26,
            this.gridColumn29,
            this.gridColumn49,
            this.gridColumn28,
            this.gridColumn56,
            this.gridColumn32,
            this.gridColumn82,
            this.FWithoutAuditoriums,
            this.gridColumn33,
            this.stationLockByDateGridColumn,
            this.gridColumn31,
            this.gridColumn30,
            this.gridColumn83,
            this.gridColumn27,
            this.gridColumn84});
			this.gridViewStations.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
			this.gridViewStations.DetailHeight = 390;
			this.gridViewStations.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewStations.GridControl = this.gv_Stations;
			this.gridViewStations.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridViewStations.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.gridViewStations.Name = "gridViewStations";
			this.gridViewStations.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewStations.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewStations.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
			this.gridViewStations.OptionsBehavior.Editable = false;
			this.gridViewStations.OptionsBehavior.KeepFocusedRowOnUpdate = false;
			this.gridViewStations.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewStations.OptionsCustomization.AllowFilter = false;
			this.gridViewStations.OptionsCustomization.AllowGroup = false;
			this.gridViewStations.OptionsMenu.EnableColumnMenu = false;
			this.gridViewStations.OptionsMenu.EnableFooterMenu = false;
			this.gridViewStations.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewStations.OptionsNavigation.AutoFocusNewRow = true;
			this.gridViewStations.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewStations.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridViewStations.OptionsSelection.UseIndicatorForSelection = false;
			this.gridViewStations.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
			this.gridViewStations.OptionsView.ColumnAutoWidth = false;
			this.gridViewStations.OptionsView.EnableAppearanceEvenRow = true;
			this.gridViewStations.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewStations.OptionsView.ShowFooter = true;
			this.gridViewStations.OptionsView.ShowGroupPanel = false;
			this.gridViewStations.OptionsView.ShowIndicator = false;
			this.gridViewStations.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn24, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// gridColumn23
			// 
			this.gridColumn23.ColumnEdit = this.repositoryItemCheckEdit3;
			this.gridColumn23.FieldName = "Choose";
			this.gridColumn23.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.gridColumn23.MaxWidth = 25;
			this.gridColumn23.MinWidth = 25;
			this.gridColumn23.Name = "gridColumn23";
			this.gridColumn23.OptionsColumn.AllowEdit = false;
			this.gridColumn23.OptionsColumn.FixedWidth = true;
			this.gridColumn23.OptionsColumn.ReadOnly = true;
			this.gridColumn23.OptionsColumn.ShowCaption = false;
			this.gridColumn23.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			this.gridColumn23.Visible = true;
			this.gridColumn23.VisibleIndex = 0;
			this.gridColumn23.Width = 25;
			// 
			// repositoryItemCheckEdit3
			// 
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// gridColumn24
			// 
			this.gridColumn24.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn24.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn24.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn24.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn24.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn24.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn24.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn24.Caption = "Код";
			this.gridColumn24.FieldName = "Code";
			this.gridColumn24.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.gridColumn24.Name = "gridColumn24";
			this.gridColumn24.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.gridColumn24.Visible = true;
			this.gridColumn24.VisibleIndex = 1;
			this.gridColumn24.Width = 55;
			// 
			// gridColumn25
			// 
			this.gridColumn25.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn25.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn25.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn25.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn25.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn25.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn25.Caption = "Наименование";
			this.gridColumn25.FieldName = "Name";
			this.gridColumn25.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
			this.gridColumn25.Name = "gridColumn25";
			this.gridColumn25.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn25.Visible = true;
			this.gridColumn25.VisibleIndex = 2;
			this.gridColumn25.Width = 250;
			// 
			// gridColumn26
			// 
			this.gridColumn26.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn26.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn26.AppearanceCell.Options.UseFont = true;
			this.gridColumn26.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn26.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn26.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn26.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn26.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn26.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn26.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn26.Caption = "Всего";
			this.gridColumn26.FieldName = "Count";
			this.gridColumn26.Name = "gridColumn26";
			this.gridColumn26.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn26.Visible = true;
			this.gridColumn26.VisibleIndex = 3;
			// 
			// gridColumn29
			// 
			this.gridColumn29.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn29.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn29.AppearanceCell.Options.UseFont = true;
			this.gridColumn29.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn29.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn29.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn29.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn29.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn29.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn29.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn29.Caption = "Некорректные";
			this.gridColumn29.FieldName = "Broken";
			this.gridColumn29.Name = "gridColumn29";
			this.gridColumn29.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn29.Visible = true;
			this.gridColumn29.VisibleIndex = 4;
			this.gridColumn29.Width = 87;
			// 
			// gridColumn49
			// 
			this.gridColumn49.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn49.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn49.AppearanceCell.Options.UseFont = true;
			this.gridColumn49.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn49.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn49.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn49.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn49.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn49.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn49.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn49.Caption = "Исключённые";
			this.gridColumn49.FieldName = "Excluded";
			this.gridColumn49.Name = "gridColumn49";
			this.gridColumn49.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn49.Visible = true;
			this.gridColumn49.VisibleIndex = 5;
			this.gridColumn49.Width = 88;
			// 
			// gridColumn28
			// 
			this.gridColumn28.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn28.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn28.AppearanceCell.Options.UseFont = true;
			this.gridColumn28.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn28.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn28.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn28.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn28.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn28.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn28.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn28.Caption = "Удалённые";
			this.gridColumn28.FieldName = "Deleted";
			this.gridColumn28.Name = "gridColumn28";
			this.gridColumn28.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn28.Visible = true;
			this.gridColumn28.VisibleIndex = 6;
			// 
			// gridColumn56
			// 
			this.gridColumn56.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn56.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn56.AppearanceCell.Options.UseFont = true;
			this.gridColumn56.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn56.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn56.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn56.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn56.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn56.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn56.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn56.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn56.Caption = "Критичные изменения (планирование)";
			this.gridColumn56.FieldName = "CryticalPlanningChanges";
			this.gridColumn56.Name = "gridColumn56";
			this.gridColumn56.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn56.Visible = true;
			this.gridColumn56.VisibleIndex = 7;
			// 
			// gridColumn32
			// 
			this.gridColumn32.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn32.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn32.AppearanceCell.Options.UseFont = true;
			this.gridColumn32.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn32.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn32.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn32.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn32.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn32.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn32.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn32.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn32.Caption = "Изменён код";
			this.gridColumn32.FieldName = "CodeChanged";
			this.gridColumn32.Name = "gridColumn32";
			this.gridColumn32.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn32.Visible = true;
			this.gridColumn32.VisibleIndex = 8;
			this.gridColumn32.Width = 103;
			// 
			// gridColumn82
			// 
			this.gridColumn82.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn82.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn82.AppearanceCell.Options.UseFont = true;
			this.gridColumn82.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn82.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn82.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn82.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn82.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn82.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn82.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn82.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn82.Caption = "С удалёнными аудиториями";
			this.gridColumn82.FieldName = "PPEWithDeletedAuditoriums";
			this.gridColumn82.Name = "gridColumn82";
			this.gridColumn82.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn82.Visible = true;
			this.gridColumn82.VisibleIndex = 9;
			this.gridColumn82.Width = 86;
			// 
			// FWithoutAuditoriums
			// 
			this.FWithoutAuditoriums.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.FWithoutAuditoriums.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.FWithoutAuditoriums.AppearanceCell.Options.UseFont = true;
			this.FWithoutAuditoriums.AppearanceCell.Options.UseForeColor = true;
			this.FWithoutAuditoriums.AppearanceCell.Options.UseTextOptions = true;
			this.FWithoutAuditoriums.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FWithoutAuditoriums.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FWithoutAuditoriums.AppearanceHeader.Options.UseTextOptions = true;
			this.FWithoutAuditoriums.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.FWithoutAuditoriums.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.FWithoutAuditoriums.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.FWithoutAuditoriums.Caption = "Без аудиторий";
			this.FWithoutAuditoriums.FieldName = "PPEWithoutAuditoriums";
			this.FWithoutAuditoriums.Name = "FWithoutAuditoriums";
			this.FWithoutAuditoriums.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.FWithoutAuditoriums.Visible = true;
			this.FWithoutAuditoriums.VisibleIndex = 10;
			// 
			// gridColumn33
			// 
			this.gridColumn33.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn33.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn33.AppearanceCell.Options.UseFont = true;
			this.gridColumn33.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn33.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn33.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn33.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn33.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn33.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn33.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn33.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn33.Caption = "Некорректные аудитории";
			this.gridColumn33.FieldName = "WithIncorrectedAuditoriums";
			this.gridColumn33.Name = "gridColumn33";
			this.gridColumn33.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn33.Visible = true;
			this.gridColumn33.VisibleIndex = 11;
			this.gridColumn33.Width = 108;
			// 
			// stationLockByDateGridColumn
			// 
			this.stationLockByDateGridColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.stationLockByDateGridColumn.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.stationLockByDateGridColumn.AppearanceCell.Options.UseFont = true;
			this.stationLockByDateGridColumn.AppearanceCell.Options.UseForeColor = true;
			this.stationLockByDateGridColumn.AppearanceCell.Options.UseTextOptions = true;
			this.stationLockByDateGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.stationLockByDateGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.stationLockByDateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.stationLockByDateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.stationLockByDateGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.stationLockByDateGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.stationLockByDateGridColumn.Caption = "Заблокированные по срокам";
			this.stationLockByDateGridColumn.FieldName = "BlockedByDate";
			this.stationLockByDateGridColumn.Name = "stationLockByDateGridColumn";
			this.stationLockByDateGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.stationLockByDateGridColumn.Visible = true;
			this.stationLockByDateGridColumn.VisibleIndex = 12;
			this.stationLockByDateGridColumn.Width = 110;
			// 
			// gridColumn31
			// 
			this.gridColumn31.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn31.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn31.AppearanceCell.Options.UseFont = true;
			this.gridColumn31.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn31.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn31.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn31.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn31.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn31.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn31.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn31.Caption = "Устаревшие";
			this.gridColumn31.FieldName = "Obsolete";
			this.gridColumn31.Name = "gridColumn31";
			this.gridColumn31.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn31.Visible = true;
			this.gridColumn31.VisibleIndex = 13;
			// 
			// gridColumn30
			// 
			this.gridColumn30.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn30.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn30.AppearanceCell.Options.UseFont = true;
			this.gridColumn30.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn30.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn30.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn30.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn30.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn30.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn30.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn30.Caption = "Формат";
			this.gridColumn30.FieldName = "Format";
			this.gridColumn30.Name = "gridColumn30";
			this.gridColumn30.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn30.Visible = true;
			this.gridColumn30.VisibleIndex = 14;
			// 
			// gridColumn83
			// 
			this.gridColumn83.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn83.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn83.AppearanceCell.Options.UseFont = true;
			this.gridColumn83.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn83.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn83.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn83.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn83.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn83.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn83.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn83.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn83.Caption = "Изменённые";
			this.gridColumn83.FieldName = "Changed";
			this.gridColumn83.Name = "gridColumn83";
			this.gridColumn83.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn83.Visible = true;
			this.gridColumn83.VisibleIndex = 15;
			// 
			// gridColumn27
			// 
			this.gridColumn27.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn27.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn27.AppearanceCell.Options.UseFont = true;
			this.gridColumn27.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn27.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn27.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn27.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn27.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn27.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn27.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn27.Caption = "Новые";
			this.gridColumn27.FieldName = "New";
			this.gridColumn27.Name = "gridColumn27";
			this.gridColumn27.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn27.Visible = true;
			this.gridColumn27.VisibleIndex = 16;
			// 
			// gridColumn84
			// 
			this.gridColumn84.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.gridColumn84.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
			this.gridColumn84.AppearanceCell.Options.UseFont = true;
			this.gridColumn84.AppearanceCell.Options.UseForeColor = true;
			this.gridColumn84.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn84.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn84.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn84.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn84.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn84.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.gridColumn84.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.gridColumn84.Caption = "Совпадают с БД";
			this.gridColumn84.FieldName = "DbEqualented";
			this.gridColumn84.Name = "gridColumn84";
			this.gridColumn84.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
			this.gridColumn84.Visible = true;
			this.gridColumn84.VisibleIndex = 17;
			// 
			// gridView7
			// 
			this.gridView7.GridControl = this.gv_Stations;
			this.gridView7.Name = "gridView7";
			// 
			// panel12
			// 
			this.panel12.Controls.Add(this.linkLabel22);
			this.panel12.Controls.Add(this.label17);
			this.panel12.Controls.Add(this.linkLabel29);
			this.panel12.Controls.Add(this.label19);
			this.panel12.Controls.Add(this.linkLabel30);
			this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel12.Location = new System.Drawing.Point(5, 611);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(955, 20);
			this.panel12.TabIndex = 5;
			// 
			// linkLabel22
			// 
			this.linkLabel22.AutoSize = true;
			this.linkLabel22.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabel22.Location = new System.Drawing.Point(156, 0);
			this.linkLabel22.Name = "linkLabel22";
			this.linkLabel22.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.linkLabel22.Size = new System.Drawing.Size(86, 18);
			this.linkLabel22.TabIndex = 4;
			this.linkLabel22.TabStop = true;
			this.linkLabel22.Text = "Экспорт в Excel";
			this.linkLabel22.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel22_LinkClicked);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Dock = System.Windows.Forms.DockStyle.Left;
			this.label17.Location = new System.Drawing.Point(145, 0);
			this.label17.Name = "label17";
			this.label17.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.label17.Size = new System.Drawing.Size(11, 18);
			this.label17.TabIndex = 21;
			this.label17.Text = "|";
			// 
			// linkLabel29
			// 
			this.linkLabel29.AutoSize = true;
			this.linkLabel29.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabel29.Location = new System.Drawing.Point(87, 0);
			this.linkLabel29.Name = "linkLabel29";
			this.linkLabel29.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.linkLabel29.Size = new System.Drawing.Size(58, 18);
			this.linkLabel29.TabIndex = 19;
			this.linkLabel29.TabStop = true;
			this.linkLabel29.Text = "Снять все";
			this.linkLabel29.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel29_LinkClicked);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Dock = System.Windows.Forms.DockStyle.Left;
			this.label19.Location = new System.Drawing.Point(76, 0);
			this.label19.Name = "label19";
			this.label19.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.label19.Size = new System.Drawing.Size(11, 18);
			this.label19.TabIndex = 20;
			this.label19.Text = "|";
			// 
			// linkLabel30
			// 
			this.linkLabel30.AutoSize = true;
			this.linkLabel30.Dock = System.Windows.Forms.DockStyle.Left;
			this.linkLabel30.Location = new System.Drawing.Point(0, 0);
			this.linkLabel30.Name = "linkLabel30";
			this.linkLabel30.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
			this.linkLabel30.Size = new System.Drawing.Size(76, 18);
			this.linkLabel30.TabIndex = 18;
			this.linkLabel30.TabStop = true;
			this.linkLabel30.Text = "Выбрать все";
			this.linkLabel30.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel30_LinkClicked);
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.White;
			this.panel7.Controls.Add(this.btn_CorrectAuditoriums);
			this.panel7.Controls.Add(this.panel22);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(5, 190);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(955, 49);
			this.panel7.TabIndex = 1;
			// 
			// btn_CorrectAuditoriums
			// 
			this.btn_CorrectAuditoriums.Location = new System.Drawing.Point(10, 15);
			this.btn_CorrectAuditoriums.Margin = new System.Windows.Forms.Padding(10);
			this.btn_CorrectAuditoriums.Name = "btn_CorrectAuditoriums";
			this.btn_CorrectAuditoriums.Padding = new System.Windows.Forms.Padding(10);
			this.btn_CorrectAuditoriums.Size = new System.Drawing.Size(192, 21);
			this.btn_CorrectAuditoriums.TabIndex = 34;
			this.btn_CorrectAuditoriums.Text = "Коррекция аудиторного фонда";
			this.btn_CorrectAuditoriums.Click += new System.EventHandler(this.btn_CorrectAuditoriums_Click);
			// 
			// panel22
			// 
			this.panel22.Controls.Add(this.btn_StationsDuplicates);
			this.panel22.Controls.Add(this.btn_StationsCategory);
			this.panel22.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel22.Location = new System.Drawing.Point(250, 0);
			this.panel22.Name = "panel22";
			this.panel22.Size = new System.Drawing.Size(705, 49);
			this.panel22.TabIndex = 6;
			// 
			// btn_StationsDuplicates
			// 
			this.btn_StationsDuplicates.Location = new System.Drawing.Point(317, 15);
			this.btn_StationsDuplicates.Margin = new System.Windows.Forms.Padding(10);
			this.btn_StationsDuplicates.Name = "btn_StationsDuplicates";
			this.btn_StationsDuplicates.Padding = new System.Windows.Forms.Padding(10);
			this.btn_StationsDuplicates.Size = new System.Drawing.Size(115, 21);
			this.btn_StationsDuplicates.TabIndex = 33;
			this.btn_StationsDuplicates.Text = "Контроль дублей";
			this.btn_StationsDuplicates.Click += new System.EventHandler(this.ManageDuplicates_Click);
			// 
			// btn_StationsCategory
			// 
			this.btn_StationsCategory.Location = new System.Drawing.Point(441, 15);
			this.btn_StationsCategory.Margin = new System.Windows.Forms.Padding(10);
			this.btn_StationsCategory.Name = "btn_StationsCategory";
			this.btn_StationsCategory.Padding = new System.Windows.Forms.Padding(10);
			this.btn_StationsCategory.Size = new System.Drawing.Size(254, 21);
			this.btn_StationsCategory.TabIndex = 3;
			this.btn_StationsCategory.Text = "Показать дополнительные категории >>>";
			this.btn_StationsCategory.CheckedChanged += new System.EventHandler(this.Category_CheckedChanged);
			// 
			// groupBox_PPE
			// 
			this.groupBox_PPE.Controls.Add(this.lbl_StationsDuplicatesMessage);
			this.groupBox_PPE.Controls.Add(this.groupBox7);
			this.groupBox_PPE.Controls.Add(this.groupBox6);
			this.groupBox_PPE.Controls.Add(this.label12);
			this.groupBox_PPE.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_PPE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.groupBox_PPE.Location = new System.Drawing.Point(5, 5);
			this.groupBox_PPE.Name = "groupBox_PPE";
			this.groupBox_PPE.Size = new System.Drawing.Size(955, 185);
			this.groupBox_PPE.TabIndex = 0;
			this.groupBox_PPE.TabStop = false;
			this.groupBox_PPE.Text = "Выбор категорий объектов для импорта";
			// 
			// lbl_StationsDuplicatesMessage
			// 
			this.lbl_StationsDuplicatesMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lbl_StationsDuplicatesMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbl_StationsDuplicatesMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbl_StationsDuplicatesMessage.ForeColor = System.Drawing.Color.Red;
			this.lbl_StationsDuplicatesMessage.Location = new System.Drawing.Point(648, 41);
			this.lbl_StationsDuplicatesMessage.Name = "lbl_StationsDuplicatesMessage";
			this.lbl_StationsDuplicatesMessage.Padding = new System.Windows.Forms.Padding(3);
			this.lbl_StationsDuplicatesMessage.Size = new System.Drawing.Size(279, 72);
			this.lbl_StationsDuplicatesMessage.TabIndex = 26;
			this.lbl_StationsDuplicatesMessage.Text = "Внимание! В файлах импорта обнаружены дубликаты ППЭ. Выбор дублирующихся объектов" +
    " для импорта осуществляется из формы \"Контроль дублей\"";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.cb_StationNew);
			this.groupBox7.Controls.Add(this.cb_PPEChanged);
			this.groupBox7.Controls.Add(this.cb_StationCryticalFormat);
			this.groupBox7.Controls.Add(this.cb_StationObsolete);
			this.groupBox7.Location = new System.Drawing.Point(316, 36);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Padding = new System.Windows.Forms.Padding(5);
			this.groupBox7.Size = new System.Drawing.Size(300, 140);
			this.groupBox7.TabIndex = 25;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Дополнительные";
			// 
			// cb_StationNew
			// 
			this.cb_StationNew.Description = "";
			this.cb_StationNew.EditValue = true;
			this.cb_StationNew.Location = new System.Drawing.Point(5, 18);
			this.cb_StationNew.Margin = new System.Windows.Forms.Padding(0);
			this.cb_StationNew.Name = "cb_StationNew";
			this.cb_StationNew.Properties.AllowGrayed = true;
			this.cb_StationNew.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.cb_StationNew.Properties.Appearance.Options.UseFont = true;
			this.cb_StationNew.Properties.Appearance.Options.UseTextOptions = true;
			this.cb_StationNew.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cb_StationNew.Properties.Caption = "Новые";
			this.cb_StationNew.Size = new System.Drawing.Size(294, 19);
			this.cb_StationNew.TabIndex = 1;
			this.cb_StationNew.CheckedChanged += new System.EventHandler(this.Stations_CheckedChanged);
			this.cb_StationNew.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
			// 
			// cb_PPEChanged
			// 
			this.cb_PPEChanged.Description = "";
			this.cb_PPEChanged.EditValue = true;
			this.cb_PPEChanged.Location = new System.Drawing.Point(5, 37);
			this.cb_PPEChanged.Margin = new System.Windows.Forms.Padding(0);
			this.cb_PPEChanged.Name = "cb_PPEChanged";
			this.cb_PPEChanged.Properties.AllowGrayed = true;
			this.cb_PPEChanged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		}
	}
}
