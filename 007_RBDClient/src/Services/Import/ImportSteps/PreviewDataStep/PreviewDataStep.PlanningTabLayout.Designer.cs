namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    partial class PreviewDataStep
    {
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponentPart7()
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCryticalFormat.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCryticalFormat.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertCryticalFormat.Properties.Caption = "Формат";

            this.cb_ExpertCryticalFormat.Size = new System.Drawing.Size(337, 19);
            this.cb_ExpertCryticalFormat.TabIndex = 5;

            this.cb_ExpertCryticalFormat.ToolTip = "Объекты имеющие критичные не соответствия формату";
            this.cb_ExpertCryticalFormat.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertCryticalFormat.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ExpertObsolete
            // 
            this.cb_ExpertObsolete.Description = "Объекты, у которых дата изменения в БД больше даты изменения, указанной в импортируемых данных";

            this.cb_ExpertObsolete.EditValue = true;
            this.cb_ExpertObsolete.Location = new System.Drawing.Point(5, 75);
            this.cb_ExpertObsolete.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertObsolete.Name = "cb_ExpertObsolete";
            this.cb_ExpertObsolete.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertObsolete.Properties)).Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertObsolete.Properties)).Appearance.Options.UseFont = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertObsolete.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertObsolete.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertObsolete.Properties.Caption = "Устаревшие";

            this.cb_ExpertObsolete.Size = new System.Drawing.Size(324, 19);
            this.cb_ExpertObsolete.TabIndex = 7;

            this.cb_ExpertObsolete.ToolTip = "Объекты, у которых дата изменения в БД больше даты изменения, указанной в импортируемых данных";
            this.cb_ExpertObsolete.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertObsolete.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cb_ExpertCodeNonUnique);
            this.groupBox10.Controls.Add(this.cb_ExpertDeleted);
            this.groupBox10.Controls.Add(this.cb_ExpertCodeChanged);
            this.groupBox10.Controls.Add(this.cb_ExpertWithChangedPersData);
            this.groupBox10.Controls.Add(this.cb_ExpertWithoutSpec);
            this.groupBox10.Location = new System.Drawing.Point(10, 36);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox10.Size = new System.Drawing.Size(300, 140);
            this.groupBox10.TabIndex = 27;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Критичные";
            // 
            // cb_ExpertCodeNonUnique
            // 
            this.cb_ExpertCodeNonUnique.Description = "";

            this.cb_ExpertCodeNonUnique.Location = new System.Drawing.Point(5, 56);
            this.cb_ExpertCodeNonUnique.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertCodeNonUnique.Name = "cb_ExpertCodeNonUnique";
            this.cb_ExpertCodeNonUnique.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCodeNonUnique.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCodeNonUnique.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertCodeNonUnique.Properties.Caption = "C неуникальным кодом";

            this.cb_ExpertCodeNonUnique.Size = new System.Drawing.Size(324, 19);
            this.cb_ExpertCodeNonUnique.TabIndex = 28;

            this.cb_ExpertCodeNonUnique.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertCodeNonUnique.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ExpertDeleted
            // 
            this.cb_ExpertDeleted.Description = "";

            this.cb_ExpertDeleted.Location = new System.Drawing.Point(5, 18);
            this.cb_ExpertDeleted.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertDeleted.Name = "cb_ExpertDeleted";
            this.cb_ExpertDeleted.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertDeleted.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertDeleted.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertDeleted.Properties.Caption = "Удалённые";

            this.cb_ExpertDeleted.Size = new System.Drawing.Size(306, 19);
            this.cb_ExpertDeleted.TabIndex = 2;

            this.cb_ExpertDeleted.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertDeleted.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ExpertCodeChanged
            // 
            this.cb_ExpertCodeChanged.Description = "";

            this.cb_ExpertCodeChanged.Location = new System.Drawing.Point(5, 37);
            this.cb_ExpertCodeChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertCodeChanged.Name = "cb_ExpertCodeChanged";
            this.cb_ExpertCodeChanged.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCodeChanged.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertCodeChanged.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertCodeChanged.Properties.Caption = "С изменённым кодом";

            this.cb_ExpertCodeChanged.Size = new System.Drawing.Size(298, 19);
            this.cb_ExpertCodeChanged.TabIndex = 24;

            this.cb_ExpertCodeChanged.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertCodeChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ExpertWithChangedPersData
            // 
            this.cb_ExpertWithChangedPersData.Description = "";

            this.cb_ExpertWithChangedPersData.Location = new System.Drawing.Point(5, 75);
            this.cb_ExpertWithChangedPersData.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertWithChangedPersData.Name = "cb_ExpertWithChangedPersData";
            this.cb_ExpertWithChangedPersData.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertWithChangedPersData.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertWithChangedPersData.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertWithChangedPersData.Properties.Caption = "С изменением персональных данных";

            this.cb_ExpertWithChangedPersData.Size = new System.Drawing.Size(324, 19);
            this.cb_ExpertWithChangedPersData.TabIndex = 10;

            this.cb_ExpertWithChangedPersData.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertWithChangedPersData.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ExpertWithoutSpec
            // 
            this.cb_ExpertWithoutSpec.Description = "";

            this.cb_ExpertWithoutSpec.Location = new System.Drawing.Point(5, 94);
            this.cb_ExpertWithoutSpec.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ExpertWithoutSpec.Name = "cb_ExpertWithoutSpec";
            this.cb_ExpertWithoutSpec.Properties.AllowGrayed = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertWithoutSpec.Properties)).Appearance.Options.UseTextOptions = true;
            ((DevExpress.XtraEditors.Repository.RepositoryItem)(this.cb_ExpertWithoutSpec.Properties)).Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ExpertWithoutSpec.Properties.Caption = "Без специализации";
            this.cb_ExpertWithoutSpec.Size = new System.Drawing.Size(296, 19);
            this.cb_ExpertWithoutSpec.TabIndex = 9;
            this.cb_ExpertWithoutSpec.CheckedChanged += new System.EventHandler(this.Experts_CheckedChanged);
            this.cb_ExpertWithoutSpec.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label30.Location = new System.Drawing.Point(7, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(348, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Выберите категории объектов, которые должны импортироваться";
            // 
            // tab_Planning
            // 
            this.tab_Planning.Controls.Add(this.gv_Planning);
            this.tab_Planning.Controls.Add(this.panel29);
            this.tab_Planning.Controls.Add(this.panel30);
            this.tab_Planning.Controls.Add(this.groupBox_Planning);
            this.tab_Planning.Name = "tab_Planning";
            this.tab_Planning.Padding = new System.Windows.Forms.Padding(5);
            this.tab_Planning.Size = new System.Drawing.Size(965, 636);
            this.tab_Planning.Text = "Планирование";
            // 
            // gv_Planning
            // 
            this.gv_Planning.Dock = System.Windows.Forms.DockStyle.Fill;

            this.gv_Planning.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gv_Planning.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gv_Planning.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gv_Planning.Location = new System.Drawing.Point(5, 239);
            this.gv_Planning.MainView = this.gridViewPlanning;
            this.gv_Planning.Name = "gv_Planning";
            this.gv_Planning.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit7 });
            this.gv_Planning.Size = new System.Drawing.Size(955, 372);
            this.gv_Planning.TabIndex = 14;
            this.gv_Planning.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPlanning,
            this.gridView13});
            // 
            // gridViewPlanning
            // 
            this.gridViewPlanning.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewPlanning.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewPlanning.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewPlanning.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewPlanning.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewPlanning.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridViewPlanning.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewPlanning.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewPlanning.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewPlanning.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewPlanning.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewPlanning.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewPlanning.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewPlanning.Appearance.OddRow.Options.UseImage = true;
            this.gridViewPlanning.Appearance.Row.Options.UseBackColor = true;
            this.gridViewPlanning.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewPlanning.Appearance.Row.Options.UseImage = true;
            this.gridViewPlanning.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewPlanning.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewPlanning.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewPlanning.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewPlanning.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewPlanning.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewPlanning.ColumnPanelRowHeight = 35;
            this.gridViewPlanning.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn105,
            this.gridColumn106,
            this.gridColumn107,
            this.gridColumn117,
            this.gridColumnPVEPS,
            this.gridColumn123,
            this.gridColumn108,
            this.gridColumn124,
            this.gridColumn128,
            this.gridColumn116,
            this.gridColumn109,
            this.gridColumn125,
            this.gridColumn110,
            this.gridColumn111,
            this.gridColumn112,
            this.gridColumn113,
            this.gridColumn118,
            this.gridColumn119,
            this.gridColumn120});
            this.gridViewPlanning.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewPlanning.DetailHeight = 390;
            this.gridViewPlanning.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewPlanning.GridControl = this.gv_Planning;
            this.gridViewPlanning.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewPlanning.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewPlanning.Name = "gridViewPlanning";
            this.gridViewPlanning.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPlanning.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPlanning.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewPlanning.OptionsBehavior.Editable = false;
            this.gridViewPlanning.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewPlanning.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewPlanning.OptionsCustomization.AllowFilter = false;
            this.gridViewPlanning.OptionsCustomization.AllowGroup = false;
            this.gridViewPlanning.OptionsMenu.EnableColumnMenu = false;
            this.gridViewPlanning.OptionsMenu.EnableFooterMenu = false;
            this.gridViewPlanning.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewPlanning.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewPlanning.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPlanning.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewPlanning.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewPlanning.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewPlanning.OptionsView.ColumnAutoWidth = false;
            this.gridViewPlanning.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewPlanning.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewPlanning.OptionsView.ShowFooter = true;
            this.gridViewPlanning.OptionsView.ShowGroupPanel = false;
            this.gridViewPlanning.OptionsView.ShowIndicator = false;
            this.gridViewPlanning.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn106, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn105
            // 
            this.gridColumn105.ColumnEdit = this.repositoryItemCheckEdit7;
            this.gridColumn105.FieldName = "Choose";
            this.gridColumn105.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn105.MaxWidth = 25;
            this.gridColumn105.MinWidth = 25;
            this.gridColumn105.Name = "gridColumn105";
            this.gridColumn105.OptionsColumn.AllowEdit = false;
            this.gridColumn105.OptionsColumn.FixedWidth = true;
            this.gridColumn105.OptionsColumn.ReadOnly = true;
            this.gridColumn105.OptionsColumn.ShowCaption = false;
            this.gridColumn105.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn105.Visible = true;
            this.gridColumn105.VisibleIndex = 0;
            this.gridColumn105.Width = 25;
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AutoHeight = false;
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // gridColumn106
            // 
            this.gridColumn106.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn106.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn106.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn106.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn106.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn106.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn106.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn106.Caption = "Код";
            this.gridColumn106.FieldName = "Code";
            this.gridColumn106.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn106.Name = "gridColumn106";
            this.gridColumn106.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn106.Visible = true;
            this.gridColumn106.VisibleIndex = 1;
            this.gridColumn106.Width = 55;
            // 
            // gridColumn107
            // 
            this.gridColumn107.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn107.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn107.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn107.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn107.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn107.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn107.Caption = "Наименование";
            this.gridColumn107.FieldName = "Name";
            this.gridColumn107.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn107.Name = "gridColumn107";
            this.gridColumn107.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn107.Visible = true;
            this.gridColumn107.VisibleIndex = 2;
            this.gridColumn107.Width = 250;
            // 
            // gridColumn117
            // 
            this.gridColumn117.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn117.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn117.AppearanceCell.Options.UseFont = true;
            this.gridColumn117.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn117.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn117.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn117.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn117.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn117.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn117.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn117.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn117.Caption = "Рассадка участников";
            this.gridColumn117.FieldName = "PEPSCount";
            this.gridColumn117.Name = "gridColumn117";
            this.gridColumn117.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn117.Visible = true;
            this.gridColumn117.VisibleIndex = 3;
            // 
            // gridColumnPVEPS
            // 
            this.gridColumnPVEPS.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumnPVEPS.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumnPVEPS.AppearanceCell.Options.UseFont = true;
            this.gridColumnPVEPS.AppearanceCell.Options.UseForeColor = true;
            this.gridColumnPVEPS.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnPVEPS.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnPVEPS.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnPVEPS.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnPVEPS.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnPVEPS.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumnPVEPS.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumnPVEPS.Caption = "Устная рассадка участников";
            this.gridColumnPVEPS.FieldName = "PVEPSCount";
            this.gridColumnPVEPS.Name = "gridColumnPVEPS";
            this.gridColumnPVEPS.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumnPVEPS.Visible = true;
            this.gridColumnPVEPS.VisibleIndex = 4;
            // 
            // gridColumn123
            // 
            this.gridColumn123.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn123.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn123.AppearanceCell.Options.UseFont = true;
            this.gridColumn123.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn123.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn123.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn123.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn123.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn123.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn123.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn123.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn123.Caption = "Распр. участников";
            this.gridColumn123.FieldName = "PEOSCount";
            this.gridColumn123.Name = "gridColumn123";
            this.gridColumn123.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn123.Visible = true;
            this.gridColumn123.VisibleIndex = 5;
            // 
            // gridColumn108
            // 
            this.gridColumn108.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn108.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn108.AppearanceCell.Options.UseFont = true;
            this.gridColumn108.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn108.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn108.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn108.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn108.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn108.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn108.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn108.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn108.Caption = "Назн. работников";
            this.gridColumn108.FieldName = "SWOECount";
            this.gridColumn108.Name = "gridColumn108";
            this.gridColumn108.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn108.Visible = true;
            this.gridColumn108.VisibleIndex = 6;
            // 
            // gridColumn124
            // 
            this.gridColumn124.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn124.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn124.AppearanceCell.Options.UseFont = true;
            this.gridColumn124.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn124.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn124.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn124.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn124.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn124.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn124.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn124.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn124.Caption = "Назн. аудиторий";
            this.gridColumn124.FieldName = "SEACount";
            this.gridColumn124.Name = "gridColumn124";
            this.gridColumn124.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn124.Visible = true;
            this.gridColumn124.VisibleIndex = 7;
            // 
            // gridColumn128
            // 
            this.gridColumn128.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn128.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn128.AppearanceCell.Options.UseFont = true;
            this.gridColumn128.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn128.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn128.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn128.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn128.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn128.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn128.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn128.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn128.Caption = "Назн. ППЭ";
            this.gridColumn128.FieldName = "SECount";
            this.gridColumn128.Name = "gridColumn128";
            this.gridColumn128.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn128.Visible = true;
            this.gridColumn128.VisibleIndex = 8;
            // 
            // gridColumn116
            // 
            this.gridColumn116.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn116.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn116.AppearanceCell.Options.UseFont = true;
            this.gridColumn116.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn116.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn116.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn116.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn116.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn116.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn116.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn116.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn116.Caption = "Назн. экспертов";
            this.gridColumn116.FieldName = "EECount";
            this.gridColumn116.Name = "gridColumn116";
            this.gridColumn116.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn116.Visible = true;
            this.gridColumn116.VisibleIndex = 9;
            // 
            // gridColumn109
            // 
            this.gridColumn109.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn109.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn109.AppearanceCell.Options.UseFont = true;
            this.gridColumn109.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn109.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn109.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn109.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn109.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn109.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn109.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn109.Caption = "Некорректные";
            this.gridColumn109.FieldName = "Broken";
            this.gridColumn109.Name = "gridColumn109";
            this.gridColumn109.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn109.Visible = true;
            this.gridColumn109.VisibleIndex = 10;
            this.gridColumn109.Width = 88;
            // 
            // gridColumn125
            // 
            this.gridColumn125.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn125.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn125.AppearanceCell.Options.UseFont = true;
            this.gridColumn125.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn125.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn125.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn125.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn125.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn125.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn125.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn125.Caption = "Исключённые";
            this.gridColumn125.FieldName = "Excluded";
            this.gridColumn125.Name = "gridColumn125";
            this.gridColumn125.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn125.Visible = true;
            this.gridColumn125.VisibleIndex = 11;
            this.gridColumn125.Width = 88;
            // 
            // gridColumn110
            // 
            this.gridColumn110.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn110.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn110.AppearanceCell.Options.UseFont = true;
            this.gridColumn110.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn110.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn110.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn110.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn110.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn110.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn110.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn110.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn110.Caption = "Удаленные расп. участников";
            this.gridColumn110.FieldName = "DeletedPEOS";
            this.gridColumn110.Name = "gridColumn110";
            this.gridColumn110.SummaryItem.FieldName = "Deleted";
            this.gridColumn110.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn110.Visible = true;
            this.gridColumn110.VisibleIndex = 12;
            this.gridColumn110.Width = 100;
            // 
            // gridColumn111
            // 
            this.gridColumn111.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn111.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn111.AppearanceCell.Options.UseFont = true;
            this.gridColumn111.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn111.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn111.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn111.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn111.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn111.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn111.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn111.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn111.Caption = "Удаленные назн. работников";
            this.gridColumn111.FieldName = "DeletedSWOE";
            this.gridColumn111.Name = "gridColumn111";
            this.gridColumn111.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn111.Visible = true;
            this.gridColumn111.VisibleIndex = 13;
            this.gridColumn111.Width = 100;
            // 
            // gridColumn112
            // 
            this.gridColumn112.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn112.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn112.AppearanceCell.Options.UseFont = true;
            this.gridColumn112.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn112.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn112.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn112.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn112.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn112.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn112.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn112.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn112.Caption = "Удаленные назн. аудиторий";
            this.gridColumn112.FieldName = "DeletedSEA";
            this.gridColumn112.Name = "gridColumn112";
            this.gridColumn112.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn112.Visible = true;
            this.gridColumn112.VisibleIndex = 14;
            this.gridColumn112.Width = 100;
            // 
            // gridColumn113
            // 
            this.gridColumn113.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn113.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn113.AppearanceCell.Options.UseFont = true;
            this.gridColumn113.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn113.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn113.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn113.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn113.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn113.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn113.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn113.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn113.Caption = "Эксперты, снятые с экзаменов";
            this.gridColumn113.FieldName = "DeletedEE";
            this.gridColumn113.Name = "gridColumn113";
            this.gridColumn113.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn113.Visible = true;
            this.gridColumn113.VisibleIndex = 15;
            this.gridColumn113.Width = 100;
            // 
            // gridColumn118
            // 
            this.gridColumn118.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn118.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn118.AppearanceCell.Options.UseFont = true;
            this.gridColumn118.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn118.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn118.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn118.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn118.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn118.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn118.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn118.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn118.Caption = "Новые расп. и назн.";
            this.gridColumn118.FieldName = "PlanningNew";
            this.gridColumn118.Name = "gridColumn118";
            this.gridColumn118.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn118.Visible = true;
            this.gridColumn118.VisibleIndex = 17;
            this.gridColumn118.Width = 100;
            // 
            // gridColumn119
            // 
            this.gridColumn119.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn119.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn119.AppearanceCell.Options.UseFont = true;
            this.gridColumn119.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn119.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn119.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn119.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn119.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn119.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn119.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn119.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn119.Caption = "Изменённые расп. участников";
            this.gridColumn119.FieldName = "ChangedPEOS";
            this.gridColumn119.Name = "gridColumn119";
            this.gridColumn119.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn119.Visible = true;
            this.gridColumn119.VisibleIndex = 18;
            this.gridColumn119.Width = 100;
            // 
            // gridColumn120
            // 
            this.gridColumn120.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn120.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn120.AppearanceCell.Options.UseFont = true;
            this.gridColumn120.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn120.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn120.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn120.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn120.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn120.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn120.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn120.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn120.Caption = "Изменённые назн. работников";
            this.gridColumn120.FieldName = "ChangedSWOE";
            this.gridColumn120.Name = "gridColumn120";
            this.gridColumn120.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn120.Visible = true;
            this.gridColumn120.VisibleIndex = 19;
            this.gridColumn120.Width = 100;
            // 
            // gridView13
            // 
            this.gridView13.GridControl = this.gv_Planning;
            this.gridView13.Name = "gridView13";
            // 
            // panel29
            // 
            this.panel29.Controls.Add(this.linkLabel26);
            this.panel29.Controls.Add(this.label24);
            this.panel29.Controls.Add(this.linkLabel35);
            this.panel29.Controls.Add(this.label25);
            this.panel29.Controls.Add(this.linkLabel36);
            this.panel29.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel29.Location = new System.Drawing.Point(5, 611);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(955, 20);
            this.panel29.TabIndex = 13;
            // 
            // linkLabel26
            // 
            this.linkLabel26.AutoSize = true;
            this.linkLabel26.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel26.Location = new System.Drawing.Point(156, 0);
            this.linkLabel26.Name = "linkLabel26";
            this.linkLabel26.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel26.Size = new System.Drawing.Size(86, 18);
            this.linkLabel26.TabIndex = 4;
            this.linkLabel26.TabStop = true;
            this.linkLabel26.Text = "Экспорт в Excel";
            this.linkLabel26.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel26_LinkClicked);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Dock = System.Windows.Forms.DockStyle.Left;
            this.label24.Location = new System.Drawing.Point(145, 0);
            this.label24.Name = "label24";
            this.label24.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label24.Size = new System.Drawing.Size(11, 18);
            this.label24.TabIndex = 21;
            this.label24.Text = "|";
            // 
            // linkLabel35
            // 
            this.linkLabel35.AutoSize = true;
            this.linkLabel35.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel35.Location = new System.Drawing.Point(87, 0);
            this.linkLabel35.Name = "linkLabel35";
            this.linkLabel35.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel35.Size = new System.Drawing.Size(58, 18);
            this.linkLabel35.TabIndex = 19;
            this.linkLabel35.TabStop = true;
            this.linkLabel35.Text = "Снять все";
            this.linkLabel35.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel35_LinkClicked);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Dock = System.Windows.Forms.DockStyle.Left;
            this.label25.Location = new System.Drawing.Point(76, 0);
            this.label25.Name = "label25";
            this.label25.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label25.Size = new System.Drawing.Size(11, 18);
            this.label25.TabIndex = 20;
            this.label25.Text = "|";
            // 
            // linkLabel36
            // 
            this.linkLabel36.AutoSize = true;
            this.linkLabel36.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel36.Location = new System.Drawing.Point(0, 0);
            this.linkLabel36.Name = "linkLabel36";
            this.linkLabel36.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.linkLabel36.Size = new System.Drawing.Size(76, 18);
            this.linkLabel36.TabIndex = 18;
            this.linkLabel36.TabStop = true;
            this.linkLabel36.Text = "Выбрать все";
            this.linkLabel36.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel36_LinkClicked);
            // 
            // panel30
            // 
            this.panel30.BackColor = System.Drawing.Color.White;
            this.panel30.Controls.Add(this.panel31);
            this.panel30.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel30.Location = new System.Drawing.Point(5, 190);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(955, 49);
            this.panel30.TabIndex = 12;
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.btn_PlanningCategory);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel31.Location = new System.Drawing.Point(557, 0);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(398, 49);
            this.panel31.TabIndex = 6;
            // 
            // btn_PlanningCategory
            // 
            this.btn_PlanningCategory.Location = new System.Drawing.Point(134, 15);
            this.btn_PlanningCategory.Margin = new System.Windows.Forms.Padding(10);
            this.btn_PlanningCategory.Name = "btn_PlanningCategory";
            this.btn_PlanningCategory.Padding = new System.Windows.Forms.Padding(10);
            this.btn_PlanningCategory.Size = new System.Drawing.Size(254, 21);
            this.btn_PlanningCategory.TabIndex = 3;
            this.btn_PlanningCategory.Text = "Показать дополнительные категории >>>";
            this.btn_PlanningCategory.CheckedChanged += new System.EventHandler(this.Category_CheckedChanged);
            // 
            // groupBox_Planning
            // 
            this.groupBox_Planning.Controls.Add(this.panel21);
            this.groupBox_Planning.Controls.Add(this.btn_ChangeExams);
            this.groupBox_Planning.Controls.Add(this.lbl_ExamsInfo);
            this.groupBox_Planning.Controls.Add(this.groupBox16);
            this.groupBox_Planning.Controls.Add(this.groupBox17);
            this.groupBox_Planning.Controls.Add(this.label18);
            this.groupBox_Planning.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Planning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox_Planning.Location = new System.Drawing.Point(5, 5);
            this.groupBox_Planning.Name = "groupBox_Planning";
            this.groupBox_Planning.Size = new System.Drawing.Size(955, 185);
            this.groupBox_Planning.TabIndex = 11;
            this.groupBox_Planning.TabStop = false;
            this.groupBox_Planning.Text = "Выбор категорий объектов для импорта";
            // 
            // panel21
            // 
            this.panel21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel21.Controls.Add(this.lblOneAuditoriumOnOneExamInTwoForm);
            this.panel21.Controls.Add(this.lblAuditoriumStationPlanningConflictMessage);
            this.panel21.Controls.Add(this.lbl_WorkersStationsPlanningConflictsMessage);
            this.panel21.Controls.Add(this.lbl_WorkersPositionPlanningConflictsMessage);
            this.panel21.Controls.Add(this.lbl_WorkersPlanningConflictsMessage);
            this.panel21.Controls.Add(this.lbl_ParticipantsPlanningConflictsMessage);
            this.panel21.Location = new System.Drawing.Point(622, 17);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(323, 168);
            this.panel21.TabIndex = 41;
            // 
            // lblOneAuditoriumOnOneExamInTwoForm
            // 
            this.lblOneAuditoriumOnOneExamInTwoForm.Caption = "Найден конфликт планирования аудиторий ППЭ";
            this.lblOneAuditoriumOnOneExamInTwoForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOneAuditoriumOnOneExamInTwoForm.Location = new System.Drawing.Point(0, 100);
            this.lblOneAuditoriumOnOneExamInTwoForm.Name = "lblOneAuditoriumOnOneExamInTwoForm";
            this.lblOneAuditoriumOnOneExamInTwoForm.Size = new System.Drawing.Size(323, 20);
            this.lblOneAuditoriumOnOneExamInTwoForm.TabIndex = 45;
            this.lblOneAuditoriumOnOneExamInTwoForm.WarningText = "";
            // 
            // lblAuditoriumStationPlanningConflictMessage
            // 
            this.lblAuditoriumStationPlanningConflictMessage.Caption = "Найден конфликт планирования аудиторий";
            this.lblAuditoriumStationPlanningConflictMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAuditoriumStationPlanningConflictMessage.Location = new System.Drawing.Point(0, 80);
            this.lblAuditoriumStationPlanningConflictMessage.Name = "lblAuditoriumStationPlanningConflictMessage";
            this.lblAuditoriumStationPlanningConflictMessage.Size = new System.Drawing.Size(323, 20);
            this.lblAuditoriumStationPlanningConflictMessage.TabIndex = 44;
            this.lblAuditoriumStationPlanningConflictMessage.WarningText = "";
            // 
            // lbl_WorkersStationsPlanningConflictsMessage
            // 
            this.lbl_WorkersStationsPlanningConflictsMessage.Caption = "Найден конфликт планирования работников";
            this.lbl_WorkersStationsPlanningConflictsMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_WorkersStationsPlanningConflictsMessage.Location = new System.Drawing.Point(0, 60);
            this.lbl_WorkersStationsPlanningConflictsMessage.Name = "lbl_WorkersStationsPlanningConflictsMessage";
            this.lbl_WorkersStationsPlanningConflictsMessage.Size = new System.Drawing.Size(323, 20);
            this.lbl_WorkersStationsPlanningConflictsMessage.TabIndex = 43;
            this.lbl_WorkersStationsPlanningConflictsMessage.WarningText = "";
            // 
            // lbl_WorkersPositionPlanningConflictsMessage
            // 
            this.lbl_WorkersPositionPlanningConflictsMessage.Caption = "Найден конфликт должностей работников";
            this.lbl_WorkersPositionPlanningConflictsMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_WorkersPositionPlanningConflictsMessage.Location = new System.Drawing.Point(0, 40);
            this.lbl_WorkersPositionPlanningConflictsMessage.Name = "lbl_WorkersPositionPlanningConflictsMessage";
            this.lbl_WorkersPositionPlanningConflictsMessage.Size = new System.Drawing.Size(323, 20);
            this.lbl_WorkersPositionPlanningConflictsMessage.TabIndex = 42;
            this.lbl_WorkersPositionPlanningConflictsMessage.WarningText = "";
            // 
            // lbl_WorkersPlanningConflictsMessage
            // 
            this.lbl_WorkersPlanningConflictsMessage.Caption = "Найден конфликт руководителей ППЭ";
            this.lbl_WorkersPlanningConflictsMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_WorkersPlanningConflictsMessage.Location = new System.Drawing.Point(0, 20);
            this.lbl_WorkersPlanningConflictsMessage.Name = "lbl_WorkersPlanningConflictsMessage";
            this.lbl_WorkersPlanningConflictsMessage.Size = new System.Drawing.Size(323, 20);
            this.lbl_WorkersPlanningConflictsMessage.TabIndex = 41;
            this.lbl_WorkersPlanningConflictsMessage.WarningText = "";
            // 
            // lbl_ParticipantsPlanningConflictsMessage
            // 
            this.lbl_ParticipantsPlanningConflictsMessage.Caption = "Найден конфликт планирования участников";
            this.lbl_ParticipantsPlanningConflictsMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbl_ParticipantsPlanningConflictsMessage.Location = new System.Drawing.Point(0, 0);
            this.lbl_ParticipantsPlanningConflictsMessage.Name = "lbl_ParticipantsPlanningConflictsMessage";
            this.lbl_ParticipantsPlanningConflictsMessage.Size = new System.Drawing.Size(323, 20);
            this.lbl_ParticipantsPlanningConflictsMessage.TabIndex = 40;
            this.lbl_ParticipantsPlanningConflictsMessage.WarningText = "";
            // 
            // btn_ChangeExams
            // 
            this.btn_ChangeExams.Location = new System.Drawing.Point(408, 17);
            this.btn_ChangeExams.Margin = new System.Windows.Forms.Padding(10);
            this.btn_ChangeExams.Name = "btn_ChangeExams";
            this.btn_ChangeExams.Padding = new System.Windows.Forms.Padding(10);
            this.btn_ChangeExams.Size = new System.Drawing.Size(125, 21);
        }

        #endregion

    }
}
