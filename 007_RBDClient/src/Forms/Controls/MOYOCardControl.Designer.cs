namespace RBD.Client.Forms.Controls
{
    partial class MOYOCardControl
    {
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn Должность;
        private DevExpress.XtraGrid.Columns.GridColumn СпециалистФИО;
        private DevExpress.XtraGrid.Columns.GridColumn СпециалистТел;
        private DevExpress.XtraGrid.Columns.GridColumn СпециалистMail;
        private DevExpress.XtraGrid.Columns.GridColumn ЮрАдрес;
        private DevExpress.XtraGrid.Columns.GridColumn Наименование;
        private DevExpress.XtraGrid.Columns.GridColumn Ответственный;
        private DevExpress.XtraGrid.Columns.GridColumn Телефон;
        private DevExpress.XtraGrid.Columns.GridColumn Факс;
        private DevExpress.XtraGrid.Columns.GridColumn Email1;
        private DevExpress.XtraGrid.Columns.GridColumn www;
        private DevExpress.XtraGrid.Columns.GridColumn Код;
        private DevExpress.XtraGrid.Columns.GridColumn SchoolCount;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        protected RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_SpecialistFIO;
        protected System.Windows.Forms.Label ownerEgeLabel;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_ChargePosition;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_ChargeFIO;
        private System.Windows.Forms.Label label11;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_UrAdress;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Name;
        private System.Windows.Forms.Label label2;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit tb_code;
        private System.Windows.Forms.Label label1;
        private RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter tb_Adress;
        private RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl cardButtonsControl1;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_SpecialistPhones;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_Faxes;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_Mails;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_Phones;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_www;
        private RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo tb_SpecialistEmail;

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
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MOYOCardControl));
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Должность = new DevExpress.XtraGrid.Columns.GridColumn();
            this.СпециалистФИО = new DevExpress.XtraGrid.Columns.GridColumn();
            this.СпециалистТел = new DevExpress.XtraGrid.Columns.GridColumn();
            this.СпециалистMail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ЮрАдрес = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Наименование = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Ответственный = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Телефон = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Факс = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Email1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.www = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Код = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SchoolCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tb_www = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_SpecialistEmail = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_SpecialistPhones = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_Faxes = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_Mails = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_Phones = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo();
            this.tb_SpecialistFIO = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.ownerEgeLabel = new System.Windows.Forms.Label();
            this.tb_ChargePosition = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.tb_ChargeFIO = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_UrAdress = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_Name = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_code = new RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_Adress = new RBD.Client.Forms.Controls.ControlCommon.TextEditUpperLetter();
            this.cardButtonsControl1 = new RBD.Client.Forms.Controls.ControlCommon.CardButtonsControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SpecialistFIO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ChargePosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ChargeFIO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_UrAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Adress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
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
            this.gridControl1.Size = new System.Drawing.Size(800, 241);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView1});
            // 
            // gridView2
            // 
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
            this.Должность,
            this.СпециалистФИО,
            this.СпециалистТел,
            this.СпециалистMail,
            this.ЮрАдрес,
            this.Наименование,
            this.Ответственный,
            this.Телефон,
            this.Факс,
            this.Email1,
            this.www,
            this.Код,
            this.SchoolCount});
            this.gridView2.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 527, 216, 178);
            this.gridView2.DetailHeight = 390;
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.gridView2.OptionsMenu.EnableFooterMenu = false;
            this.gridView2.OptionsNavigation.AutoFocusNewRow = true;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
            this.gridView2.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView2.OptionsView.EnableAppearanceOddRow = true;
            this.gridView2.OptionsView.ShowAutoFilterRow = true;
            this.gridView2.OptionsView.ShowFooter = true;
            this.gridView2.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Ответственный, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.Код, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // Должность
            // 
            this.Должность.Caption = "Должность";
            this.Должность.FieldName = "ChargePosition";
            this.Должность.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Должность.Name = "Должность";
            this.Должность.Width = 157;
            // 
            // СпециалистФИО
            // 
            this.СпециалистФИО.Caption = "ФИО специалиста";
            this.СпециалистФИО.FieldName = "SpecialistFIO";
            this.СпециалистФИО.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.СпециалистФИО.Name = "СпециалистФИО";
            this.СпециалистФИО.SummaryItem.DisplayFormat = "Кол-во ОО {0}";
            this.СпециалистФИО.SummaryItem.FieldName = "SchoolCount";
            this.СпециалистФИО.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.СпециалистФИО.Visible = true;
            this.СпециалистФИО.VisibleIndex = 2;
            this.СпециалистФИО.Width = 96;
            // 
            // СпециалистТел
            // 
            this.СпециалистТел.Caption = "Тел. специалиста";
            this.СпециалистТел.FieldName = "SpecialistPhones";
            this.СпециалистТел.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.СпециалистТел.Name = "СпециалистТел";
            this.СпециалистТел.Visible = true;
            this.СпециалистТел.VisibleIndex = 3;
            this.СпециалистТел.Width = 126;
            // 
            // СпециалистMail
            // 
            this.СпециалистMail.Caption = "Email специалиста";
            this.СпециалистMail.FieldName = "SpecialistMails";
            this.СпециалистMail.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.СпециалистMail.Name = "СпециалистMail";
            this.СпециалистMail.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.СпециалистMail.Visible = true;
            this.СпециалистMail.VisibleIndex = 4;
            this.СпециалистMail.Width = 48;
            // 
            // ЮрАдрес
            // 
            this.ЮрАдрес.Caption = "Юр.Адрес МСУ";
            this.ЮрАдрес.FieldName = "LawAddress";
            this.ЮрАдрес.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.ЮрАдрес.Name = "ЮрАдрес";
            this.ЮрАдрес.Width = 150;
            // 
            // Наименование
            // 
            this.Наименование.Caption = "Наименование МСУ";
            this.Наименование.FieldName = "GovernmentName";
            this.Наименование.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Наименование.Name = "Наименование";
            this.Наименование.OptionsColumn.AllowEdit = false;
            this.Наименование.OptionsColumn.ReadOnly = true;
            this.Наименование.SummaryItem.DisplayFormat = "Кол-во МСУ: {0}";
            this.Наименование.SummaryItem.FieldName = "GovernmentCode";
            this.Наименование.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.Наименование.Visible = true;
            this.Наименование.VisibleIndex = 1;
            this.Наименование.Width = 112;
            // 
            // Ответственный
            // 
            this.Ответственный.Caption = "ФИО Руководителя";
            this.Ответственный.FieldName = "ChargeFIO";
            this.Ответственный.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Ответственный.MinWidth = 30;
            this.Ответственный.Name = "Ответственный";
            this.Ответственный.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.Ответственный.Width = 157;
            // 
            // Телефон
            // 
            this.Телефон.Caption = "Телефон МСУ";
            this.Телефон.FieldName = "Phones";
            this.Телефон.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Телефон.Name = "Телефон";
            this.Телефон.Width = 150;
            // 
            // Факс
            // 
            this.Факс.Caption = "Факс МСУ";
            this.Факс.FieldName = "Faxes";
            this.Факс.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Факс.Name = "Факс";
            // 
            // Email1
            // 
            this.Email1.Caption = "Email МСУ";
            this.Email1.FieldName = "Mails";
            this.Email1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Email1.Name = "Email1";
            this.Email1.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.Email1.Width = 196;
            // 
            // www
            // 
            this.www.Caption = "WWW МСУ";
            this.www.FieldName = "WWW";
            this.www.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.www.Name = "www";
            // 
            // Код
            // 
            this.Код.Caption = "Код";
            this.Код.DisplayFormat.FormatString = "000";
            this.Код.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.Код.FieldName = "GovernmentCode";
            this.Код.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.Код.MaxWidth = 100;
            this.Код.Name = "Код";
            this.Код.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.Код.Visible = true;
            this.Код.VisibleIndex = 0;
            this.Код.Width = 100;
            // 
            // SchoolCount
            // 
            this.SchoolCount.Caption = "Кол-во ОО";
            this.SchoolCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SchoolCount.FieldName = "SchoolCount";
            this.SchoolCount.Name = "SchoolCount";
            this.SchoolCount.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.SchoolCount.Visible = true;
            this.SchoolCount.VisibleIndex = 5;
            this.SchoolCount.Width = 52;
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
            this.splitContainer1.Size = new System.Drawing.Size(800, 504);
            this.splitContainer1.SplitterDistance = 241;
            this.splitContainer1.TabIndex = 1;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 29);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(800, 230);
            this.xtraTabControl1.TabIndex = 5;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tb_www);
            this.xtraTabPage1.Controls.Add(this.tb_SpecialistEmail);
            this.xtraTabPage1.Controls.Add(this.tb_SpecialistPhones);
            this.xtraTabPage1.Controls.Add(this.tb_Faxes);
            this.xtraTabPage1.Controls.Add(this.tb_Mails);
            this.xtraTabPage1.Controls.Add(this.tb_Phones);
            this.xtraTabPage1.Controls.Add(this.tb_SpecialistFIO);
            this.xtraTabPage1.Controls.Add(this.ownerEgeLabel);
            this.xtraTabPage1.Controls.Add(this.tb_ChargePosition);
            this.xtraTabPage1.Controls.Add(this.tb_ChargeFIO);
            this.xtraTabPage1.Controls.Add(this.label11);
            this.xtraTabPage1.Controls.Add(this.tb_UrAdress);
            this.xtraTabPage1.Controls.Add(this.label8);
            this.xtraTabPage1.Controls.Add(this.label7);
            this.xtraTabPage1.Controls.Add(this.label6);
            this.xtraTabPage1.Controls.Add(this.label5);
            this.xtraTabPage1.Controls.Add(this.label4);
            this.xtraTabPage1.Controls.Add(this.label3);
            this.xtraTabPage1.Controls.Add(this.tb_Name);
            this.xtraTabPage1.Controls.Add(this.label2);
            this.xtraTabPage1.Controls.Add(this.tb_code);
            this.xtraTabPage1.Controls.Add(this.label1);
            this.xtraTabPage1.Controls.Add(this.tb_Adress);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(791, 199);
            this.xtraTabPage1.Text = "Основные";
            // 
            // tb_www
            // 
            this.tb_www.BackColor = System.Drawing.Color.Transparent;
            this.tb_www.DefaultText = "www.example1.ru; www.example2.ru";
            this.tb_www.Location = new System.Drawing.Point(428, 112);
            this.tb_www.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_www.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_www.Name = "tb_www";
            this.tb_www.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Url;
            this.tb_www.Size = new System.Drawing.Size(241, 20);
            this.tb_www.TabIndex = 80;
            this.tb_www.ToolTip = "www.example1.ru; www.example2.ru";
            // 
            // tb_SpecialistEmail
            // 
            this.tb_SpecialistEmail.BackColor = System.Drawing.Color.Transparent;
            this.tb_SpecialistEmail.DefaultText = "example1@example.ru; example2@example.ru";
            this.tb_SpecialistEmail.Location = new System.Drawing.Point(524, 167);
            this.tb_SpecialistEmail.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_SpecialistEmail.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_SpecialistEmail.Name = "tb_SpecialistEmail";
            this.tb_SpecialistEmail.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Email;
            this.tb_SpecialistEmail.Size = new System.Drawing.Size(145, 20);
            this.tb_SpecialistEmail.TabIndex = 130;
            this.tb_SpecialistEmail.ToolTip = resources.GetString("tb_SpecialistEmail.ToolTip");
            // 
            // tb_SpecialistPhones
            // 
            this.tb_SpecialistPhones.BackColor = System.Drawing.Color.Transparent;
            this.tb_SpecialistPhones.DefaultText = "(код города)123-34-45; (код города)678-89-90";
            this.tb_SpecialistPhones.Location = new System.Drawing.Point(382, 167);
            this.tb_SpecialistPhones.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_SpecialistPhones.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_SpecialistPhones.Name = "tb_SpecialistPhones";
            this.tb_SpecialistPhones.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Phone;
            this.tb_SpecialistPhones.Size = new System.Drawing.Size(136, 20);
            this.tb_SpecialistPhones.TabIndex = 120;
            this.tb_SpecialistPhones.ToolTip = resources.GetString("tb_SpecialistPhones.ToolTip");
            // 
            // tb_Faxes
            // 
            this.tb_Faxes.BackColor = System.Drawing.Color.Transparent;
            this.tb_Faxes.DefaultText = "(код города)123-34-45; (код города)678-89-90";
            this.tb_Faxes.Location = new System.Drawing.Point(428, 86);
            this.tb_Faxes.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_Faxes.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_Faxes.Name = "tb_Faxes";
            this.tb_Faxes.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Phone;
            this.tb_Faxes.Size = new System.Drawing.Size(241, 20);
            this.tb_Faxes.TabIndex = 60;
            this.tb_Faxes.ToolTip = resources.GetString("tb_Faxes.ToolTip");
            // 
            // tb_Mails
            // 
            this.tb_Mails.BackColor = System.Drawing.Color.Transparent;
            this.tb_Mails.DefaultText = "example1@example.ru; example2@example.ru";
            this.tb_Mails.Location = new System.Drawing.Point(141, 112);
            this.tb_Mails.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_Mails.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_Mails.Name = "tb_Mails";
            this.tb_Mails.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Email;
            this.tb_Mails.Size = new System.Drawing.Size(224, 20);
            this.tb_Mails.TabIndex = 70;
            this.tb_Mails.ToolTip = resources.GetString("tb_Mails.ToolTip");
            // 
            // tb_Phones
            // 
            this.tb_Phones.BackColor = System.Drawing.Color.Transparent;
            this.tb_Phones.DefaultText = "(код города)123-34-45; (код города)678-89-90";
            this.tb_Phones.Location = new System.Drawing.Point(141, 86);
            this.tb_Phones.MaximumSize = new System.Drawing.Size(9999, 20);
            this.tb_Phones.MinimumSize = new System.Drawing.Size(20, 20);
            this.tb_Phones.Name = "tb_Phones";
            this.tb_Phones.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEditInfo.TextEditTypes.Phone;
            this.tb_Phones.Size = new System.Drawing.Size(224, 20);
            this.tb_Phones.TabIndex = 50;
            this.tb_Phones.ToolTip = resources.GetString("tb_Phones.ToolTip");
            // 
            // tb_SpecialistFIO
            // 
            this.tb_SpecialistFIO.Location = new System.Drawing.Point(141, 167);
            this.tb_SpecialistFIO.Name = "tb_SpecialistFIO";
            this.tb_SpecialistFIO.Properties.MaxLength = 150;
            this.tb_SpecialistFIO.Properties.Name = "fProperties";
            this.tb_SpecialistFIO.Properties.NullValuePrompt = "ФИО ответственного за ЕГЭ";
            this.tb_SpecialistFIO.Size = new System.Drawing.Size(224, 20);
            this.tb_SpecialistFIO.TabIndex = 110;
            // 
            // ownerEgeLabel
            // 
            this.ownerEgeLabel.AutoSize = true;
            this.ownerEgeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ownerEgeLabel.Location = new System.Drawing.Point(34, 163);
            this.ownerEgeLabel.Name = "ownerEgeLabel";
            this.ownerEgeLabel.Size = new System.Drawing.Size(101, 26);
            this.ownerEgeLabel.TabIndex = 23;
            this.ownerEgeLabel.Text = "Ответственный за\r\nпроведение ЕГЭ:";
            this.ownerEgeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tb_ChargePosition
            // 
            this.tb_ChargePosition.Location = new System.Drawing.Point(382, 141);
            this.tb_ChargePosition.Name = "tb_ChargePosition";
            this.tb_ChargePosition.Properties.MaxLength = 150;
            this.tb_ChargePosition.Properties.Name = "fProperties";
            this.tb_ChargePosition.Properties.NullValuePrompt = "Должность руководителя";
            this.tb_ChargePosition.Size = new System.Drawing.Size(267, 20);
            this.tb_ChargePosition.TabIndex = 100;
            // 
            // tb_ChargeFIO
            // 
            this.tb_ChargeFIO.Location = new System.Drawing.Point(141, 141);
            this.tb_ChargeFIO.Name = "tb_ChargeFIO";
            this.tb_ChargeFIO.Properties.MaxLength = 150;
            this.tb_ChargeFIO.Properties.Name = "fProperties";
            this.tb_ChargeFIO.Properties.NullValuePrompt = "ФИО руководителя";
            this.tb_ChargeFIO.Size = new System.Drawing.Size(224, 20);
            this.tb_ChargeFIO.TabIndex = 90;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(54, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(81, 13);
            this.label11.TabIndex = 19;
            this.label11.Text = "Руководитель:";
            // 
            // tb_UrAdress
            // 
            this.tb_UrAdress.Location = new System.Drawing.Point(141, 60);
            this.tb_UrAdress.Name = "tb_UrAdress";
            this.tb_UrAdress.Properties.MaxLength = 255;
            this.tb_UrAdress.Properties.Name = "fProperties";
            this.tb_UrAdress.Size = new System.Drawing.Size(508, 20);
            this.tb_UrAdress.TabIndex = 40;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(379, 115);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 10;
            this.label8.Text = "Сайты:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(90, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "E-mail:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(369, 89);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Факсы:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(66, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Телефоны:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(6, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Юридический адрес:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Фактический адрес:";
            // 
            // tb_Name
            // 
            this.tb_Name.Location = new System.Drawing.Point(322, 8);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Properties.MaxLength = 255;
            this.tb_Name.Properties.Name = "fProperties";
            this.tb_Name.Size = new System.Drawing.Size(327, 20);
            this.tb_Name.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(217, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Наименование:";
            // 
            // tb_code
            // 
            this.tb_code.Location = new System.Drawing.Point(141, 7);
            this.tb_code.Name = "tb_code";
            this.tb_code.Properties.Mask.EditMask = "\\d{1,3}";
            this.tb_code.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.tb_code.Properties.MaxLength = 3;
            this.tb_code.RbdTextEditType = RBD.Client.Forms.Controls.ControlCommon.RbdTextEdit.TextEditTypes.Default;
            this.tb_code.Size = new System.Drawing.Size(62, 20);
            this.tb_code.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(105, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Код:";
            // 
            // tb_Adress
            // 
            this.tb_Adress.Location = new System.Drawing.Point(141, 34);
            this.tb_Adress.Name = "tb_Adress";
            this.tb_Adress.Properties.MaxLength = 255;
            this.tb_Adress.Properties.Name = "fProperties";
            this.tb_Adress.Size = new System.Drawing.Size(508, 20);
            this.tb_Adress.TabIndex = 30;
            // 
            // cardButtonsControl1
            // 
            this.cardButtonsControl1.AddEnabled = true;
            this.cardButtonsControl1.AdditionalEnabled = true;
            this.cardButtonsControl1.AdditionalVisible = true;
            this.cardButtonsControl1.AddStationOUEnabled = true;
            this.cardButtonsControl1.AddStationOUVisible = true;
            this.cardButtonsControl1.AddVisible = true;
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
            this.cardButtonsControl1.Name = "cardButtonsControl1";
            this.cardButtonsControl1.ReportEnabled = true;
            this.cardButtonsControl1.ReportVisible = true;
            this.cardButtonsControl1.RestoreEnabled = true;
            this.cardButtonsControl1.RestoreVisible = true;
            this.cardButtonsControl1.SaveEnabled = true;
            this.cardButtonsControl1.SaveVisible = true;
            this.cardButtonsControl1.Size = new System.Drawing.Size(800, 29);
            this.cardButtonsControl1.SyncEnabled = true;
            this.cardButtonsControl1.SyncVisible = true;
            this.cardButtonsControl1.TabIndex = 4;
            // 
            // MOYOCardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.MinimumSize = new System.Drawing.Size(800, 0);
            this.Name = "MOYOCardControl";
            this.Size = new System.Drawing.Size(800, 504);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SpecialistFIO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ChargePosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_ChargeFIO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_UrAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Adress.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Члены RBD.Client.MVP.IView

        bool RBD.Client.MVP.IView.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        event System.EventHandler RBD.Client.MVP.IView.Load
        {
            add
            {
                this.Load += value;
            }
            remove
            {
                this.Load -= value;
            }
        }

        #endregion
    }
}
