namespace RBD.Client.Forms.Controls.Planning
{
    partial class ReregistrationCheck
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.cb_ParticipiantCategory = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.btParticipantCard = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btBlock = new DevExpress.XtraEditors.SimpleButton();
            this.unselectall = new DevExpress.XtraEditors.SimpleButton();
            this.selectall = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlParticipants = new DevExpress.XtraGrid.GridControl();
            this.gridViewParticipants = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FChoose = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FFIO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dtCheckDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_StatusList = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cb_WithFbsCertOnly = new DevExpress.XtraEditors.CheckEdit();
            this.cb_WithHumanTestOnly = new DevExpress.XtraEditors.CheckEdit();
            this.cb_DontShowBlocked = new DevExpress.XtraEditors.CheckEdit();
            this.cb_ShowAdditionalWaveOnly = new DevExpress.XtraEditors.CheckEdit();
            this.categorylabel = new System.Windows.Forms.Label();
            this.bt_ClearFilter = new DevExpress.XtraEditors.SimpleButton();
            this.bt_Show = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.schoolsSelector = new RBD.Client.Forms.Controls.ControlCommon.DictionarySelector();
            this.ppeControl1 = new RBD.Client.Forms.Controls.Planning.FilterControls.PPEControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipiantCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StatusList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithFbsCertOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithHumanTestOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DontShowBlocked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ShowAdditionalWaveOnly.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.linkLabel1);
            this.panelControl2.Controls.Add(this.cb_ParticipiantCategory);
            this.panelControl2.Controls.Add(this.btParticipantCard);
            this.panelControl2.Controls.Add(this.simpleButton1);
            this.panelControl2.Controls.Add(this.btBlock);
            this.panelControl2.Controls.Add(this.unselectall);
            this.panelControl2.Controls.Add(this.selectall);
            this.panelControl2.Controls.Add(this.gridControlParticipants);
            this.panelControl2.Controls.Add(this.groupBox4);
            this.panelControl2.Controls.Add(this.cb_DontShowBlocked);
            this.panelControl2.Controls.Add(this.cb_ShowAdditionalWaveOnly);
            this.panelControl2.Controls.Add(this.categorylabel);
            this.panelControl2.Controls.Add(this.bt_ClearFilter);
            this.panelControl2.Controls.Add(this.bt_Show);
            this.panelControl2.Controls.Add(this.label3);
            this.panelControl2.Controls.Add(this.schoolsSelector);
            this.panelControl2.Controls.Add(this.ppeControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(727, 599);
            this.panelControl2.TabIndex = 2;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(245, 575);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(19, 13);
            this.linkLabel1.TabIndex = 81;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "xls";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cb_ParticipiantCategory
            // 
            this.cb_ParticipiantCategory.EditValue = "Выберите категорию";
            this.cb_ParticipiantCategory.Location = new System.Drawing.Point(152, 113);
            this.cb_ParticipiantCategory.Name = "cb_ParticipiantCategory";
            this.cb_ParticipiantCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_ParticipiantCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ParticipiantCategory.Properties.NullText = "Результат проверки";
            this.cb_ParticipiantCategory.Properties.NullValuePrompt = "Выберите Результаты";
            this.cb_ParticipiantCategory.Properties.ShowButtons = false;
            this.cb_ParticipiantCategory.Size = new System.Drawing.Size(371, 20);
            this.cb_ParticipiantCategory.TabIndex = 79;
            // 
            // btParticipantCard
            // 
            this.btParticipantCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btParticipantCard.Location = new System.Drawing.Point(270, 571);
            this.btParticipantCard.Name = "btParticipantCard";
            this.btParticipantCard.Size = new System.Drawing.Size(127, 23);
            this.btParticipantCard.TabIndex = 79;
            this.btParticipantCard.Text = "Карточка участника";
            this.btParticipantCard.Click += new System.EventHandler(this.BtParticipantCardClick);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(578, 571);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(136, 23);
            this.simpleButton1.TabIndex = 77;
            this.simpleButton1.Text = "Отменить блокировку";
            this.simpleButton1.Click += new System.EventHandler(this.SimpleButton1Click);
            // 
            // btBlock
            // 
            this.btBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btBlock.Location = new System.Drawing.Point(403, 571);
            this.btBlock.Name = "btBlock";
            this.btBlock.Size = new System.Drawing.Size(169, 23);
            this.btBlock.TabIndex = 76;
            this.btBlock.Text = "Заблокировать регистрацию";
            this.btBlock.Click += new System.EventHandler(this.BtBlockClick);
            // 
            // unselectall
            // 
            this.unselectall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.unselectall.Location = new System.Drawing.Point(97, 571);
            this.unselectall.Name = "unselectall";
            this.unselectall.Size = new System.Drawing.Size(126, 23);
            this.unselectall.TabIndex = 75;
            this.unselectall.Text = "Отменить выделение";
            this.unselectall.Click += new System.EventHandler(this.UnselectallClick);
            // 
            // selectall
            // 
            this.selectall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.selectall.Location = new System.Drawing.Point(3, 571);
            this.selectall.Name = "selectall";
            this.selectall.Size = new System.Drawing.Size(88, 23);
            this.selectall.TabIndex = 74;
            this.selectall.Text = "Выбрать все";
            this.selectall.Click += new System.EventHandler(this.SelectallClick);
            // 
            // gridControlParticipants
            // 
            this.gridControlParticipants.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // gridControlParticipants.EmbeddedNavigator
            // 
            this.gridControlParticipants.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlParticipants.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlParticipants.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlParticipants.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlParticipants.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlParticipants.EmbeddedNavigator.TextStringFormat = "Запись {0} из {1}";
            this.gridControlParticipants.Location = new System.Drawing.Point(3, 283);
            this.gridControlParticipants.MainView = this.gridViewParticipants;
            this.gridControlParticipants.Name = "gridControlParticipants";
            this.gridControlParticipants.Size = new System.Drawing.Size(721, 284);
            this.gridControlParticipants.TabIndex = 73;
            this.gridControlParticipants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParticipants,
            this.gridView1});
            // 
            // gridViewParticipants
            // 
            this.gridViewParticipants.Appearance.EvenRow.BackColor = System.Drawing.Color.Gainsboro;
            this.gridViewParticipants.Appearance.EvenRow.BackColor2 = System.Drawing.Color.White;
            this.gridViewParticipants.Appearance.EvenRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewParticipants.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewParticipants.Appearance.EvenRow.Options.UseBorderColor = true;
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
            this.gridViewParticipants.ColumnPanelRowHeight = 32;
            this.gridViewParticipants.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FChoose,
            this.gridColumn1,
            this.gridColumn3,
            this.FFIO,
            this.gridColumn4,
            this.gridColumn2,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7});
            this.gridViewParticipants.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridViewParticipants.DetailHeight = 390;
            this.gridViewParticipants.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewParticipants.GridControl = this.gridControlParticipants;
            this.gridViewParticipants.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridViewParticipants.GroupFormat = "[#image]{1} {2}";
            this.gridViewParticipants.Name = "gridViewParticipants";
            this.gridViewParticipants.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewParticipants.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewParticipants.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewParticipants.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gridViewParticipants.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewParticipants.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridViewParticipants.OptionsFilter.AllowFilterEditor = false;
            this.gridViewParticipants.OptionsMenu.EnableColumnMenu = false;
            this.gridViewParticipants.OptionsMenu.EnableFooterMenu = false;
            this.gridViewParticipants.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewParticipants.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewParticipants.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewParticipants.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.gridViewParticipants.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewParticipants.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewParticipants.OptionsView.ShowDetailButtons = false;
            this.gridViewParticipants.OptionsView.ShowGroupPanel = false;
            this.gridViewParticipants.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // FChoose
            // 
            this.FChoose.AppearanceCell.Options.UseTextOptions = true;
            this.FChoose.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FChoose.AppearanceHeader.Options.UseTextOptions = true;
            this.FChoose.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FChoose.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FChoose.Caption = "Выбор";
            this.FChoose.FieldName = "Choose";
            this.FChoose.MaxWidth = 75;
            this.FChoose.Name = "FChoose";
            this.FChoose.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.FChoose.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.FChoose.Visible = true;
            this.FChoose.VisibleIndex = 0;
            this.FChoose.Width = 73;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Код ОО";
            this.gridColumn1.FieldName = "SchoolCode";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowFocus = false;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 82;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Код МСУ";
            this.gridColumn3.FieldName = "GovernmentCode";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowFocus = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 74;
            // 
            // FFIO
            // 
            this.FFIO.AppearanceHeader.Options.UseTextOptions = true;
            this.FFIO.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FFIO.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.FFIO.Caption = "Имя участника";
            this.FFIO.FieldName = "Fio";
            this.FFIO.Name = "FFIO";
            this.FFIO.OptionsColumn.AllowEdit = false;
            this.FFIO.Visible = true;
            this.FFIO.VisibleIndex = 3;
            this.FFIO.Width = 371;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Документы";
            this.gridColumn4.FieldName = "Document";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.OptionsColumn.AllowFocus = false;
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 100;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn2.Caption = "Результаты по РБД";
            this.gridColumn2.FieldName = "HumanTest";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowFocus = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 5;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn5.Caption = "Результаты по ФБС";
            this.gridColumn5.FieldName = "FbsStatus";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.OptionsColumn.AllowFocus = false;
            this.gridColumn5.OptionsColumn.ReadOnly = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn6.Caption = "Регистрация на доп. Этап";
            this.gridColumn6.FieldName = "AdditionalWaveExamsCountS";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.OptionsColumn.AllowFocus = false;
            this.gridColumn6.OptionsColumn.ReadOnly = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridColumn7.Caption = "Заблокирован";
            this.gridColumn7.FieldName = "Blocked";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.OptionsColumn.AllowFocus = false;
            this.gridColumn7.OptionsColumn.ReadOnly = true;
            this.gridColumn7.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 8;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControlParticipants;
            this.gridView1.Name = "gridView1";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.dtCheckDate);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.cb_StatusList);
            this.groupBox4.Controls.Add(this.cb_WithFbsCertOnly);
            this.groupBox4.Controls.Add(this.cb_WithHumanTestOnly);
            this.groupBox4.Location = new System.Drawing.Point(3, 203);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(721, 74);
            this.groupBox4.TabIndex = 72;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Параметры проверки наличия результатов ЕГЭ";
            // 
            // dtCheckDate
            // 
            this.dtCheckDate.Enabled = false;
            this.dtCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCheckDate.Location = new System.Drawing.Point(558, 18);
            this.dtCheckDate.Name = "dtCheckDate";
            this.dtCheckDate.Size = new System.Drawing.Size(141, 20);
            this.dtCheckDate.TabIndex = 78;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(431, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 13);
            this.label2.TabIndex = 77;
            this.label2.Text = "Результаты проверки:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(411, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 73;
            this.label1.Text = "Дата проверки (не ранее):";
            // 
            // cb_StatusList
            // 
            this.cb_StatusList.Enabled = false;
            this.cb_StatusList.Location = new System.Drawing.Point(558, 43);
            this.cb_StatusList.Name = "cb_StatusList";
            this.cb_StatusList.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_StatusList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_StatusList.Properties.NullText = "Результат проверки";
            this.cb_StatusList.Properties.NullValuePrompt = "Выберите Результаты";
            this.cb_StatusList.Properties.ShowButtons = false;
            this.cb_StatusList.Size = new System.Drawing.Size(141, 20);
            this.cb_StatusList.TabIndex = 75;
            // 
            // cb_WithFbsCertOnly
            // 
            this.cb_WithFbsCertOnly.Location = new System.Drawing.Point(19, 44);
            this.cb_WithFbsCertOnly.Name = "cb_WithFbsCertOnly";
            this.cb_WithFbsCertOnly.Properties.Caption = "Показывать участников, имеющих результаты по ФИС \"Результаты ЕГЭ\"";
            this.cb_WithFbsCertOnly.Size = new System.Drawing.Size(337, 19);
            this.cb_WithFbsCertOnly.TabIndex = 74;
            this.cb_WithFbsCertOnly.CheckedChanged += new System.EventHandler(this.CbWithFbsCertOnlyCheckedChanged);
            // 
            // cb_WithHumanTestOnly
            // 
            this.cb_WithHumanTestOnly.EditValue = true;
            this.cb_WithHumanTestOnly.Location = new System.Drawing.Point(19, 19);
            this.cb_WithHumanTestOnly.Name = "cb_WithHumanTestOnly";
            this.cb_WithHumanTestOnly.Properties.Caption = "Показывать участников, имеющих результаты по данным РБД";
            this.cb_WithHumanTestOnly.Size = new System.Drawing.Size(349, 19);
            this.cb_WithHumanTestOnly.TabIndex = 73;
            this.cb_WithHumanTestOnly.CheckedChanged += new System.EventHandler(this.CbWithHumanTestOnlyCheckedChanged);
            // 
            // cb_DontShowBlocked
            // 
            this.cb_DontShowBlocked.Location = new System.Drawing.Point(22, 165);
            this.cb_DontShowBlocked.Name = "cb_DontShowBlocked";
            this.cb_DontShowBlocked.Properties.Caption = "Не показывать заблокированных участников";
            this.cb_DontShowBlocked.Size = new System.Drawing.Size(280, 19);
            this.cb_DontShowBlocked.TabIndex = 71;
            this.cb_DontShowBlocked.TabStop = false;
            // 
            // cb_ShowAdditionalWaveOnly
            // 
            this.cb_ShowAdditionalWaveOnly.Location = new System.Drawing.Point(22, 140);
            this.cb_ShowAdditionalWaveOnly.Name = "cb_ShowAdditionalWaveOnly";
            this.cb_ShowAdditionalWaveOnly.Properties.Caption = "Показывать только участников, зарегистрированных на дополнительный этап";
            this.cb_ShowAdditionalWaveOnly.Size = new System.Drawing.Size(438, 19);
            this.cb_ShowAdditionalWaveOnly.TabIndex = 70;
            this.cb_ShowAdditionalWaveOnly.TabStop = false;
            // 
            // categorylabel
            // 
            this.categorylabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.categorylabel.Location = new System.Drawing.Point(17, 116);
            this.categorylabel.Name = "categorylabel";
            this.categorylabel.Size = new System.Drawing.Size(129, 14);
            this.categorylabel.TabIndex = 69;
            this.categorylabel.Text = "Категория участника:";
            // 
            // bt_ClearFilter
            // 
            this.bt_ClearFilter.Location = new System.Drawing.Point(605, 161);
            this.bt_ClearFilter.Name = "bt_ClearFilter";
            this.bt_ClearFilter.Size = new System.Drawing.Size(75, 23);
            this.bt_ClearFilter.TabIndex = 67;
            this.bt_ClearFilter.Text = "Очистить";
            this.bt_ClearFilter.Click += new System.EventHandler(this.BtClearFilterClick);
            // 
            // bt_Show
            // 
            this.bt_Show.Location = new System.Drawing.Point(524, 161);
            this.bt_Show.Name = "bt_Show";
            this.bt_Show.Size = new System.Drawing.Size(75, 23);
            this.bt_Show.TabIndex = 66;
            this.bt_Show.Text = "Показать";
            this.bt_Show.Click += new System.EventHandler(this.BtShowClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(21, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 65;
            this.label3.Text = "ОО:";
            // 
            // schoolsSelector
            // 
            this.schoolsSelector.AllowMultiselect = true;
            this.schoolsSelector.IsChanged = false;
            this.schoolsSelector.Location = new System.Drawing.Point(65, 81);
            this.schoolsSelector.Name = "schoolsSelector";
            this.schoolsSelector.Presenter = null;
            this.schoolsSelector.Selections = null;
            this.schoolsSelector.SingleSelection = null;
            this.schoolsSelector.Size = new System.Drawing.Size(504, 27);
            this.schoolsSelector.TabIndex = 64;
            this.schoolsSelector.Title = null;
            this.schoolsSelector.UndefinedText = null;
            // 
            // ppeControl1
            // 
            this.ppeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ppeControl1.CaptionText = "Параметры выбора участников";
            this.ppeControl1.GovernmentConstraint = null;
            this.ppeControl1.Location = new System.Drawing.Point(3, 3);
            this.ppeControl1.MultySelect = false;
            this.ppeControl1.Name = "ppeControl1";
            this.ppeControl1.Padding = new System.Windows.Forms.Padding(1);
            this.ppeControl1.SelectedArea = null;
            this.ppeControl1.SelectedGovernment = null;
            this.ppeControl1.Size = new System.Drawing.Size(721, 194);
            this.ppeControl1.TabIndex = 39;
            // 
            // ReregistrationCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Name = "ReregistrationCheck";
            this.Size = new System.Drawing.Size(727, 599);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipiantCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParticipants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_StatusList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithFbsCertOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithHumanTestOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DontShowBlocked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ShowAdditionalWaveOnly.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private RBD.Client.Forms.Controls.Planning.FilterControls.PPEControl ppeControl1;
        private System.Windows.Forms.Label label3;
        private RBD.Client.Forms.Controls.ControlCommon.DictionarySelector schoolsSelector;
        private DevExpress.XtraEditors.SimpleButton bt_ClearFilter;
        private DevExpress.XtraEditors.SimpleButton bt_Show;
        private System.Windows.Forms.Label categorylabel;
        private DevExpress.XtraEditors.CheckEdit cb_DontShowBlocked;
        private DevExpress.XtraEditors.CheckEdit cb_ShowAdditionalWaveOnly;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.CheckEdit cb_WithFbsCertOnly;
        private DevExpress.XtraEditors.CheckEdit cb_WithHumanTestOnly;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_StatusList;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl gridControlParticipants;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParticipants;
        private DevExpress.XtraGrid.Columns.GridColumn FFIO;
        private DevExpress.XtraGrid.Columns.GridColumn FChoose;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton btBlock;
        private DevExpress.XtraEditors.SimpleButton unselectall;
        private DevExpress.XtraEditors.SimpleButton selectall;
        private DevExpress.XtraEditors.SimpleButton btParticipantCard;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private System.Windows.Forms.DateTimePicker dtCheckDate;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_ParticipiantCategory;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
