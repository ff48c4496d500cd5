using RBD.Client.Forms.Controls.ControlCommon;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    partial class AuditoriumBunchEditForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel9 = new System.Windows.Forms.Panel();
            this.bt_Save = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.gridControlAuditoriums = new DevExpress.XtraGrid.GridControl();
            this.gridViewAuditoriums = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FAuditoriumCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FAuditoriumName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FVolume = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.limitPotencialColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.examFormNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.addActionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.showStandardCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.showLimitCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.showBusyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.panel10 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.voiceDeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.writtenDeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.preparationDeleteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.summaryVolumeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.summaryAuditoriumProgressBarControl = new AuditoriumProgressBarControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.voiceVolumeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.voicePanelControl = new DevExpress.XtraEditors.PanelControl();
            this.auditoriumProgressBarControl1 = new AuditoriumProgressBarControl();
            this.auditoriumProgressBarControl2 = new AuditoriumProgressBarControl();
            this.lb_LabelInfo = new DevExpress.XtraEditors.LabelControl();
            this.bunchNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.preparationVolumeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.preparationAuditoriumProgressBarControl = new AuditoriumProgressBarControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.writtenVolumeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.writtenAuditoriumProgressBarControl = new AuditoriumProgressBarControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuditoriums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditoriums)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showStandardCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLimitCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showBusyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voicePanelControl)).BeginInit();
            this.voicePanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bunchNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel9
            // 
            this.panel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.bt_Save);
            this.panel9.Controls.Add(this.bt_Cancel);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 410);
            this.panel9.Margin = new System.Windows.Forms.Padding(0);
            this.panel9.Name = "panel9";
            this.panel9.Padding = new System.Windows.Forms.Padding(3);
            this.panel9.Size = new System.Drawing.Size(800, 29);
            this.panel9.TabIndex = 39;
            // 
            // bt_Save
            // 
            this.bt_Save.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Save.Location = new System.Drawing.Point(611, 3);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(93, 23);
            this.bt_Save.TabIndex = 5;
            this.bt_Save.Text = "Сохранить";
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.bt_Cancel.Location = new System.Drawing.Point(704, 3);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(93, 23);
            this.bt_Cancel.TabIndex = 6;
            this.bt_Cancel.Text = "Закрыть";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.gridControlAuditoriums);
            this.groupControl2.Controls.Add(this.panel1);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 151);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(800, 259);
            this.groupControl2.TabIndex = 41;
            this.groupControl2.Text = "Аудитории";
            // 
            // gridControlAuditoriums
            // 
            this.gridControlAuditoriums.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAuditoriums.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAuditoriums.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAuditoriums.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAuditoriums.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAuditoriums.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAuditoriums.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlAuditoriums.Location = new System.Drawing.Point(2, 46);
            this.gridControlAuditoriums.MainView = this.gridViewAuditoriums;
            this.gridControlAuditoriums.Name = "gridControlAuditoriums";
            this.gridControlAuditoriums.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemHyperLinkEdit1});
            this.gridControlAuditoriums.Size = new System.Drawing.Size(796, 211);
            this.gridControlAuditoriums.TabIndex = 5;
            this.gridControlAuditoriums.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAuditoriums});
            // 
            // gridViewAuditoriums
            // 
            this.gridViewAuditoriums.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewAuditoriums.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewAuditoriums.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewAuditoriums.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAuditoriums.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridViewAuditoriums.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridViewAuditoriums.Appearance.OddRow.BackColor2 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewAuditoriums.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAuditoriums.Appearance.OddRow.Options.UseBorderColor = true;
            this.gridViewAuditoriums.Appearance.OddRow.Options.UseImage = true;
            this.gridViewAuditoriums.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAuditoriums.Appearance.Row.Options.UseBorderColor = true;
            this.gridViewAuditoriums.Appearance.Row.Options.UseImage = true;
            this.gridViewAuditoriums.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewAuditoriums.Appearance.RowSeparator.BackColor = System.Drawing.Color.Gray;
            this.gridViewAuditoriums.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.Gray;
            this.gridViewAuditoriums.Appearance.RowSeparator.BorderColor = System.Drawing.Color.Black;
            this.gridViewAuditoriums.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAuditoriums.Appearance.RowSeparator.Options.UseBorderColor = true;
            this.gridViewAuditoriums.ColumnPanelRowHeight = 35;
            this.gridViewAuditoriums.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FAuditoriumCode,
            this.FAuditoriumName,
            this.gridColumn1,
            this.FVolume,
            this.gridColumn2,
            this.limitPotencialColumn,
            this.examFormNameGridColumn,
            this.addActionGridColumn});
            this.gridViewAuditoriums.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewAuditoriums.DetailHeight = 390;
            this.gridViewAuditoriums.GridControl = this.gridControlAuditoriums;
            this.gridViewAuditoriums.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewAuditoriums.Name = "gridViewAuditoriums";
            this.gridViewAuditoriums.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAuditoriums.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAuditoriums.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAuditoriums.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewAuditoriums.OptionsFilter.AllowFilterEditor = false;
            this.gridViewAuditoriums.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAuditoriums.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAuditoriums.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAuditoriums.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewAuditoriums.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAuditoriums.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewAuditoriums.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAuditoriums.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAuditoriums.OptionsView.ShowAutoFilterRow = true;
            this.gridViewAuditoriums.OptionsView.ShowDetailButtons = false;
            this.gridViewAuditoriums.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewAuditoriums.OptionsView.ShowGroupPanel = false;
            this.gridViewAuditoriums.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewAuditoriums.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FAuditoriumCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewAuditoriums.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridViewAuditoriums_RowClick);
            this.gridViewAuditoriums.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewAuditoriums_CustomRowCellEdit);
            // 
            // FAuditoriumCode
            // 
            this.FAuditoriumCode.AppearanceCell.Options.UseTextOptions = true;
            this.FAuditoriumCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FAuditoriumCode.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FAuditoriumCode.AppearanceHeader.Options.UseTextOptions = true;
            this.FAuditoriumCode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FAuditoriumCode.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FAuditoriumCode.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FAuditoriumCode.Caption = "Номер";
            this.FAuditoriumCode.FieldName = "AuditoriumCode";
            this.FAuditoriumCode.MaxWidth = 100;
            this.FAuditoriumCode.Name = "FAuditoriumCode";
            this.FAuditoriumCode.OptionsColumn.AllowEdit = false;
            this.FAuditoriumCode.Visible = true;
            this.FAuditoriumCode.VisibleIndex = 0;
            this.FAuditoriumCode.Width = 71;
            // 
            // FAuditoriumName
            // 
            this.FAuditoriumName.AppearanceCell.Options.UseTextOptions = true;
            this.FAuditoriumName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FAuditoriumName.AppearanceHeader.Options.UseTextOptions = true;
            this.FAuditoriumName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FAuditoriumName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FAuditoriumName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FAuditoriumName.Caption = "Наименование";
            this.FAuditoriumName.FieldName = "AuditoriumName";
            this.FAuditoriumName.Name = "FAuditoriumName";
            this.FAuditoriumName.OptionsColumn.AllowEdit = false;
            this.FAuditoriumName.Visible = true;
            this.FAuditoriumName.VisibleIndex = 1;
            this.FAuditoriumName.Width = 101;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Предметная специализация";
            this.gridColumn1.FieldName = "Specializations";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 2;
            this.gridColumn1.Width = 199;
            // 
            // FVolume
            // 
            this.FVolume.AppearanceCell.Options.UseTextOptions = true;
            this.FVolume.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FVolume.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FVolume.AppearanceHeader.Options.UseTextOptions = true;
            this.FVolume.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FVolume.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FVolume.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.FVolume.Caption = "Вместимость аудитории";
            this.FVolume.FieldName = "Volume";
            this.FVolume.MaxWidth = 110;
            this.FVolume.Name = "FVolume";
            this.FVolume.OptionsColumn.AllowEdit = false;
            this.FVolume.OptionsColumn.ReadOnly = true;
            this.FVolume.Visible = true;
            this.FVolume.VisibleIndex = 3;
            this.FVolume.Width = 96;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Назначение на экзамен";
            this.gridColumn2.FieldName = "BuzyDescription";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 4;
            this.gridColumn2.Width = 187;
            // 
            // limitPotencialColumn
            // 
            this.limitPotencialColumn.Caption = "Принцип рассадки";
            this.limitPotencialColumn.FieldName = "LimitPotencialName";
            this.limitPotencialColumn.Name = "limitPotencialColumn";
            this.limitPotencialColumn.OptionsColumn.AllowEdit = false;
            this.limitPotencialColumn.OptionsColumn.ReadOnly = true;
            this.limitPotencialColumn.Visible = true;
            this.limitPotencialColumn.VisibleIndex = 5;
            this.limitPotencialColumn.Width = 118;
            // 
            // examFormNameGridColumn
            // 
            this.examFormNameGridColumn.Caption = "Тип";
            this.examFormNameGridColumn.FieldName = "ExamFormName";
            this.examFormNameGridColumn.Name = "examFormNameGridColumn";
            this.examFormNameGridColumn.OptionsColumn.AllowEdit = false;
            this.examFormNameGridColumn.OptionsColumn.ReadOnly = true;
            this.examFormNameGridColumn.Visible = true;
            this.examFormNameGridColumn.VisibleIndex = 6;
            // 
            // addActionGridColumn
            // 
            this.addActionGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.addActionGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.addActionGridColumn.ColumnEdit = this.repositoryItemHyperLinkEdit1;
            this.addActionGridColumn.Name = "addActionGridColumn";
            this.addActionGridColumn.OptionsColumn.ReadOnly = true;
            this.addActionGridColumn.Visible = true;
            this.addActionGridColumn.VisibleIndex = 7;
            // 
            // repositoryItemHyperLinkEdit1
            // 
            this.repositoryItemHyperLinkEdit1.AutoHeight = false;
            this.repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            this.repositoryItemHyperLinkEdit1.NullText = "Выбрать";
            this.repositoryItemHyperLinkEdit1.Click += new System.EventHandler(this.repositoryItemHyperLinkEdit1_Click);
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None);
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.ShowPopupCloseButton = false;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.showStandardCheckEdit);
            this.panel1.Controls.Add(this.showLimitCheckEdit);
            this.panel1.Controls.Add(this.showBusyCheckEdit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 20);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(796, 26);
            this.panel1.TabIndex = 7;
            // 
            // showStandardCheckEdit
            // 
            this.showStandardCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.showStandardCheckEdit.Location = new System.Drawing.Point(332, 3);
            this.showStandardCheckEdit.Name = "showStandardCheckEdit";
            this.showStandardCheckEdit.Properties.Caption = "Показывать обычные";
            this.showStandardCheckEdit.Size = new System.Drawing.Size(183, 19);
            this.showStandardCheckEdit.TabIndex = 15;
            this.showStandardCheckEdit.Visible = false;
            this.showStandardCheckEdit.CheckedChanged += new System.EventHandler(this.showStandardCheckEdit_CheckedChanged);
            // 
            // showLimitCheckEdit
            // 
            this.showLimitCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.showLimitCheckEdit.Location = new System.Drawing.Point(149, 3);
            this.showLimitCheckEdit.Name = "showLimitCheckEdit";
            this.showLimitCheckEdit.Properties.Caption = "Показывать спецаудитории";
            this.showLimitCheckEdit.Size = new System.Drawing.Size(183, 19);
            this.showLimitCheckEdit.TabIndex = 14;
            this.showLimitCheckEdit.CheckedChanged += new System.EventHandler(this.showLimitCheckEdit_CheckedChanged);
            // 
            // showBusyCheckEdit
            // 
            this.showBusyCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.showBusyCheckEdit.Location = new System.Drawing.Point(3, 3);
            this.showBusyCheckEdit.Name = "showBusyCheckEdit";
            this.showBusyCheckEdit.Properties.Caption = "Показывать занятые";
            this.showBusyCheckEdit.Size = new System.Drawing.Size(146, 19);
            this.showBusyCheckEdit.TabIndex = 13;
            this.showBusyCheckEdit.CheckedChanged += new System.EventHandler(this.showBusyCheckEdit_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.panel10);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(800, 151);
            this.groupControl1.TabIndex = 40;
            this.groupControl1.Text = "Данные о группе аудиторий";
            // 
            // panel10
            // 
            this.panel10.AutoSize = true;
            this.panel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel10.BackColor = System.Drawing.Color.Transparent;
            this.panel10.Controls.Add(this.tableLayoutPanel1);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(2, 20);
            this.panel10.Margin = new System.Windows.Forms.Padding(0);
            this.panel10.Name = "panel10";
            this.panel10.Padding = new System.Windows.Forms.Padding(3);
            this.panel10.Size = new System.Drawing.Size(796, 129);
            this.panel10.TabIndex = 39;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Controls.Add(this.voiceDeleteLinkLabel, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.writtenDeleteLinkLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.preparationDeleteLinkLabel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelControl4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl8, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelControl7, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lb_LabelInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.bunchNameTextEdit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(790, 123);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // voiceDeleteLinkLabel
            // 
            this.voiceDeleteLinkLabel.AutoSize = true;
            this.voiceDeleteLinkLabel.Location = new System.Drawing.Point(733, 74);
            this.voiceDeleteLinkLabel.Name = "voiceDeleteLinkLabel";
            this.voiceDeleteLinkLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.voiceDeleteLinkLabel.Size = new System.Drawing.Size(50, 15);
            this.voiceDeleteLinkLabel.TabIndex = 110;
            this.voiceDeleteLinkLabel.TabStop = true;
            this.voiceDeleteLinkLabel.Text = "удалить";
            this.voiceDeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.voiceDeleteLinkLabel_LinkClicked);
            // 
            // writtenDeleteLinkLabel
            // 
            this.writtenDeleteLinkLabel.AutoSize = true;
            this.writtenDeleteLinkLabel.Location = new System.Drawing.Point(733, 26);
            this.writtenDeleteLinkLabel.Name = "writtenDeleteLinkLabel";
            this.writtenDeleteLinkLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.writtenDeleteLinkLabel.Size = new System.Drawing.Size(50, 15);
            this.writtenDeleteLinkLabel.TabIndex = 110;
            this.writtenDeleteLinkLabel.TabStop = true;
            this.writtenDeleteLinkLabel.Text = "удалить";
            this.writtenDeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.writtenDeleteLinkLabel_LinkClicked);
            // 
            // preparationDeleteLinkLabel
            // 
            this.preparationDeleteLinkLabel.AutoSize = true;
            this.preparationDeleteLinkLabel.Location = new System.Drawing.Point(733, 50);
            this.preparationDeleteLinkLabel.Name = "preparationDeleteLinkLabel";
            this.preparationDeleteLinkLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.preparationDeleteLinkLabel.Size = new System.Drawing.Size(50, 15);
            this.preparationDeleteLinkLabel.TabIndex = 109;
            this.preparationDeleteLinkLabel.TabStop = true;
            this.preparationDeleteLinkLabel.Text = "удалить";
            this.preparationDeleteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.preparationDeleteLinkLabel_LinkClicked);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.summaryVolumeLabelControl);
            this.panelControl4.Controls.Add(this.summaryAuditoriumProgressBarControl);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(159, 101);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(568, 19);
            this.panelControl4.TabIndex = 29;
            // 
            // summaryVolumeLabelControl
            // 
            this.summaryVolumeLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.summaryVolumeLabelControl.Appearance.Options.UseFont = true;
            this.summaryVolumeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.summaryVolumeLabelControl.Location = new System.Drawing.Point(60, 0);
            this.summaryVolumeLabelControl.Name = "summaryVolumeLabelControl";
            this.summaryVolumeLabelControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.summaryVolumeLabelControl.Size = new System.Drawing.Size(13, 16);
            this.summaryVolumeLabelControl.TabIndex = 24;
            this.summaryVolumeLabelControl.Text = "0";
            // 
            // summaryAuditoriumProgressBarControl
            // 
            this.summaryAuditoriumProgressBarControl.Capacity = 0;
            this.summaryAuditoriumProgressBarControl.Caption = "";
            this.summaryAuditoriumProgressBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.summaryAuditoriumProgressBarControl.Location = new System.Drawing.Point(0, 0);
            this.summaryAuditoriumProgressBarControl.MinimumSize = new System.Drawing.Size(60, 0);
            this.summaryAuditoriumProgressBarControl.Name = "summaryAuditoriumProgressBarControl";
            this.summaryAuditoriumProgressBarControl.RedSkin = true;
            this.summaryAuditoriumProgressBarControl.ScaleWidth = 20;
            this.summaryAuditoriumProgressBarControl.Size = new System.Drawing.Size(60, 19);
            this.summaryAuditoriumProgressBarControl.TabIndex = 25;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(3, 101);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(104, 13);
            this.labelControl8.TabIndex = 28;
            this.labelControl8.Text = "Вместимость группы";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 77);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 13);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "Аудитории проведения";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 53);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(119, 13);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Аудитория подготовки";
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.voiceVolumeLabelControl);
            this.panelControl7.Controls.Add(this.voicePanelControl);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(159, 77);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(568, 18);
            this.panelControl7.TabIndex = 23;
            // 
            // voiceVolumeLabelControl
            // 
            this.voiceVolumeLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.voiceVolumeLabelControl.Appearance.Options.UseFont = true;
            this.voiceVolumeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.voiceVolumeLabelControl.Location = new System.Drawing.Point(320, 0);
            this.voiceVolumeLabelControl.Name = "voiceVolumeLabelControl";
            this.voiceVolumeLabelControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.voiceVolumeLabelControl.Size = new System.Drawing.Size(21, 16);
            this.voiceVolumeLabelControl.TabIndex = 24;
            this.voiceVolumeLabelControl.Text = "16";
            // 
            // voicePanelControl
            // 
            this.voicePanelControl.AutoSize = true;
            this.voicePanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.voicePanelControl.Controls.Add(this.auditoriumProgressBarControl1);
            this.voicePanelControl.Controls.Add(this.auditoriumProgressBarControl2);
            this.voicePanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.voicePanelControl.Location = new System.Drawing.Point(0, 0);
            this.voicePanelControl.Name = "voicePanelControl";
            this.voicePanelControl.Size = new System.Drawing.Size(320, 18);
            this.voicePanelControl.TabIndex = 28;
            // 
            // auditoriumProgressBarControl1
            // 
            this.auditoriumProgressBarControl1.Capacity = 8;
            this.auditoriumProgressBarControl1.Caption = "0004";
            this.auditoriumProgressBarControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.auditoriumProgressBarControl1.Location = new System.Drawing.Point(160, 0);
            this.auditoriumProgressBarControl1.MinimumSize = new System.Drawing.Size(60, 0);
            this.auditoriumProgressBarControl1.Name = "auditoriumProgressBarControl1";
            this.auditoriumProgressBarControl1.RedSkin = false;
            this.auditoriumProgressBarControl1.ScaleWidth = 20;
            this.auditoriumProgressBarControl1.Size = new System.Drawing.Size(160, 18);
            this.auditoriumProgressBarControl1.TabIndex = 27;
            this.auditoriumProgressBarControl1.DoubleClick += new System.EventHandler(this.auditoriumProgressBarControl2_DoubleClick);
            // 
            // auditoriumProgressBarControl2
            // 
            this.auditoriumProgressBarControl2.Capacity = 8;
            this.auditoriumProgressBarControl2.Caption = "0003";
            this.auditoriumProgressBarControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.auditoriumProgressBarControl2.Location = new System.Drawing.Point(0, 0);
            this.auditoriumProgressBarControl2.MinimumSize = new System.Drawing.Size(60, 0);
            this.auditoriumProgressBarControl2.Name = "auditoriumProgressBarControl2";
            this.auditoriumProgressBarControl2.RedSkin = false;
            this.auditoriumProgressBarControl2.ScaleWidth = 20;
            this.auditoriumProgressBarControl2.Size = new System.Drawing.Size(160, 18);
            this.auditoriumProgressBarControl2.TabIndex = 26;
            this.auditoriumProgressBarControl2.DoubleClick += new System.EventHandler(this.auditoriumProgressBarControl2_DoubleClick);
            // 
            // lb_LabelInfo
            // 
            this.lb_LabelInfo.Location = new System.Drawing.Point(3, 29);
            this.lb_LabelInfo.Name = "lb_LabelInfo";
            this.lb_LabelInfo.Size = new System.Drawing.Size(150, 13);
            this.lb_LabelInfo.TabIndex = 11;
            this.lb_LabelInfo.Text = "Аудитория письменной части";
            // 
            // bunchNameTextEdit
            // 
            this.bunchNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bunchNameTextEdit.EditValue = "Группа";
            this.bunchNameTextEdit.Location = new System.Drawing.Point(159, 3);
            this.bunchNameTextEdit.Name = "bunchNameTextEdit";
            this.bunchNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.bunchNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.bunchNameTextEdit.Size = new System.Drawing.Size(568, 20);
            this.bunchNameTextEdit.TabIndex = 27;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(3, 3);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Padding = new System.Windows.Forms.Padding(2);
            this.labelControl6.Size = new System.Drawing.Size(77, 17);
            this.labelControl6.TabIndex = 26;
            this.labelControl6.Text = "Наименование";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.preparationVolumeLabelControl);
            this.panelControl3.Controls.Add(this.preparationAuditoriumProgressBarControl);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(159, 53);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(568, 18);
            this.panelControl3.TabIndex = 25;
            // 
            // preparationVolumeLabelControl
            // 
            this.preparationVolumeLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.preparationVolumeLabelControl.Appearance.Options.UseFont = true;
            this.preparationVolumeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.preparationVolumeLabelControl.Location = new System.Drawing.Point(60, 0);
            this.preparationVolumeLabelControl.Name = "preparationVolumeLabelControl";
            this.preparationVolumeLabelControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.preparationVolumeLabelControl.Size = new System.Drawing.Size(13, 16);
            this.preparationVolumeLabelControl.TabIndex = 24;
            this.preparationVolumeLabelControl.Text = "0";
            // 
            // preparationAuditoriumProgressBarControl
            // 
            this.preparationAuditoriumProgressBarControl.Capacity = 0;
            this.preparationAuditoriumProgressBarControl.Caption = "НЕТ";
            this.preparationAuditoriumProgressBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.preparationAuditoriumProgressBarControl.Location = new System.Drawing.Point(0, 0);
            this.preparationAuditoriumProgressBarControl.MinimumSize = new System.Drawing.Size(60, 0);
            this.preparationAuditoriumProgressBarControl.Name = "preparationAuditoriumProgressBarControl";
            this.preparationAuditoriumProgressBarControl.RedSkin = false;
            this.preparationAuditoriumProgressBarControl.ScaleWidth = 20;
            this.preparationAuditoriumProgressBarControl.Size = new System.Drawing.Size(60, 18);
            this.preparationAuditoriumProgressBarControl.TabIndex = 25;
            this.preparationAuditoriumProgressBarControl.DoubleClick += new System.EventHandler(this.preparationAuditoriumProgressBarControl_DoubleClick);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.writtenVolumeLabelControl);
            this.panelControl1.Controls.Add(this.writtenAuditoriumProgressBarControl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(159, 29);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(568, 18);
            this.panelControl1.TabIndex = 24;
            // 
            // writtenVolumeLabelControl
            // 
            this.writtenVolumeLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.writtenVolumeLabelControl.Appearance.Options.UseFont = true;
            this.writtenVolumeLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.writtenVolumeLabelControl.Location = new System.Drawing.Point(500, 0);
            this.writtenVolumeLabelControl.Name = "writtenVolumeLabelControl";
            this.writtenVolumeLabelControl.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.writtenVolumeLabelControl.Size = new System.Drawing.Size(21, 16);
            this.writtenVolumeLabelControl.TabIndex = 24;
            this.writtenVolumeLabelControl.Text = "25";
            // 
            // writtenAuditoriumProgressBarControl
            // 
            this.writtenAuditoriumProgressBarControl.Capacity = 25;
            this.writtenAuditoriumProgressBarControl.Caption = "0001";
            this.writtenAuditoriumProgressBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.writtenAuditoriumProgressBarControl.Location = new System.Drawing.Point(0, 0);
            this.writtenAuditoriumProgressBarControl.MinimumSize = new System.Drawing.Size(60, 0);
            this.writtenAuditoriumProgressBarControl.Name = "writtenAuditoriumProgressBarControl";
            this.writtenAuditoriumProgressBarControl.RedSkin = false;
            this.writtenAuditoriumProgressBarControl.ScaleWidth = 20;
            this.writtenAuditoriumProgressBarControl.Size = new System.Drawing.Size(500, 18);
            this.writtenAuditoriumProgressBarControl.TabIndex = 8;
            this.writtenAuditoriumProgressBarControl.DoubleClick += new System.EventHandler(this.writtenAuditoriumProgressBarControl_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(99, 48);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem2.Text = "0002";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(98, 22);
            this.toolStripMenuItem3.Text = "0003";
            // 
            // AuditoriumBunchEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 439);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panel9);
            this.MinimumSize = new System.Drawing.Size(805, 392);
            this.Name = "AuditoriumBunchEditForm";
            this.Text = "Редактирование группы";
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuditoriums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuditoriums)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showStandardCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showLimitCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showBusyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voicePanelControl)).EndInit();
            this.voicePanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bunchNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel9;
        private DevExpress.XtraEditors.SimpleButton bt_Save;
        private DevExpress.XtraEditors.SimpleButton bt_Cancel;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl gridControlAuditoriums;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAuditoriums;
        private DevExpress.XtraGrid.Columns.GridColumn FAuditoriumCode;
        private DevExpress.XtraGrid.Columns.GridColumn FAuditoriumName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn FVolume;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn limitPotencialColumn;
        private DevExpress.XtraGrid.Columns.GridColumn addActionGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn examFormNameGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.CheckEdit showBusyCheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.LinkLabel voiceDeleteLinkLabel;
        private System.Windows.Forms.LinkLabel writtenDeleteLinkLabel;
        private System.Windows.Forms.LinkLabel preparationDeleteLinkLabel;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl summaryVolumeLabelControl;
        private AuditoriumProgressBarControl summaryAuditoriumProgressBarControl;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl voiceVolumeLabelControl;
        private DevExpress.XtraEditors.PanelControl voicePanelControl;
        private AuditoriumProgressBarControl auditoriumProgressBarControl1;
        private AuditoriumProgressBarControl auditoriumProgressBarControl2;
        private DevExpress.XtraEditors.LabelControl lb_LabelInfo;
        private DevExpress.XtraEditors.TextEdit bunchNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl preparationVolumeLabelControl;
        private AuditoriumProgressBarControl preparationAuditoriumProgressBarControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl writtenVolumeLabelControl;
        private AuditoriumProgressBarControl writtenAuditoriumProgressBarControl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private DevExpress.XtraEditors.CheckEdit showStandardCheckEdit;
        private DevExpress.XtraEditors.CheckEdit showLimitCheckEdit;
    }
}
