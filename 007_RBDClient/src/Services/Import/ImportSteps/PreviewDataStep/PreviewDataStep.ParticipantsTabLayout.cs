/*
 * Lays out category check boxes and the participants tab: a read-only grid sorted by code, select,
 * clear and export links, and shared check-change handlers.
 */
using System;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using Castle.ActiveRecord;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;




namespace RBD.Client.Services.Import.ImportSteps.PreviewDataStep
{
    public partial class PreviewDataStep : StepControlBase, IPreviewDataStep
    {
        #region OY

        /// <summary>
        /// Every control it touches must already be constructed before this runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
           
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_OYDeleted);
            this.groupBox1.Controls.Add(this.cb_OYCodeChanged);
            this.groupBox1.Controls.Add(this.cb_DeletedOYWithParticipants);
            this.groupBox1.Location = new System.Drawing.Point(10, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox1.Size = new System.Drawing.Size(300, 140);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Критичные";
            // 
            // cb_DeletedOYWithPlanning
            // 
            this.cb_DeletedOYWithPlanning.Description = null;
            this.cb_DeletedOYWithPlanning.Location = new System.Drawing.Point(5, 75);
            this.cb_DeletedOYWithPlanning.Margin = new System.Windows.Forms.Padding(0);
            this.cb_DeletedOYWithPlanning.Name = "cb_DeletedOYWithPlanning";
            this.cb_DeletedOYWithPlanning.Properties.AllowGrayed = true;
            this.cb_DeletedOYWithPlanning.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_DeletedOYWithPlanning.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_DeletedOYWithPlanning.Properties.Caption = "Удалённые с планированием";
            this.cb_DeletedOYWithPlanning.Size = new System.Drawing.Size(282, 19);
            this.cb_DeletedOYWithPlanning.TabIndex = 11;
            this.cb_DeletedOYWithPlanning.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_DeletedOYWithPlanning.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYDeleted
            // 
            this.cb_OYDeleted.Description = null;
            this.cb_OYDeleted.Location = new System.Drawing.Point(5, 18);
            this.cb_OYDeleted.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYDeleted.Name = "cb_OYDeleted";
            this.cb_OYDeleted.Properties.AllowGrayed = true;
            this.cb_OYDeleted.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYDeleted.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYDeleted.Properties.Caption = "Удалённые";
            this.cb_OYDeleted.Size = new System.Drawing.Size(294, 19);
            this.cb_OYDeleted.TabIndex = 2;
            this.cb_OYDeleted.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYDeleted.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_OYCodeChanged
            // 
            this.cb_OYCodeChanged.Description = null;
            this.cb_OYCodeChanged.Location = new System.Drawing.Point(5, 37);
            this.cb_OYCodeChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_OYCodeChanged.Name = "cb_OYCodeChanged";
            this.cb_OYCodeChanged.Properties.AllowGrayed = true;
            this.cb_OYCodeChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_OYCodeChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_OYCodeChanged.Properties.Caption = "С изменённым кодом";
            this.cb_OYCodeChanged.Size = new System.Drawing.Size(271, 19);
            this.cb_OYCodeChanged.TabIndex = 9;
            this.cb_OYCodeChanged.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_OYCodeChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_DeletedOYWithParticipants
            // 
            this.cb_DeletedOYWithParticipants.Description = null;
            this.cb_DeletedOYWithParticipants.Location = new System.Drawing.Point(5, 56);
            this.cb_DeletedOYWithParticipants.Margin = new System.Windows.Forms.Padding(0);
            this.cb_DeletedOYWithParticipants.Name = "cb_DeletedOYWithParticipants";
            this.cb_DeletedOYWithParticipants.Properties.AllowGrayed = true;
            this.cb_DeletedOYWithParticipants.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_DeletedOYWithParticipants.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_DeletedOYWithParticipants.Properties.Caption = "Удалённые с участниками";
            this.cb_DeletedOYWithParticipants.Size = new System.Drawing.Size(282, 19);
            this.cb_DeletedOYWithParticipants.TabIndex = 10;
            this.cb_DeletedOYWithParticipants.CheckedChanged += new System.EventHandler(this.OY_CheckedChanged);
            this.cb_DeletedOYWithParticipants.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(7, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(348, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Выберите категории объектов, которые должны импортироваться";
            #endregion

            #region Participants

            // 
            // tab_Participant
            // 
            this.tab_Participant.Controls.Add(this.panel11);
            this.tab_Participant.Controls.Add(this.panel10);
            this.tab_Participant.Controls.Add(this.panel6);
            this.tab_Participant.Controls.Add(this.groupBox_Participants);
            this.tab_Participant.Name = "tab_Participant";
            this.tab_Participant.Padding = new System.Windows.Forms.Padding(5);
            this.tab_Participant.Size = new System.Drawing.Size(965, 636);
            this.tab_Participant.Text = "Участники";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.gv_Participants);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(5, 239);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(955, 372);
            this.panel11.TabIndex = 5;
            // 
            // gv_Participants
            // 
            this.gv_Participants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_Participants.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gv_Participants.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gv_Participants.EmbeddedNavigator.TextStringFormat = "Записей с {0} по {1}";
            this.gv_Participants.Location = new System.Drawing.Point(0, 0);
            this.gv_Participants.MainView = this.gridViewParticipants;
            this.gv_Participants.Name = "gv_Participants";
            this.gv_Participants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gv_Participants.Size = new System.Drawing.Size(955, 372);
            this.gv_Participants.TabIndex = 3;
            this.gv_Participants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants,
            this.gridView5});
            // 
            // gridViewParticipants
            // 
            this.gridViewParticipants.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewParticipants.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewParticipants.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewParticipants.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewParticipants.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.gridViewParticipants.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewParticipants.Appearance.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridViewParticipants.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewParticipants.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewParticipants.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewParticipants.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewParticipants.Appearance.OddRow.Options.UseImage = true;
            this.gridViewParticipants.Appearance.Row.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewParticipants.Appearance.Row.Options.UseImage = true;
            this.gridViewParticipants.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewParticipants.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewParticipants.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewParticipants.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewParticipants.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewParticipants.ColumnPanelRowHeight = 35;
            this.gridViewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14,
            this.gridColumn15,
            this.gridColumn18,
            this.gridColumn127,
            this.gridColumn17,
            this.gridColumn47,
            this.gridColumn48,
            this.gridColumn21,
            this.gridColumn45,
            this.gridColumn22,
            this.participantsLockByDateGridColumn,
            this.gridColumn20,
            this.gridColumn73,
            this.gridColumn72,
            this.gridColumn19,
            this.gridColumn76,
            this.gridColumn16,
            this.gridColumn79});
            this.gridViewParticipants.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewParticipants.DetailHeight = 390;
            this.gridViewParticipants.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewParticipants.GridControl = this.gv_Participants;
            this.gridViewParticipants.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewParticipants.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridViewParticipants.Name = "gridViewParticipants";
            this.gridViewParticipants.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewParticipants.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewParticipants.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridViewParticipants.OptionsBehavior.Editable = false;
            this.gridViewParticipants.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridViewParticipants.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewParticipants.OptionsCustomization.AllowFilter = false;
            this.gridViewParticipants.OptionsCustomization.AllowGroup = false;
            this.gridViewParticipants.OptionsMenu.EnableColumnMenu = false;
            this.gridViewParticipants.OptionsMenu.EnableFooterMenu = false;
            this.gridViewParticipants.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewParticipants.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewParticipants.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewParticipants.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridViewParticipants.OptionsView.ColumnAutoWidth = false;
            this.gridViewParticipants.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewParticipants.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewParticipants.OptionsView.ShowFooter = true;
            this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
            this.gridViewParticipants.OptionsView.ShowIndicator = false;
            this.gridViewParticipants.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn13, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn12
            // 
            this.gridColumn12.ColumnEdit = this.repositoryItemCheckEdit2;
            this.gridColumn12.FieldName = "Choose";
            this.gridColumn12.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn12.MaxWidth = 25;
            this.gridColumn12.MinWidth = 25;
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.FixedWidth = true;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.OptionsColumn.ShowCaption = false;
            this.gridColumn12.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 0;
            this.gridColumn12.Width = 25;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // gridColumn13
            // 
            this.gridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn13.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn13.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn13.Caption = "Код";
            this.gridColumn13.FieldName = "Code";
            this.gridColumn13.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 1;
            this.gridColumn13.Width = 55;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn14.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn14.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn14.Caption = "Наименование";
            this.gridColumn14.FieldName = "Name";
            this.gridColumn14.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 2;
            this.gridColumn14.Width = 250;
            // 
            // gridColumn15
            // 
            this.gridColumn15.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn15.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn15.AppearanceCell.Options.UseFont = true;
            this.gridColumn15.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn15.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn15.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn15.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn15.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn15.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn15.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn15.Caption = "Всего";
            this.gridColumn15.FieldName = "Count";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 3;
            // 
            // gridColumn18
            // 
            this.gridColumn18.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn18.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn18.AppearanceCell.Options.UseFont = true;
            this.gridColumn18.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn18.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn18.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn18.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn18.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn18.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn18.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn18.Caption = "Некорректные";
            this.gridColumn18.FieldName = "Broken";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 4;
            this.gridColumn18.Width = 87;
            // 
            // gridColumn127
            // 
            this.gridColumn127.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn127.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn127.AppearanceCell.Options.UseFont = true;
            this.gridColumn127.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn127.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn127.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn127.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn127.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn127.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn127.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn127.Caption = "Исключённые";
            this.gridColumn127.FieldName = "Excluded";
            this.gridColumn127.Name = "gridColumn127";
            this.gridColumn127.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn127.Visible = true;
            this.gridColumn127.VisibleIndex = 5;
            this.gridColumn127.Width = 88;
            // 
            // gridColumn17
            // 
            this.gridColumn17.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn17.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn17.AppearanceCell.Options.UseFont = true;
            this.gridColumn17.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn17.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn17.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn17.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn17.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn17.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn17.Caption = "Удалённые";
            this.gridColumn17.FieldName = "Deleted";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 6;
            // 
            // gridColumn47
            // 
            this.gridColumn47.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn47.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn47.AppearanceCell.Options.UseFont = true;
            this.gridColumn47.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn47.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn47.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn47.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn47.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn47.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn47.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn47.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn47.Caption = "Критичные изменения (планирование)";
            this.gridColumn47.FieldName = "CryticalPlanningChanges";
            this.gridColumn47.Name = "gridColumn47";
            this.gridColumn47.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn47.Visible = true;
            this.gridColumn47.VisibleIndex = 7;
            this.gridColumn47.Width = 123;
            // 
            // gridColumn48
            // 
            this.gridColumn48.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn48.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn48.AppearanceCell.Options.UseFont = true;
            this.gridColumn48.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn48.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn48.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn48.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn48.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn48.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn48.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn48.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn48.Caption = "С отказом в регистрации";
            this.gridColumn48.FieldName = "RegistrationCancellation";
            this.gridColumn48.Name = "gridColumn48";
            this.gridColumn48.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn48.Width = 82;
            // 
            // gridColumn21
            // 
            this.gridColumn21.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn21.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn21.AppearanceCell.Options.UseFont = true;
            this.gridColumn21.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn21.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn21.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn21.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn21.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn21.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn21.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn21.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn21.Caption = "С удаленными экзаменами";
            this.gridColumn21.FieldName = "ParticipantWithDeletedExams";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 8;
            this.gridColumn21.Width = 83;
            // 
            // gridColumn45
            // 
            this.gridColumn45.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn45.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn45.AppearanceCell.Options.UseFont = true;
            this.gridColumn45.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn45.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn45.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn45.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn45.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn45.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn45.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn45.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn45.Caption = "С изменением перс. данных";
            this.gridColumn45.FieldName = "ParticipantPersonalDataChanged";
            this.gridColumn45.Name = "gridColumn45";
            this.gridColumn45.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn45.Visible = true;
            this.gridColumn45.VisibleIndex = 9;
            this.gridColumn45.Width = 89;
            // 
            // gridColumn22
            // 
            this.gridColumn22.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn22.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn22.AppearanceCell.Options.UseFont = true;
            this.gridColumn22.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn22.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn22.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn22.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn22.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn22.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn22.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn22.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn22.Caption = "Без экзаменов";
            this.gridColumn22.FieldName = "ParticipantWithoutExams";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 10;
            this.gridColumn22.Width = 84;
            // 
            // participantsLockByDateGridColumn
            // 
            this.participantsLockByDateGridColumn.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.participantsLockByDateGridColumn.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.participantsLockByDateGridColumn.AppearanceCell.Options.UseFont = true;
            this.participantsLockByDateGridColumn.AppearanceCell.Options.UseForeColor = true;
            this.participantsLockByDateGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.participantsLockByDateGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.participantsLockByDateGridColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.participantsLockByDateGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.participantsLockByDateGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.participantsLockByDateGridColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.participantsLockByDateGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.participantsLockByDateGridColumn.Caption = "Заблокированные по срокам";
            this.participantsLockByDateGridColumn.FieldName = "BlockedByDate";
            this.participantsLockByDateGridColumn.Name = "participantsLockByDateGridColumn";
            this.participantsLockByDateGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.participantsLockByDateGridColumn.Visible = true;
            this.participantsLockByDateGridColumn.VisibleIndex = 12;
            this.participantsLockByDateGridColumn.Width = 110;
            // 
            // gridColumn20
            // 
            this.gridColumn20.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn20.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn20.AppearanceCell.Options.UseFont = true;
            this.gridColumn20.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn20.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn20.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn20.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn20.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn20.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn20.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn20.Caption = "Устаревшие";
            this.gridColumn20.FieldName = "Obsolete";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 11;
            // 
            // gridColumn73
            // 
            this.gridColumn73.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn73.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn73.AppearanceCell.Options.UseFont = true;
            this.gridColumn73.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn73.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn73.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn73.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn73.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn73.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn73.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn73.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn73.Caption = "Не уникальный код";
            this.gridColumn73.FieldName = "CodeNonUnique";
            this.gridColumn73.Name = "gridColumn73";
            this.gridColumn73.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn73.Visible = true;
            this.gridColumn73.VisibleIndex = 13;
            this.gridColumn73.Width = 89;
            // 
            // gridColumn72
            // 
            this.gridColumn72.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn72.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn72.AppearanceCell.Options.UseFont = true;
            this.gridColumn72.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn72.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn72.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn72.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn72.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn72.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn72.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn72.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn72.Caption = "Изменён код";
            this.gridColumn72.FieldName = "CodeChanged";
            this.gridColumn72.Name = "gridColumn72";
            this.gridColumn72.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn72.Visible = true;
            this.gridColumn72.VisibleIndex = 14;
            // 
            // gridColumn19
            // 
            this.gridColumn19.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn19.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn19.AppearanceCell.Options.UseFont = true;
            this.gridColumn19.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn19.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn19.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn19.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn19.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn19.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn19.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn19.Caption = "Формат";
            this.gridColumn19.FieldName = "Format";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 15;
            // 
            // gridColumn76
            // 
            this.gridColumn76.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn76.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn76.AppearanceCell.Options.UseFont = true;
            this.gridColumn76.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn76.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn76.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn76.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn76.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn76.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn76.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn76.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn76.Caption = "Изменённые";
            this.gridColumn76.FieldName = "Changed";
            this.gridColumn76.Name = "gridColumn76";
            this.gridColumn76.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn76.Visible = true;
            this.gridColumn76.VisibleIndex = 16;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn16.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn16.AppearanceCell.Options.UseFont = true;
            this.gridColumn16.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn16.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn16.Caption = "Новые";
            this.gridColumn16.FieldName = "New";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 17;
            // 
            // gridColumn79
            // 
            this.gridColumn79.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.gridColumn79.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.gridColumn79.AppearanceCell.Options.UseFont = true;
            this.gridColumn79.AppearanceCell.Options.UseForeColor = true;
            this.gridColumn79.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn79.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn79.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn79.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn79.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn79.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn79.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn79.Caption = "Совпадают с БД";
            this.gridColumn79.FieldName = "DbEqualented";
            this.gridColumn79.Name = "gridColumn79";
            this.gridColumn79.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.gridColumn79.Visible = true;
            this.gridColumn79.VisibleIndex = 18;
           
            // 
            // gridView5
            // 
            this.gridView5.GridControl = this.gv_Participants;
            this.gridView5.Name = "gridView5";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.linkLabel21);
            this.panel10.Controls.Add(this.label11);
            this.panel10.Controls.Add(this.linkLabel27);
            this.panel10.Controls.Add(this.label13);
            this.panel10.Controls.Add(this.linkLabel28);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel10.Location = new System.Drawing.Point(5, 611);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(955, 20);
            this.panel10.TabIndex = 4;
            // 
            // linkLabel21
            // 
            this.linkLabel21.AutoSize = true;
            this.linkLabel21.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel21.Location = new System.Drawing.Point(156, 0);
            this.linkLabel21.Name = "linkLabel21";
            this.linkLabel21.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel21.Size = new System.Drawing.Size(86, 18);
            this.linkLabel21.TabIndex = 4;
            this.linkLabel21.TabStop = true;
            this.linkLabel21.Text = "Экспорт в Excel";
            this.linkLabel21.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel21_LinkClicked);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Left;
            this.label11.Location = new System.Drawing.Point(145, 0);
            this.label11.Name = "label11";
            this.label11.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label11.Size = new System.Drawing.Size(11, 18);
            this.label11.TabIndex = 21;
            this.label11.Text = "|";
            // 
            // linkLabel27
            // 
            this.linkLabel27.AutoSize = true;
            this.linkLabel27.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel27.Location = new System.Drawing.Point(87, 0);
            this.linkLabel27.Name = "linkLabel27";
            this.linkLabel27.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.linkLabel27.Size = new System.Drawing.Size(58, 18);
            this.linkLabel27.TabIndex = 19;
            this.linkLabel27.TabStop = true;
            this.linkLabel27.Text = "Снять все";
            this.linkLabel27.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel27_LinkClicked);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Location = new System.Drawing.Point(76, 0);
            this.label13.Name = "label13";
            this.label13.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label13.Size = new System.Drawing.Size(11, 18);
            this.label13.TabIndex = 20;
            this.label13.Text = "|";
            // 
            // linkLabel28
            // 
            this.linkLabel28.AutoSize = true;
            this.linkLabel28.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel28.Location = new System.Drawing.Point(0, 0);
            this.linkLabel28.Name = "linkLabel28";
            this.linkLabel28.Padding = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.linkLabel28.Size = new System.Drawing.Size(76, 18);
            this.linkLabel28.TabIndex = 18;
            this.linkLabel28.TabStop = true;
            this.linkLabel28.Text = "Выбрать все";
            this.linkLabel28.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel28_LinkClicked);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.White;
            this.panel6.Controls.Add(this.panel20);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(5, 190);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(955, 49);
            this.panel6.TabIndex = 1;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.btn_ParticipantsDuplicates);
            this.panel20.Controls.Add(this.btn_ParticipantsCategory);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel20.Location = new System.Drawing.Point(557, 0);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(398, 49);
            this.panel20.TabIndex = 4;
            // 
            // btn_ParticipantsDuplicates
            // 
            this.btn_ParticipantsDuplicates.Location = new System.Drawing.Point(10, 15);
            this.btn_ParticipantsDuplicates.Margin = new System.Windows.Forms.Padding(10);
            this.btn_ParticipantsDuplicates.Name = "btn_ParticipantsDuplicates";
            this.btn_ParticipantsDuplicates.Padding = new System.Windows.Forms.Padding(10);
            this.btn_ParticipantsDuplicates.Size = new System.Drawing.Size(115, 21);
            this.btn_ParticipantsDuplicates.TabIndex = 33;
            this.btn_ParticipantsDuplicates.Text = "Контроль дублей";
            this.btn_ParticipantsDuplicates.Click += new System.EventHandler(this.ManageDuplicates_Click);
            // 
            // btn_ParticipantsCategory
            // 
            this.btn_ParticipantsCategory.Location = new System.Drawing.Point(134, 15);
            this.btn_ParticipantsCategory.Margin = new System.Windows.Forms.Padding(10);
            this.btn_ParticipantsCategory.Name = "btn_ParticipantsCategory";
            this.btn_ParticipantsCategory.Padding = new System.Windows.Forms.Padding(10);
            this.btn_ParticipantsCategory.Size = new System.Drawing.Size(254, 21);
            this.btn_ParticipantsCategory.TabIndex = 3;
            this.btn_ParticipantsCategory.Text = "Показать дополнительные категории >>>";
            this.btn_ParticipantsCategory.CheckedChanged += new System.EventHandler(this.Category_CheckedChanged);
            // 
            // groupBox_Participants
            // 
            this.groupBox_Participants.Controls.Add(this.lbl_ParticipantsDuplicatesMessage);
            this.groupBox_Participants.Controls.Add(this.groupBox5);
            this.groupBox_Participants.Controls.Add(this.groupBox4);
            this.groupBox_Participants.Controls.Add(this.label10);
            this.groupBox_Participants.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Participants.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox_Participants.Location = new System.Drawing.Point(5, 5);
            this.groupBox_Participants.Name = "groupBox_Participants";
            this.groupBox_Participants.Size = new System.Drawing.Size(955, 185);
            this.groupBox_Participants.TabIndex = 0;
            this.groupBox_Participants.TabStop = false;
            this.groupBox_Participants.Text = "Выбор категорий объектов для импорта";
            // 
            // lbl_ParticipantsDuplicatesMessage
            // 
            this.lbl_ParticipantsDuplicatesMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbl_ParticipantsDuplicatesMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_ParticipantsDuplicatesMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_ParticipantsDuplicatesMessage.ForeColor = System.Drawing.Color.Red;
            this.lbl_ParticipantsDuplicatesMessage.Location = new System.Drawing.Point(648, 41);
            this.lbl_ParticipantsDuplicatesMessage.Name = "lbl_ParticipantsDuplicatesMessage";
            this.lbl_ParticipantsDuplicatesMessage.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_ParticipantsDuplicatesMessage.Size = new System.Drawing.Size(279, 83);
            this.lbl_ParticipantsDuplicatesMessage.TabIndex = 24;
            this.lbl_ParticipantsDuplicatesMessage.Text = "Внимание! В файлах импорта обнаружены дубликаты Участников. Выбор дублирующихся о" +
    "бъектов для импорта осуществляется из формы \"Контроль дублей\"";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cb_ParticipantNew);
            this.groupBox5.Controls.Add(this.cb_ParticipantChanged);
            this.groupBox5.Controls.Add(this.cb_ParticipantCodeChanged);
            this.groupBox5.Controls.Add(this.cb_ParticipantObsolete);
            this.groupBox5.Controls.Add(this.cb_ParticipantCryticalFormat);
            this.groupBox5.Location = new System.Drawing.Point(316, 36);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(5);
            this.groupBox5.Size = new System.Drawing.Size(300, 140);
            this.groupBox5.TabIndex = 23;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Дополнительные";
            // 
            // cb_ParticipantNew
            // 
            this.cb_ParticipantNew.Description = null;
            this.cb_ParticipantNew.EditValue = true;
            this.cb_ParticipantNew.Location = new System.Drawing.Point(5, 18);
            this.cb_ParticipantNew.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ParticipantNew.Name = "cb_ParticipantNew";
            this.cb_ParticipantNew.Properties.AllowGrayed = true;
            this.cb_ParticipantNew.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_ParticipantNew.Properties.Appearance.Options.UseFont = true;
            this.cb_ParticipantNew.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_ParticipantNew.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ParticipantNew.Properties.Caption = "Новые";
            this.cb_ParticipantNew.Size = new System.Drawing.Size(294, 19);
            this.cb_ParticipantNew.TabIndex = 1;
            this.cb_ParticipantNew.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
            this.cb_ParticipantNew.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ParticipantChanged
            // 
            this.cb_ParticipantChanged.Description = null;
            this.cb_ParticipantChanged.EditValue = true;
            this.cb_ParticipantChanged.Location = new System.Drawing.Point(5, 37);
            this.cb_ParticipantChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ParticipantChanged.Name = "cb_ParticipantChanged";
            this.cb_ParticipantChanged.Properties.AllowGrayed = true;
            this.cb_ParticipantChanged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_ParticipantChanged.Properties.Appearance.Options.UseFont = true;
            this.cb_ParticipantChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_ParticipantChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ParticipantChanged.Properties.Caption = "Изменённые";
            this.cb_ParticipantChanged.Size = new System.Drawing.Size(324, 19);
            this.cb_ParticipantChanged.TabIndex = 21;
            this.cb_ParticipantChanged.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
            this.cb_ParticipantChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ParticipantCodeChanged
            // 
            this.cb_ParticipantCodeChanged.Description = null;
            this.cb_ParticipantCodeChanged.EditValue = true;
            this.cb_ParticipantCodeChanged.Location = new System.Drawing.Point(5, 94);
            this.cb_ParticipantCodeChanged.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ParticipantCodeChanged.Name = "cb_ParticipantCodeChanged";
            this.cb_ParticipantCodeChanged.Properties.AllowGrayed = true;
            this.cb_ParticipantCodeChanged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cb_ParticipantCodeChanged.Properties.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.cb_ParticipantCodeChanged.Properties.Appearance.Options.UseFont = true;
            this.cb_ParticipantCodeChanged.Properties.Appearance.Options.UseForeColor = true;
            this.cb_ParticipantCodeChanged.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_ParticipantCodeChanged.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ParticipantCodeChanged.Properties.Caption = "С изменённым кодом (СКРЫТ)";
            this.cb_ParticipantCodeChanged.Size = new System.Drawing.Size(271, 19);
            this.cb_ParticipantCodeChanged.TabIndex = 19;
            this.cb_ParticipantCodeChanged.Visible = false;
            this.cb_ParticipantCodeChanged.CheckedChanged += new System.EventHandler(this.Participants_CheckedChanged);
            this.cb_ParticipantCodeChanged.CheckStateChanged += new System.EventHandler(this.cb_CheckStateChanged);
            // 
            // cb_ParticipantObsolete
            // 
            this.cb_ParticipantObsolete.Description = null;
            this.cb_ParticipantObsolete.EditValue = true;
            this.cb_ParticipantObsolete.Location = new System.Drawing.Point(5, 75);
            this.cb_ParticipantObsolete.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ParticipantObsolete.Name = "cb_ParticipantObsolete";
            this.cb_ParticipantObsolete.Properties.AllowGrayed = true;
            this.cb_ParticipantObsolete.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            #endregion
        }
    }
}
