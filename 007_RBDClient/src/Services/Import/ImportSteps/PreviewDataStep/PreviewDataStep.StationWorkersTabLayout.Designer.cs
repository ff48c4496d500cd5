using DevExpress.XtraEditors;

namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class PreviewDataStep : RBD.Client.Services.Import.ImportSteps.Base.StepControlBase, 
        RBD.Client.Services.Import.ImportSteps.MVP.Interface.IPreviewDataStep, RBD.Client.MVP.IView,
        RBD.Client.Services.Import.ImportSteps.MVP.Interface.IOyChecks, RBD.Client.Services.Import.ImportSteps.MVP.Interface.IParticipantsChecks,
        RBD.Client.Services.Import.ImportSteps.MVP.Interface.IStationsChecks, RBD.Client.Services.Import.ImportSteps.MVP.Interface.IStationWorkersChecks,
        RBD.Client.Services.Import.ImportSteps.MVP.Interface.IExpertsChecks, RBD.Client.Services.Import.ImportSteps.MVP.Interface.IPlanningChecks
    {
        #region Обновление надписей

        private void InitializeComponentPart5()
        {
            
            // 
            // cb_PPEChanged
            // 
            this.cb_PPEChanged.Properties.Appearance.Options.UseFont = true;
            this.cb_PPEChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEChanged.Properties.Caption = "Изменённые";
            this.cb_PPEChanged.Size = new System.Drawing.Size(324, 19);
            this.cb_PPEChanged.TabIndex = 23;
            this.cb_PPEChanged.CheckedChanged += new System.EventHandler(this.Stations_CheckedChanged);
            this.cb_PPEChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);


            // 
            // cb_StationCryticalFormat
            // 
            this.cb_StationCryticalFormat.Description = "Объекты имеющие критичные не соответствия формату";
            this.cb_StationCryticalFormat.EditValue = true;
            this.cb_StationCryticalFormat.Location = new System.Drawing.Point(5, 56);
            this.cb_StationCryticalFormat.Margin = new System.Windows.Forms.Padding(0);
            this.cb_StationCryticalFormat.Name = "cb_StationCryticalFormat";
            this.cb_StationCryticalFormat.Properties.AllowGrayed = true;
            this.cb_StationCryticalFormat.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_StationCryticalFormat.Properties.Appearance.Options.UseFont = true;
            this.cb_StationCryticalFormat.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_StationCryticalFormat.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_StationCryticalFormat.Properties.Caption = "Формат";
            this.cb_StationCryticalFormat.Size = new System.Drawing.Size(321, 19);
            this.cb_StationCryticalFormat.TabIndex = 5;
            this.cb_StationCryticalFormat.ToolTip = "Объекты имеющие критичные не соответствия формату";
            this.cb_StationCryticalFormat.CheckedChanged += new System.EventHandler(Stations_CheckedChanged);
            this.cb_StationCryticalFormat.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);


            // 
            // cb_StationObsolete
            // 
            this.cb_StationObsolete.Description = "Объекты, у которых дата изменения в БД больше даты изменения, указанной в импортируемых данных";
            this.cb_StationObsolete.EditValue = true;
            this.cb_StationObsolete.Location = new System.Drawing.Point(5, 75);
            this.cb_StationObsolete.Margin = new System.Windows.Forms.Padding(0);
            this.cb_StationObsolete.Name = "cb_StationObsolete";
            this.cb_StationObsolete.Properties.AllowGrayed = true;
            this.cb_StationObsolete.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_StationObsolete.Properties.Appearance.Options.UseFont = true;
            this.cb_StationObsolete.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_StationObsolete.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_StationObsolete.Properties.Caption = "Устаревшие";
            this.cb_StationObsolete.Size = new System.Drawing.Size(324, 19);
            this.cb_StationObsolete.TabIndex = 7;
            this.cb_StationObsolete.ToolTip = "Объекты, у которых дата изменения в БД больше даты изменения, указанной в импорти" +
                "руемых данных";
            this.cb_StationObsolete.CheckedChanged += new System.EventHandler(Stations_CheckedChanged);
            this.cb_StationObsolete.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cb_PPECryticalPlanningChanges);
            this.groupBox6.Controls.Add(this.cb_PPEDeleted);
            this.groupBox6.Controls.Add(this.cb_PPEWithoutAuditoriums);
            this.groupBox6.Controls.Add(this.cb_StationCodeChanged);
            this.groupBox6.Controls.Add(this.cb_PPEWithDeletedAuditoriums);
            this.groupBox6.Controls.Add(this.cb_PPEWithIncorrectedAuditoriums);
            this.groupBox6.Location = new System.Drawing.Point(10, 36);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox6.Size = new System.Drawing.Size(300, 140);
            this.groupBox6.TabIndex = 24;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Критичные";
            // 
            // cb_PPECryticalPlanningChanges
            // 
            this.cb_PPECryticalPlanningChanges.Description = "";
            this.cb_PPECryticalPlanningChanges.Location = new System.Drawing.Point(5, 37);
            this.cb_PPECryticalPlanningChanges.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPECryticalPlanningChanges.Name = "cb_PPECryticalPlanningChanges";
            this.cb_PPECryticalPlanningChanges.Properties.AllowGrayed = true;
            this.cb_PPECryticalPlanningChanges.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPECryticalPlanningChanges.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPECryticalPlanningChanges.Properties.Caption = "Критичные изменения (планирование)";
            this.cb_PPECryticalPlanningChanges.Size = new System.Drawing.Size(290, 19);
            this.cb_PPECryticalPlanningChanges.TabIndex = 23;
            this.cb_PPECryticalPlanningChanges.CheckedChanged += new System.EventHandler(Stations_CheckedChanged);
            this.cb_PPECryticalPlanningChanges.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // cb_PPEDeleted
            // 
            this.cb_PPEDeleted.Description = "";
            this.cb_PPEDeleted.Location = new System.Drawing.Point(5, 18);
            this.cb_PPEDeleted.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEDeleted.Name = "cb_PPEDeleted";
            this.cb_PPEDeleted.Properties.AllowGrayed = true;
            this.cb_PPEDeleted.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEDeleted.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEDeleted.Properties.Caption = "Удалённые";
            this.cb_PPEDeleted.Size = new System.Drawing.Size(321, 19);
            this.cb_PPEDeleted.TabIndex = 2;
            this.cb_PPEDeleted.CheckedChanged += new System.EventHandler(Stations_CheckedChanged);
            this.cb_PPEDeleted.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // cb_PPEWithoutAuditoriums
            // 
            this.cb_PPEWithoutAuditoriums.Description = "";
            this.cb_PPEWithoutAuditoriums.Location = new System.Drawing.Point(5, 94);
            this.cb_PPEWithoutAuditoriums.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEWithoutAuditoriums.Name = "cb_PPEWithoutAuditoriums";
            this.cb_PPEWithoutAuditoriums.Properties.AllowGrayed = true;
            this.cb_PPEWithoutAuditoriums.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEWithoutAuditoriums.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEWithoutAuditoriums.Properties.Caption = "Без аудиторий";
            this.cb_PPEWithoutAuditoriums.Size = new System.Drawing.Size(290, 19);
            this.cb_PPEWithoutAuditoriums.TabIndex = 11;
            this.cb_PPEWithoutAuditoriums.CheckedChanged += new System.EventHandler(this.Stations_CheckedChanged);
            this.cb_PPEWithoutAuditoriums.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // cb_StationCodeChanged
            // 
            this.cb_StationCodeChanged.Description = "";
            this.cb_StationCodeChanged.Location = new System.Drawing.Point(5, 56);
            this.cb_StationCodeChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_StationCodeChanged.Name = "cb_StationCodeChanged";
            this.cb_StationCodeChanged.Properties.AllowGrayed = true;
            this.cb_StationCodeChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_StationCodeChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_StationCodeChanged.Properties.Caption = "С изменённым кодом";
            this.cb_StationCodeChanged.Size = new System.Drawing.Size(290, 19);
            this.cb_StationCodeChanged.TabIndex = 9;
            this.cb_StationCodeChanged.CheckedChanged += new System.EventHandler(Stations_CheckedChanged);
            this.cb_StationCodeChanged.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // cb_PPEWithDeletedAuditoriums
            // 
            this.cb_PPEWithDeletedAuditoriums.Description = "";
            this.cb_PPEWithDeletedAuditoriums.Location = new System.Drawing.Point(5, 75);
            this.cb_PPEWithDeletedAuditoriums.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEWithDeletedAuditoriums.Name = "cb_PPEWithDeletedAuditoriums";
            this.cb_PPEWithDeletedAuditoriums.Properties.AllowGrayed = true;
            this.cb_PPEWithDeletedAuditoriums.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEWithDeletedAuditoriums.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEWithDeletedAuditoriums.Properties.Caption = "С удаленными аудиториями";
            this.cb_PPEWithDeletedAuditoriums.Size = new System.Drawing.Size(290, 19);
            this.cb_PPEWithDeletedAuditoriums.TabIndex = 22;
            this.cb_PPEWithDeletedAuditoriums.CheckedChanged += new System.EventHandler(this.Stations_CheckedChanged);
            this.cb_PPEWithDeletedAuditoriums.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // cb_PPEWithIncorrectedAuditoriums
            // 
            this.cb_PPEWithIncorrectedAuditoriums.Description = "";
            this.cb_PPEWithIncorrectedAuditoriums.Location = new System.Drawing.Point(5, 113);
            this.cb_PPEWithIncorrectedAuditoriums.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEWithIncorrectedAuditoriums.Name = "cb_PPEWithIncorrectedAuditoriums";
            this.cb_PPEWithIncorrectedAuditoriums.Properties.AllowGrayed = true;
            this.cb_PPEWithIncorrectedAuditoriums.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEWithIncorrectedAuditoriums.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEWithIncorrectedAuditoriums.Properties.Caption = "С некорректными аудиториями";
            this.cb_PPEWithIncorrectedAuditoriums.Size = new System.Drawing.Size(290, 19);
            this.cb_PPEWithIncorrectedAuditoriums.TabIndex = 10;
            this.cb_PPEWithIncorrectedAuditoriums.CheckedChanged += new System.EventHandler(this.Stations_CheckedChanged);
            this.cb_PPEWithIncorrectedAuditoriums.CheckStateChanged += new System.EventHandler(cb_CheckStateChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(7, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(348, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Выберите категории объектов, которые должны импортироваться";            
            // 
            // tab_StationWorkers
            // 
            this.tab_StationWorkers.Controls.Add(this.panel15);
            this.tab_StationWorkers.Controls.Add(this.panel14);
            this.tab_StationWorkers.Controls.Add(this.panel8);
            this.tab_StationWorkers.Controls.Add(this.groupBox_Workers);
            this.tab_StationWorkers.Name = "tab_StationWorkers";
            this.tab_StationWorkers.Padding = new System.Windows.Forms.Padding(5);
            this.tab_StationWorkers.Size = new System.Drawing.Size(965, 636);
            this.tab_StationWorkers.Text = "Работники";
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.gv_StationWorkers);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(5, 239);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(955, 372);
            this.panel15.TabIndex = 7;
            // 
            // gv_StationWorkers
            // 
            this.gv_StationWorkers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gv_StationWorkers.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gv_StationWorkers.Location = new System.Drawing.Point(0, 0);
            this.gv_StationWorkers.MainView = this.gridViewStationWorkers;
            this.gv_StationWorkers.Name = "gv_StationWorkers";
            this.gv_StationWorkers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4});
            this.gv_StationWorkers.Size = new System.Drawing.Size(955, 372);
            this.gv_StationWorkers.TabIndex = 3;
            this.gv_StationWorkers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStationWorkers,
            this.gridView9});
            // 
            // gridViewStationWorkers
            // 
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewStationWorkers.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewStationWorkers.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewStationWorkers.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewStationWorkers.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridViewStationWorkers.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewStationWorkers.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewStationWorkers.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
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
            this.gridViewStationWorkers.ColumnPanelRowHeight = 35;
            this.gridViewStationWorkers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn34,
            this.gridColumn35,
            this.gridColumn36,
            this.gridColumn37,
            this.gridColumn40,
            this.gridColumn57,
            this.gridColumn39,
            this.gridColumn54,
            this.gridColumn55,
            this.gridColumn44,
            this.gridColumn43,
            this.gridColumn42,
            this.gridColumn78,
            this.gridColumn77,
            this.gridColumn41,
            this.gridColumn85,
            this.gridColumn38,
            this.gridColumn114,
            this.gridColumn86});
            this.gridViewStationWorkers.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewStationWorkers.DetailHeight = 390;
            this.gridViewStationWorkers.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewStationWorkers.GridControl = this.gv_StationWorkers;
            this.gridViewStationWorkers.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
            this.gridViewStationWorkers.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewStationWorkers.Name = "gridViewStationWorkers";
            this.gridViewStationWorkers.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStationWorkers.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewStationWorkers.OptionsBehavior.Editable = false;
            this.gridViewStationWorkers.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewStationWorkers.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStationWorkers.OptionsCustomization.AllowFilter = false;
            this.gridViewStationWorkers.OptionsCustomization.AllowGroup = false;
            this.gridViewStationWorkers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStationWorkers.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStationWorkers.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStationWorkers.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewStationWorkers.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewStationWorkers.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewStationWorkers.OptionsView.ColumnAutoWidth = false;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewStationWorkers.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewStationWorkers.OptionsView.ShowFooter = true;
            this.gridViewStationWorkers.OptionsView.ShowGroupPanel = false;
            this.gridViewStationWorkers.OptionsView.ShowIndicator = false;
            this.gridViewStationWorkers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn35, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn34
            // 
            this.gridColumn34.ColumnEdit = this.repositoryItemCheckEdit4;
            this.gridColumn34.FieldName = "Choose";
            this.gridColumn34.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn34.MaxWidth = 25;
            this.gridColumn34.MinWidth = 25;
            this.gridColumn34.Name = "gridColumn34";
            this.gridColumn34.OptionsColumn.AllowEdit = false;
            this.gridColumn34.OptionsColumn.FixedWidth = true;
            this.gridColumn34.OptionsColumn.ReadOnly = true;
            this.gridColumn34.OptionsColumn.ShowCaption = false;
            this.gridColumn34.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn34.Visible = true;
            this.gridColumn34.VisibleIndex = 0;
            this.gridColumn34.Width = 25;
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // gridColumn35
            // 
            this.gridColumn35.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn35.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn35.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn35.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn35.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn35.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn35.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn35.Caption = "Код";
            this.gridColumn35.FieldName = "Code";
            this.gridColumn35.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn35.Name = "gridColumn35";
            this.gridColumn35.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn35.Visible = true;
            this.gridColumn35.VisibleIndex = 1;
            this.gridColumn35.Width = 55;
            // 
            // gridColumn36
            // 
            this.gridColumn36.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn36.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn36.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn36.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn36.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn36.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn36.Caption = "Наименование";
            this.gridColumn36.FieldName = "Name";
            this.gridColumn36.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn36.Name = "gridColumn36";
            this.gridColumn36.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn36.Visible = true;
            this.gridColumn36.VisibleIndex = 2;
            this.gridColumn36.Width = 250;
            // 
            // gridColumn37
            // 
            this.gridColumn37.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn37.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn37.AppearanceCell.Options.UseFont = true;
            this.gridColumn37.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn37.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn37.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn37.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn37.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn37.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn37.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn37.Caption = "Всего";
            this.gridColumn37.FieldName = "Count";
            this.gridColumn37.Name = "gridColumn37";
            this.gridColumn37.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn37.Visible = true;
            this.gridColumn37.VisibleIndex = 3;
            // 
            // gridColumn40
            // 
            this.gridColumn40.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn40.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn40.AppearanceCell.Options.UseFont = true;
            this.gridColumn40.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn40.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn40.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn40.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn40.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn40.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn40.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn40.Caption = "Некорректные";
            this.gridColumn40.FieldName = "Broken";
            this.gridColumn40.Name = "gridColumn40";
            this.gridColumn40.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn40.Visible = true;
            this.gridColumn40.VisibleIndex = 4;
            this.gridColumn40.Width = 88;
            // 
            // gridColumn57
            // 
            this.gridColumn57.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn57.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn57.AppearanceCell.Options.UseFont = true;
            this.gridColumn57.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn57.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn57.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn57.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn57.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn57.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn57.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn57.Caption = "Исключённые";
            this.gridColumn57.FieldName = "Excluded";
            this.gridColumn57.Name = "gridColumn57";
            this.gridColumn57.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn57.Visible = true;
            this.gridColumn57.VisibleIndex = 5;
            this.gridColumn57.Width = 83;
            // 
            // gridColumn39
            // 
            this.gridColumn39.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn39.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn39.AppearanceCell.Options.UseFont = true;
            this.gridColumn39.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn39.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn39.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn39.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn39.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn39.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn39.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn39.Caption = "Удалённые";
            this.gridColumn39.FieldName = "Deleted";
            this.gridColumn39.Name = "gridColumn39";
            this.gridColumn39.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn39.Visible = true;
            this.gridColumn39.VisibleIndex = 6;
            // 
            // gridColumn54
            // 
            this.gridColumn54.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn54.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn54.AppearanceCell.Options.UseFont = true;
            this.gridColumn54.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn54.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn54.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn54.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn54.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn54.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn54.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn54.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn54.Caption = "Удалённые прикрепления к ППЭ";
            this.gridColumn54.FieldName = "DeletedPlannedInPPE";
            this.gridColumn54.Name = "gridColumn54";
            this.gridColumn54.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn54.Visible = true;
            this.gridColumn54.VisibleIndex = 7;
            this.gridColumn54.Width = 116;
            // 
            // gridColumn55
            // 
            this.gridColumn55.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn55.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn55.AppearanceCell.Options.UseFont = true;
            this.gridColumn55.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn55.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn55.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn55.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn55.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn55.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn55.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn55.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn55.Caption = "Критичные изменения (планирование)";
            this.gridColumn55.FieldName = "CryticalPlanningChanges";
            this.gridColumn55.Name = "gridColumn55";
            this.gridColumn55.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn55.Visible = true;
            this.gridColumn55.VisibleIndex = 8;
            this.gridColumn55.Width = 124;
            // 
            // gridColumn44
            // 
            this.gridColumn44.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn44.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn44.AppearanceCell.Options.UseFont = true;
            this.gridColumn44.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn44.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn44.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn44.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn44.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn44.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn44.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn44.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn44.Caption = "С изменением перс. данных";
            this.gridColumn44.FieldName = "WorkerWithChangedPersData";
            this.gridColumn44.Name = "gridColumn44";
            this.gridColumn44.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn44.Visible = true;
            this.gridColumn44.VisibleIndex = 9;
            this.gridColumn44.Width = 108;
            // 
            // gridColumn43
            // 
            this.gridColumn43.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn43.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn43.AppearanceCell.Options.UseFont = true;
            this.gridColumn43.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn43.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn43.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn43.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn43.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn43.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn43.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn43.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn43.Caption = "Без специализации";
            this.gridColumn43.FieldName = "WorkerWithoutSpec";
            this.gridColumn43.Name = "gridColumn43";
            this.gridColumn43.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn43.Visible = true;
            this.gridColumn43.VisibleIndex = 10;
            this.gridColumn43.Width = 91;
            // 
            // gridColumn42
            // 
            this.gridColumn42.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn42.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn42.AppearanceCell.Options.UseFont = true;
            this.gridColumn42.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn42.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn42.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn42.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn42.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn42.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn42.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn42.Caption = "Устаревшие";
            this.gridColumn42.FieldName = "Obsolete";
            this.gridColumn42.Name = "gridColumn42";
            this.gridColumn42.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn42.Visible = true;
            this.gridColumn42.VisibleIndex = 11;
            // 
            // gridColumn78
            // 
            this.gridColumn78.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn78.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn78.AppearanceCell.Options.UseFont = true;
            this.gridColumn78.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn78.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn78.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn78.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn78.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn78.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn78.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn78.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn78.Caption = "Не уникальный код";
            this.gridColumn78.FieldName = "CodeNonUnique";
            this.gridColumn78.Name = "gridColumn78";
            this.gridColumn78.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn78.Visible = true;
            this.gridColumn78.VisibleIndex = 12;
            this.gridColumn78.Width = 100;
            // 
            // gridColumn77
            // 
            this.gridColumn77.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn77.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn77.AppearanceCell.Options.UseFont = true;
            this.gridColumn77.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn77.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn77.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn77.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn77.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn77.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn77.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn77.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn77.Caption = "Изменён код";
            this.gridColumn77.FieldName = "CodeChanged";
            this.gridColumn77.Name = "gridColumn77";
            this.gridColumn77.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn77.Visible = true;
            this.gridColumn77.VisibleIndex = 13;
            // 
            // gridColumn41
            // 
            this.gridColumn41.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn41.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn41.AppearanceCell.Options.UseFont = true;
            this.gridColumn41.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn41.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn41.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn41.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn41.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn41.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn41.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn41.Caption = "Формат";
            this.gridColumn41.FieldName = "Format";
            this.gridColumn41.Name = "gridColumn41";
            this.gridColumn41.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn41.Visible = true;
            this.gridColumn41.VisibleIndex = 14;
            // 
            // gridColumn85
            // 
            this.gridColumn85.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn85.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn85.AppearanceCell.Options.UseFont = true;
            this.gridColumn85.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn85.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn85.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn85.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn85.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn85.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn85.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn85.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn85.Caption = "Изменённые";
            this.gridColumn85.FieldName = "Changed";
            this.gridColumn85.Name = "gridColumn85";
            this.gridColumn85.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn85.Visible = true;
            this.gridColumn85.VisibleIndex = 15;
            // 
            // gridColumn38
            // 
            this.gridColumn38.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn38.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn38.AppearanceCell.Options.UseFont = true;
            this.gridColumn38.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn38.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn38.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn38.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn38.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn38.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn38.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn38.Caption = "Новые";
            this.gridColumn38.FieldName = "New";
            this.gridColumn38.Name = "gridColumn38";
            this.gridColumn38.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn38.Visible = true;
            this.gridColumn38.VisibleIndex = 16;
            // 
            // gridColumn114
            // 
            this.gridColumn114.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn114.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn114.AppearanceCell.Options.UseFont = true;
            this.gridColumn114.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn114.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn114.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn114.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn114.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn114.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn114.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn114.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn114.Caption = "Прикрепленные к ППЭ";
            this.gridColumn114.FieldName = "SWOSCount";
            this.gridColumn114.Name = "gridColumn114";
            this.gridColumn114.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn114.Visible = true;
            this.gridColumn114.VisibleIndex = 17;
            // 
            // gridColumn86
            // 
            this.gridColumn86.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn86.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn86.AppearanceCell.Options.UseFont = true;
            this.gridColumn86.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn86.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn86.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn86.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn86.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn86.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn86.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn86.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn86.Caption = "Совпадают с БД";
            this.gridColumn86.FieldName = "DbEqualented";
            this.gridColumn86.Name = "gridColumn86";
            this.gridColumn86.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn86.Visible = true;
            this.gridColumn86.VisibleIndex = 18;
            
            // gridView9
            // 
            this.gridView9.GridControl = this.gv_StationWorkers;
            this.gridView9.Name = "gridView9";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.linkLabel23);
            this.panel14.Controls.Add(this.label20);
            this.panel14.Controls.Add(this.linkLabel31);
            this.panel14.Controls.Add(this.label21);
            this.panel14.Controls.Add(this.linkLabel32);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Location = new System.Drawing.Point(5, 611);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(955, 20);
            this.panel14.TabIndex = 6;
            //
            // linkLabel23
            // 
            this.linkLabel23.AutoSize = true;
            this.linkLabel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel23.Location = new System.Drawing.Point(156, 0);
            this.linkLabel23.Name = "linkLabel23";
            this.linkLabel23.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel23.Size = new System.Drawing.Size(86, 18);
            this.linkLabel23.TabIndex = 4;
            this.linkLabel23.TabStop = true;
            this.linkLabel23.Text = "Экспорт в Excel";
            this.linkLabel23.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel23_LinkClicked);
            //
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Dock = System.Windows.Forms.DockStyle.Left;
            this.label20.Location = new System.Drawing.Point(145, 0);
            this.label20.Name = "label20";
            this.label20.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label20.Size = new System.Drawing.Size(11, 18);
            this.label20.TabIndex = 21;
            this.label20.Text = "|";
            // 
            // linkLabel31
            // 
            this.linkLabel31.AutoSize = true;
            this.linkLabel31.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel31.Location = new System.Drawing.Point(87, 0);
            this.linkLabel31.Name = "linkLabel31";
            this.linkLabel31.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel31.Size = new System.Drawing.Size(58, 18);
            this.linkLabel31.TabIndex = 19;
            this.linkLabel31.TabStop = true;
            this.linkLabel31.Text = "Снять все";
            this.linkLabel31.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel31_LinkClicked);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Dock = System.Windows.Forms.DockStyle.Left;
            this.label21.Location = new System.Drawing.Point(76, 0);
            this.label21.Name = "label21";
            this.label21.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label21.Size = new System.Drawing.Size(11, 18);
            this.label21.TabIndex = 20;
            this.label21.Text = "|";
            // 
            // linkLabel32
            // 
            this.linkLabel32.AutoSize = true;
            this.linkLabel32.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel32.Location = new System.Drawing.Point(0, 0);
            this.linkLabel32.Name = "linkLabel32";
            this.linkLabel32.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.linkLabel32.Size = new System.Drawing.Size(76, 18);
            this.linkLabel32.TabIndex = 18;
            this.linkLabel32.TabStop = true;
            this.linkLabel32.Text = "Выбрать все";
            this.linkLabel32.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel32_LinkClicked);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Controls.Add(this.panel23);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(5, 190);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(955, 49);
            this.panel8.TabIndex = 1;
            // 
            // panel23
            // 
            this.panel23.Controls.Add(this.btn_WorkersDuplicates);
            this.panel23.Controls.Add(this.btn_StationWorkersCategory);
            this.panel23.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel23.Location = new System.Drawing.Point(557, 0);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(398, 49);
            this.panel23.TabIndex = 6;
            // 
            // btn_WorkersDuplicates
            // 
            this.btn_WorkersDuplicates.Location = new System.Drawing.Point(10, 15);
            this.btn_WorkersDuplicates.Margin = new System.Windows.Forms.Padding(10);
            this.btn_WorkersDuplicates.Name = "btn_WorkersDuplicates";
            this.btn_WorkersDuplicates.Padding = new System.Windows.Forms.Padding(10);
            this.btn_WorkersDuplicates.Size = new System.Drawing.Size(115, 21);
            this.btn_WorkersDuplicates.TabIndex = 34;
            this.btn_WorkersDuplicates.Text = "Контроль дублей";
            this.btn_WorkersDuplicates.Click += new System.EventHandler(this.ManageDuplicates_Click);
            // 
            // btn_StationWorkersCategory
            // 
            this.btn_StationWorkersCategory.Location = new System.Drawing.Point(134, 15);
            this.btn_StationWorkersCategory.Margin = new System.Windows.Forms.Padding(10);
            this.btn_StationWorkersCategory.Name = "btn_StationWorkersCategory";
            this.btn_StationWorkersCategory.Padding = new System.Windows.Forms.Padding(10);
            this.btn_StationWorkersCategory.Size = new System.Drawing.Size(254, 21);
            this.btn_StationWorkersCategory.TabIndex = 3;
            this.btn_StationWorkersCategory.Text = "Показать дополнительные категории >>>";
            this.btn_StationWorkersCategory.CheckedChanged += new System.EventHandler(this.Category_CheckedChanged);
            // 
            // groupBox_Workers
            // 
            this.groupBox_Workers.Controls.Add(this.lbl_WorkersDuplicatesMessage);
            this.groupBox_Workers.Controls.Add(this.groupBox9);
            this.groupBox_Workers.Controls.Add(this.groupBox8);
            this.groupBox_Workers.Controls.Add(this.label14);
            this.groupBox_Workers.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Workers.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox_Workers.Location = new System.Drawing.Point(5, 5);
            this.groupBox_Workers.Name = "groupBox_Workers";
            this.groupBox_Workers.Size = new System.Drawing.Size(955, 185);
            this.groupBox_Workers.TabIndex = 0;
            this.groupBox_Workers.TabStop = false;
            this.groupBox_Workers.Text = "Выбор категорий объектов для импорта";
            // 
            // lbl_WorkersDuplicatesMessage
            // 
            this.lbl_WorkersDuplicatesMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbl_WorkersDuplicatesMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_WorkersDuplicatesMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_WorkersDuplicatesMessage.ForeColor = System.Drawing.Color.Red;
            this.lbl_WorkersDuplicatesMessage.Location = new System.Drawing.Point(648, 41);
            this.lbl_WorkersDuplicatesMessage.Name = "lbl_WorkersDuplicatesMessage";
            this.lbl_WorkersDuplicatesMessage.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_WorkersDuplicatesMessage.Size = new System.Drawing.Size(279, 91);
            this.lbl_WorkersDuplicatesMessage.TabIndex = 27;
            this.lbl_WorkersDuplicatesMessage.Text = "Внимание! В файлах импорта обнаружены дубликаты Работников ППЭ. Выбор дублирующи" +
                "хся объектов для импорта осуществляется из формы \"Контроль дублей\"";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cb_StationWorkerNew);
            this.groupBox9.Controls.Add(this.cb_WorkerChanged);
            this.groupBox9.Controls.Add(this.cb_WorkerCodeChanged);
            this.groupBox9.Controls.Add(this.cb_StationWorkerCryticalFormat);
            this.groupBox9.Controls.Add(this.cb_StationWorkerObsolete);
            this.groupBox9.Location = new System.Drawing.Point(316, 36);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox9.Size = new System.Drawing.Size(300, 140);
            this.groupBox9.TabIndex = 26;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Дополнительные";
            // 
            // cb_StationWorkerNew
            // 
            this.cb_StationWorkerNew.Description = "";
            this.cb_StationWorkerNew.EditValue = true;
            this.cb_StationWorkerNew.Location = new System.Drawing.Point(5, 18);
            this.cb_StationWorkerNew.Margin = new System.Windows.Forms.Padding(0);
            this.cb_StationWorkerNew.Name = "cb_StationWorkerNew";
        }
        #endregion
    }
}
