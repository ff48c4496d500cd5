namespace RBD.Client.Forms.StuffOrder.OrderList
{
    partial class StuffOrderListControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.orderCodeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.createDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.examDateGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.subjectNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.orderTypeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.technologyNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.orderStatusGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.registeredPeopleGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.distributedGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.totalPackVolumeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.quantity1GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.quantity2GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.compactDiskGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.opneSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.createSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearFilterSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.technologyLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.orderStatusCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.technologyCheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cb_Subjects = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.searchSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cb_ExamDates = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Waves = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.rejectedCountPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.closedPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.closedLinkLabel = new System.Windows.Forms.LinkLabel();
            this.closedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.waitingForConfirmationPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.waitingForConfirmationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.waitingForConfirmationLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.rejectedPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.rejectedLinkLabel = new System.Windows.Forms.LinkLabel();
            this.rejectedLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orderStatusCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.technologyCheckedComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rejectedCountPanelControl)).BeginInit();
            this.rejectedCountPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closedPanelControl)).BeginInit();
            this.closedPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitingForConfirmationPanelControl)).BeginInit();
            this.waitingForConfirmationPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rejectedPanelControl)).BeginInit();
            this.rejectedPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControl1.Location = new System.Drawing.Point(0, 103);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemDateEdit1});
            this.gridControl1.Size = new System.Drawing.Size(1011, 240);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridView2.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridView2.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridView2.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView2.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gridView2.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView2.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.LightBlue;
            this.gridView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView2.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView2.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.LightBlue;
            this.gridView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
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
            this.gridView2.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightBlue;
            this.gridView2.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.orderCodeGridColumn,
            this.createDateGridColumn,
            this.examDateGridColumn,
            this.subjectNameGridColumn,
            this.orderTypeGridColumn,
            this.technologyNameGridColumn,
            this.orderStatusGridColumn,
            this.registeredPeopleGridColumn,
            this.distributedGridColumn,
            this.totalPackVolumeGridColumn,
            this.quantity1GridColumn,
            this.quantity2GridColumn,
            this.compactDiskGridColumn});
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
            this.gridView2.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.orderCodeGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView2.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView2_RowClick);
            this.gridView2.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView2_CustomDrawCell);
            this.gridView2.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridView2_CustomSummaryCalculate);
            // 
            // orderCodeGridColumn
            // 
            this.orderCodeGridColumn.Caption = "Код";
            this.orderCodeGridColumn.FieldName = "Code";
            this.orderCodeGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.orderCodeGridColumn.MaxWidth = 100;
            this.orderCodeGridColumn.Name = "orderCodeGridColumn";
            this.orderCodeGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.orderCodeGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.orderCodeGridColumn.Visible = true;
            this.orderCodeGridColumn.VisibleIndex = 0;
            this.orderCodeGridColumn.Width = 41;
            // 
            // createDateGridColumn
            // 
            this.createDateGridColumn.Caption = "Дата создания";
            this.createDateGridColumn.ColumnEdit = this.repositoryItemDateEdit1;
            this.createDateGridColumn.FieldName = "CreateDate";
            this.createDateGridColumn.Name = "createDateGridColumn";
            this.createDateGridColumn.SummaryItem.DisplayFormat = "Заявок: {0}";
            this.createDateGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.createDateGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.createDateGridColumn.Visible = true;
            this.createDateGridColumn.VisibleIndex = 1;
            this.createDateGridColumn.Width = 79;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.DisplayFormat.FormatString = "G";
            this.repositoryItemDateEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit1.Mask.EditMask = "G";
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // examDateGridColumn
            // 
            this.examDateGridColumn.Caption = "Дата экзамена";
            this.examDateGridColumn.FieldName = "ExamDate";
            this.examDateGridColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.examDateGridColumn.Name = "examDateGridColumn";
            this.examDateGridColumn.Visible = true;
            this.examDateGridColumn.VisibleIndex = 3;
            this.examDateGridColumn.Width = 156;
            // 
            // subjectNameGridColumn
            // 
            this.subjectNameGridColumn.Caption = "Предмет";
            this.subjectNameGridColumn.FieldName = "SubjectName";
            this.subjectNameGridColumn.Name = "subjectNameGridColumn";
            this.subjectNameGridColumn.OptionsColumn.AllowEdit = false;
            this.subjectNameGridColumn.Visible = true;
            this.subjectNameGridColumn.VisibleIndex = 2;
            this.subjectNameGridColumn.Width = 138;
            // 
            // orderTypeGridColumn
            // 
            this.orderTypeGridColumn.Caption = "Тип заказа";
            this.orderTypeGridColumn.FieldName = "OrderTypeName";
            this.orderTypeGridColumn.Name = "orderTypeGridColumn";
            this.orderTypeGridColumn.Visible = true;
            this.orderTypeGridColumn.VisibleIndex = 4;
            this.orderTypeGridColumn.Width = 51;
            // 
            // technologyNameGridColumn
            // 
            this.technologyNameGridColumn.Caption = "Технология";
            this.technologyNameGridColumn.FieldName = "TechnologyName";
            this.technologyNameGridColumn.Name = "technologyNameGridColumn";
            this.technologyNameGridColumn.Visible = true;
            this.technologyNameGridColumn.VisibleIndex = 5;
            this.technologyNameGridColumn.Width = 71;
            // 
            // orderStatusGridColumn
            // 
            this.orderStatusGridColumn.Caption = "Статус";
            this.orderStatusGridColumn.FieldName = "StatusName";
            this.orderStatusGridColumn.Name = "orderStatusGridColumn";
            this.orderStatusGridColumn.Visible = true;
            this.orderStatusGridColumn.VisibleIndex = 6;
            this.orderStatusGridColumn.Width = 51;
            // 
            // registeredPeopleGridColumn
            // 
            this.registeredPeopleGridColumn.Caption = "Зарегистрировано";
            this.registeredPeopleGridColumn.FieldName = "RegisteredPeople";
            this.registeredPeopleGridColumn.Name = "registeredPeopleGridColumn";
            this.registeredPeopleGridColumn.Visible = true;
            this.registeredPeopleGridColumn.VisibleIndex = 7;
            this.registeredPeopleGridColumn.Width = 71;
            // 
            // distributedGridColumn
            // 
            this.distributedGridColumn.Caption = "Распределено участников";
            this.distributedGridColumn.FieldName = "DistributedPeople";
            this.distributedGridColumn.Name = "distributedGridColumn";
            this.distributedGridColumn.Visible = true;
            this.distributedGridColumn.VisibleIndex = 8;
            this.distributedGridColumn.Width = 51;
            // 
            // totalPackVolumeGridColumn
            // 
            this.totalPackVolumeGridColumn.Caption = "Всего ИК";
            this.totalPackVolumeGridColumn.FieldName = "TotalPackVolume";
            this.totalPackVolumeGridColumn.Name = "totalPackVolumeGridColumn";
            this.totalPackVolumeGridColumn.SummaryItem.DisplayFormat = "{0:# ##0}";
            this.totalPackVolumeGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.totalPackVolumeGridColumn.Visible = true;
            this.totalPackVolumeGridColumn.VisibleIndex = 9;
            this.totalPackVolumeGridColumn.Width = 71;
            // 
            // quantity1GridColumn
            // 
            this.quantity1GridColumn.Caption = "По 15 ИК";
            this.quantity1GridColumn.FieldName = "Quantity1";
            this.quantity1GridColumn.Name = "quantity1GridColumn";
            this.quantity1GridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
            this.quantity1GridColumn.Visible = true;
            this.quantity1GridColumn.VisibleIndex = 10;
            this.quantity1GridColumn.Width = 51;
            // 
            // quantity2GridColumn
            // 
            this.quantity2GridColumn.Caption = "По 5 ИК";
            this.quantity2GridColumn.FieldName = "Quantity2";
            this.quantity2GridColumn.Name = "quantity2GridColumn";
            this.quantity2GridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.quantity2GridColumn.Visible = true;
            this.quantity2GridColumn.VisibleIndex = 11;
            this.quantity2GridColumn.Width = 51;
            // 
            // compactDiskGridColumn
            // 
            this.compactDiskGridColumn.Caption = "Заказано CD-дисков";
            this.compactDiskGridColumn.FieldName = "CompactDisk";
            this.compactDiskGridColumn.Name = "compactDiskGridColumn";
            this.compactDiskGridColumn.SummaryItem.DisplayFormat = "{0:# ##0}";
            this.compactDiskGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.compactDiskGridColumn.Visible = true;
            this.compactDiskGridColumn.VisibleIndex = 12;
            this.compactDiskGridColumn.Width = 70;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Код";
            this.gridColumn1.FieldName = "Code";
            this.gridColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.gridColumn1.MaxWidth = 100;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 100;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.opneSimpleButton);
            this.groupControl1.Controls.Add(this.createSimpleButton);
            this.groupControl1.Controls.Add(this.clearFilterSimpleButton);
            this.groupControl1.Controls.Add(this.technologyLabelControl);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.orderStatusCheckedComboBoxEdit);
            this.groupControl1.Controls.Add(this.technologyCheckedComboBoxEdit);
            this.groupControl1.Controls.Add(this.cb_Subjects);
            this.groupControl1.Controls.Add(this.searchSimpleButton);
            this.groupControl1.Controls.Add(this.cb_ExamDates);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.cb_Waves);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1011, 85);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Параметры фильтрации";
            // 
            // opneSimpleButton
            // 
            this.opneSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.opneSimpleButton.Location = new System.Drawing.Point(886, 55);
            this.opneSimpleButton.Name = "opneSimpleButton";
            this.opneSimpleButton.Size = new System.Drawing.Size(110, 23);
            this.opneSimpleButton.TabIndex = 40;
            this.opneSimpleButton.Text = "Открыть";
            this.opneSimpleButton.Click += new System.EventHandler(this.opneSimpleButton_Click);
            // 
            // createSimpleButton
            // 
            this.createSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createSimpleButton.Location = new System.Drawing.Point(886, 26);
            this.createSimpleButton.Name = "createSimpleButton";
            this.createSimpleButton.Size = new System.Drawing.Size(110, 23);
            this.createSimpleButton.TabIndex = 39;
            this.createSimpleButton.Text = "Создать";
            this.createSimpleButton.Click += new System.EventHandler(this.createSimpleButton_Click);
            // 
            // clearFilterSimpleButton
            // 
            this.clearFilterSimpleButton.Location = new System.Drawing.Point(765, 26);
            this.clearFilterSimpleButton.Name = "clearFilterSimpleButton";
            this.clearFilterSimpleButton.Size = new System.Drawing.Size(110, 23);
            this.clearFilterSimpleButton.TabIndex = 38;
            this.clearFilterSimpleButton.Text = "Очистить фильтр";
            this.clearFilterSimpleButton.Click += new System.EventHandler(this.clearFilterSimpleButton_Click);
            // 
            // technologyLabelControl
            // 
            this.technologyLabelControl.Location = new System.Drawing.Point(480, 61);
            this.technologyLabelControl.Name = "technologyLabelControl";
            this.technologyLabelControl.Size = new System.Drawing.Size(59, 13);
            this.technologyLabelControl.TabIndex = 37;
            this.technologyLabelControl.Text = "Технология";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(465, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(74, 13);
            this.labelControl1.TabIndex = 36;
            this.labelControl1.Text = "Статус заявки";
            // 
            // orderStatusCheckedComboBoxEdit
            // 
            this.orderStatusCheckedComboBoxEdit.Location = new System.Drawing.Point(545, 32);
            this.orderStatusCheckedComboBoxEdit.Name = "orderStatusCheckedComboBoxEdit";
            this.orderStatusCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.orderStatusCheckedComboBoxEdit.Properties.DropDownRows = 9;
            this.orderStatusCheckedComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            this.orderStatusCheckedComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            this.orderStatusCheckedComboBoxEdit.Properties.SelectAllItemVisible = false;
            this.orderStatusCheckedComboBoxEdit.Properties.ShowAllItemVisible = false;
            this.orderStatusCheckedComboBoxEdit.Size = new System.Drawing.Size(205, 20);
            this.orderStatusCheckedComboBoxEdit.TabIndex = 35;
            // 
            // technologyCheckedComboBoxEdit
            // 
            this.technologyCheckedComboBoxEdit.Location = new System.Drawing.Point(545, 58);
            this.technologyCheckedComboBoxEdit.Name = "technologyCheckedComboBoxEdit";
            this.technologyCheckedComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.technologyCheckedComboBoxEdit.Properties.DropDownRows = 9;
            this.technologyCheckedComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            this.technologyCheckedComboBoxEdit.Properties.SelectAllItemCaption = "Выбрать все";
            this.technologyCheckedComboBoxEdit.Properties.SelectAllItemVisible = false;
            this.technologyCheckedComboBoxEdit.Properties.ShowAllItemVisible = false;
            this.technologyCheckedComboBoxEdit.Size = new System.Drawing.Size(205, 20);
            this.technologyCheckedComboBoxEdit.TabIndex = 34;
            // 
            // cb_Subjects
            // 
            this.cb_Subjects.Location = new System.Drawing.Point(66, 58);
            this.cb_Subjects.Name = "cb_Subjects";
            this.cb_Subjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Subjects.Properties.PopupFormMinSize = new System.Drawing.Size(0, 120);
            this.cb_Subjects.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_Subjects.Properties.SelectAllItemVisible = false;
            this.cb_Subjects.Properties.ShowAllItemVisible = false;
            this.cb_Subjects.Properties.ShowButtons = false;
            this.cb_Subjects.Size = new System.Drawing.Size(375, 20);
            this.cb_Subjects.TabIndex = 31;
            // 
            // searchSimpleButton
            // 
            this.searchSimpleButton.Location = new System.Drawing.Point(765, 55);
            this.searchSimpleButton.Name = "searchSimpleButton";
            this.searchSimpleButton.Size = new System.Drawing.Size(110, 23);
            this.searchSimpleButton.TabIndex = 7;
            this.searchSimpleButton.Text = "Поиск";
            this.searchSimpleButton.Click += new System.EventHandler(this.searchSimpleButton_Click);
            // 
            // cb_ExamDates
            // 
            this.cb_ExamDates.Location = new System.Drawing.Point(306, 32);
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
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 61);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Предмет:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(221, 35);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 13);
            this.labelControl4.TabIndex = 29;
            this.labelControl4.Text = "Дата экзамена:";
            // 
            // cb_Waves
            // 
            this.cb_Waves.Location = new System.Drawing.Point(66, 32);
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
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 35);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Этап:";
            // 
            // rejectedCountPanelControl
            // 
            this.rejectedCountPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rejectedCountPanelControl.Controls.Add(this.closedPanelControl);
            this.rejectedCountPanelControl.Controls.Add(this.panelControl4);
            this.rejectedCountPanelControl.Controls.Add(this.waitingForConfirmationPanelControl);
            this.rejectedCountPanelControl.Controls.Add(this.rejectedPanelControl);
            this.rejectedCountPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.rejectedCountPanelControl.Location = new System.Drawing.Point(0, 85);
            this.rejectedCountPanelControl.Name = "rejectedCountPanelControl";
            this.rejectedCountPanelControl.Size = new System.Drawing.Size(1011, 18);
            this.rejectedCountPanelControl.TabIndex = 43;
            // 
            // closedPanelControl
            // 
            this.closedPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.closedPanelControl.Controls.Add(this.closedLinkLabel);
            this.closedPanelControl.Controls.Add(this.closedLabelControl);
            this.closedPanelControl.Controls.Add(this.labelControl11);
            this.closedPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.closedPanelControl.Location = new System.Drawing.Point(403, 0);
            this.closedPanelControl.Name = "closedPanelControl";
            this.closedPanelControl.Padding = new System.Windows.Forms.Padding(10, 2, 10, 5);
            this.closedPanelControl.Size = new System.Drawing.Size(153, 18);
            this.closedPanelControl.TabIndex = 49;
            // 
            // closedLinkLabel
            // 
            this.closedLinkLabel.ActiveLinkColor = System.Drawing.Color.Green;
            this.closedLinkLabel.AutoSize = true;
            this.closedLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.closedLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.closedLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.closedLinkLabel.LinkColor = System.Drawing.Color.Green;
            this.closedLinkLabel.Location = new System.Drawing.Point(79, 2);
            this.closedLinkLabel.Name = "closedLinkLabel";
            this.closedLinkLabel.Size = new System.Drawing.Size(54, 13);
            this.closedLinkLabel.TabIndex = 44;
            this.closedLinkLabel.TabStop = true;
            this.closedLinkLabel.Text = "показать";
            this.closedLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.closedLinkLabel_LinkClicked);
            // 
            // closedLabelControl
            // 
            this.closedLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.closedLabelControl.Appearance.ForeColor = System.Drawing.Color.Green;
            this.closedLabelControl.Appearance.Options.UseFont = true;
            this.closedLabelControl.Appearance.Options.UseForeColor = true;
            this.closedLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.closedLabelControl.Location = new System.Drawing.Point(65, 2);
            this.closedLabelControl.Name = "closedLabelControl";
            this.closedLabelControl.Size = new System.Drawing.Size(14, 13);
            this.closedLabelControl.TabIndex = 43;
            this.closedLabelControl.Text = "17";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl11.Location = new System.Drawing.Point(10, 2);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(55, 13);
            this.labelControl11.TabIndex = 42;
            this.labelControl11.Text = "Принятые:";
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.linkLabel1);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl4.Location = new System.Drawing.Point(861, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(10, 2, 10, 5);
            this.panelControl4.Size = new System.Drawing.Size(150, 18);
            this.panelControl4.TabIndex = 48;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabel1.Location = new System.Drawing.Point(54, 2);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(86, 13);
            this.linkLabel1.TabIndex = 45;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Экспорт в Excel";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // waitingForConfirmationPanelControl
            // 
            this.waitingForConfirmationPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.waitingForConfirmationPanelControl.Controls.Add(this.waitingForConfirmationLinkLabel);
            this.waitingForConfirmationPanelControl.Controls.Add(this.waitingForConfirmationLabelControl);
            this.waitingForConfirmationPanelControl.Controls.Add(this.labelControl7);
            this.waitingForConfirmationPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.waitingForConfirmationPanelControl.Location = new System.Drawing.Point(161, 0);
            this.waitingForConfirmationPanelControl.Name = "waitingForConfirmationPanelControl";
            this.waitingForConfirmationPanelControl.Padding = new System.Windows.Forms.Padding(10, 2, 10, 5);
            this.waitingForConfirmationPanelControl.Size = new System.Drawing.Size(242, 18);
            this.waitingForConfirmationPanelControl.TabIndex = 47;
            // 
            // waitingForConfirmationLinkLabel
            // 
            this.waitingForConfirmationLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.waitingForConfirmationLinkLabel.AutoSize = true;
            this.waitingForConfirmationLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.waitingForConfirmationLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.waitingForConfirmationLinkLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.waitingForConfirmationLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.waitingForConfirmationLinkLabel.Location = new System.Drawing.Point(178, 2);
            this.waitingForConfirmationLinkLabel.Name = "waitingForConfirmationLinkLabel";
            this.waitingForConfirmationLinkLabel.Size = new System.Drawing.Size(54, 13);
            this.waitingForConfirmationLinkLabel.TabIndex = 44;
            this.waitingForConfirmationLinkLabel.TabStop = true;
            this.waitingForConfirmationLinkLabel.Text = "показать";
            this.waitingForConfirmationLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.waitingForConfirmationLinkLabel_LinkClicked);
            // 
            // waitingForConfirmationLabelControl
            // 
            this.waitingForConfirmationLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.waitingForConfirmationLabelControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.waitingForConfirmationLabelControl.Appearance.Options.UseFont = true;
            this.waitingForConfirmationLabelControl.Appearance.Options.UseForeColor = true;
            this.waitingForConfirmationLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.waitingForConfirmationLabelControl.Location = new System.Drawing.Point(164, 2);
            this.waitingForConfirmationLabelControl.Name = "waitingForConfirmationLabelControl";
            this.waitingForConfirmationLabelControl.Size = new System.Drawing.Size(14, 13);
            this.waitingForConfirmationLabelControl.TabIndex = 43;
            this.waitingForConfirmationLabelControl.Text = "17";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.labelControl7.Appearance.Options.UseForeColor = true;
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl7.Location = new System.Drawing.Point(10, 2);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(154, 13);
            this.labelControl7.TabIndex = 42;
            this.labelControl7.Text = "Ожидающие подтверждения:";
            // 
            // rejectedPanelControl
            // 
            this.rejectedPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rejectedPanelControl.Controls.Add(this.rejectedLinkLabel);
            this.rejectedPanelControl.Controls.Add(this.rejectedLabelControl);
            this.rejectedPanelControl.Controls.Add(this.labelControl9);
            this.rejectedPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.rejectedPanelControl.Location = new System.Drawing.Point(0, 0);
            this.rejectedPanelControl.Name = "rejectedPanelControl";
            this.rejectedPanelControl.Padding = new System.Windows.Forms.Padding(10, 2, 10, 5);
            this.rejectedPanelControl.Size = new System.Drawing.Size(161, 18);
            this.rejectedPanelControl.TabIndex = 46;
            // 
            // rejectedLinkLabel
            // 
            this.rejectedLinkLabel.AutoSize = true;
            this.rejectedLinkLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.rejectedLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rejectedLinkLabel.LinkColor = System.Drawing.Color.Red;
            this.rejectedLinkLabel.Location = new System.Drawing.Point(101, 2);
            this.rejectedLinkLabel.Name = "rejectedLinkLabel";
            this.rejectedLinkLabel.Size = new System.Drawing.Size(54, 13);
            this.rejectedLinkLabel.TabIndex = 41;
            this.rejectedLinkLabel.TabStop = true;
            this.rejectedLinkLabel.Text = "показать";
            this.rejectedLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // rejectedLabelControl
            // 
            this.rejectedLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.rejectedLabelControl.Appearance.ForeColor = System.Drawing.Color.Red;
            this.rejectedLabelControl.Appearance.Options.UseFont = true;
            this.rejectedLabelControl.Appearance.Options.UseForeColor = true;
            this.rejectedLabelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.rejectedLabelControl.Location = new System.Drawing.Point(87, 2);
            this.rejectedLabelControl.Name = "rejectedLabelControl";
            this.rejectedLabelControl.Size = new System.Drawing.Size(14, 13);
            this.rejectedLabelControl.TabIndex = 39;
            this.rejectedLabelControl.Text = "17";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.labelControl9.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl9.Location = new System.Drawing.Point(10, 2);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(77, 13);
            this.labelControl9.TabIndex = 38;
            this.labelControl9.Text = "Отклоненные: ";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 343);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(10, 2, 5, 5);
            this.panelControl1.Size = new System.Drawing.Size(1011, 18);
            this.panelControl1.TabIndex = 45;
            // 
            // StuffOrderListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(1011, 0);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.rejectedCountPanelControl);
            this.Controls.Add(this.groupControl1);
            this.MinimumSize = new System.Drawing.Size(0, 207);
            this.Name = "StuffOrderListControl";
            this.Size = new System.Drawing.Size(1011, 361);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orderStatusCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.technologyCheckedComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rejectedCountPanelControl)).EndInit();
            this.rejectedCountPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.closedPanelControl)).EndInit();
            this.closedPanelControl.ResumeLayout(false);
            this.closedPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waitingForConfirmationPanelControl)).EndInit();
            this.waitingForConfirmationPanelControl.ResumeLayout(false);
            this.waitingForConfirmationPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rejectedPanelControl)).EndInit();
            this.rejectedPanelControl.ResumeLayout(false);
            this.rejectedPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn orderCodeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn examDateGridColumn;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Subjects;
        private DevExpress.XtraEditors.SimpleButton searchSimpleButton;
        private DevExpress.XtraEditors.LookUpEdit cb_ExamDates;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit cb_Waves;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.Columns.GridColumn createDateGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn subjectNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn orderTypeGridColumn;
        private DevExpress.XtraEditors.LabelControl technologyLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit orderStatusCheckedComboBoxEdit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit technologyCheckedComboBoxEdit;
        private DevExpress.XtraGrid.Columns.GridColumn orderStatusGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn distributedGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn quantity2GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn quantity1GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn compactDiskGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn technologyNameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn registeredPeopleGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn totalPackVolumeGridColumn;
        private DevExpress.XtraEditors.SimpleButton clearFilterSimpleButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraEditors.SimpleButton opneSimpleButton;
        private DevExpress.XtraEditors.SimpleButton createSimpleButton;
        private DevExpress.XtraEditors.PanelControl rejectedCountPanelControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl rejectedPanelControl;
        private System.Windows.Forms.LinkLabel rejectedLinkLabel;
        private DevExpress.XtraEditors.LabelControl rejectedLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.PanelControl closedPanelControl;
        private System.Windows.Forms.LinkLabel closedLinkLabel;
        private DevExpress.XtraEditors.LabelControl closedLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl waitingForConfirmationPanelControl;
        private System.Windows.Forms.LinkLabel waitingForConfirmationLinkLabel;
        private DevExpress.XtraEditors.LabelControl waitingForConfirmationLabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl7;
    }
}
