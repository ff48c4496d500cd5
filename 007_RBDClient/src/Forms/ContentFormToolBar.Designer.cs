namespace RBD.Client.Forms
{
    partial class ContentFormToolBar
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
        /// Метод поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentFormToolBar));
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.printBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.xlsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.findBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearFilterBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.csvBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.findDoubleBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.massBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.showDropoutButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.pageSizeBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.groupBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.fontMinusBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.fontStdBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.fontPlusBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.ShowBlockedByDateButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.printBarButtonItem,
            this.xlsBarButtonItem,
            this.findBarButtonItem,
            this.clearFilterBarButtonItem,
            this.csvBarButtonItem,
            this.findDoubleBarButtonItem,
            this.massBarButtonItem,
            this.fontMinusBarButtonItem,
            this.fontStdBarButtonItem,
            this.fontPlusBarButtonItem,
            this.groupBarSubItem,
            this.pageSizeBarEditItem,
            this.showDropoutButtonItem,
            this.barButtonItem1,
            this.barLargeButtonItem1,
            this.ShowBlockedByDateButtonItem});
            this.barManager1.MaxItemId = 20;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox3,
            this.repositoryItemComboBox4});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.printBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.xlsBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.findBarButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearFilterBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.csvBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.findDoubleBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.massBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showDropoutButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowBlockedByDateButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pageSizeBarEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupBarSubItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // printBarButtonItem
            // 
            this.printBarButtonItem.Caption = "showDropoutButtonItem";
            this.printBarButtonItem.Id = 0;
            this.printBarButtonItem.ImageIndex = 52;
            this.printBarButtonItem.Name = "printBarButtonItem";
            toolTipItem1.Text = "Напечатать отчёт со списком (Ctrl + P)";
            superToolTip1.Items.Add(toolTipItem1);
            this.printBarButtonItem.SuperTip = superToolTip1;
            // 
            // xlsBarButtonItem
            // 
            this.xlsBarButtonItem.Caption = "barButtonItem2";
            this.xlsBarButtonItem.Id = 1;
            this.xlsBarButtonItem.ImageIndex = 86;
            this.xlsBarButtonItem.Name = "xlsBarButtonItem";
            toolTipItem2.Text = "Сохранить список в виде файла (Ctrl + E)";
            superToolTip2.Items.Add(toolTipItem2);
            this.xlsBarButtonItem.SuperTip = superToolTip2;
            // 
            // findBarButtonItem
            // 
            this.findBarButtonItem.Caption = "ShowBlockedByDateButtonItem";
            this.findBarButtonItem.Id = 2;
            this.findBarButtonItem.ImageIndex = 87;
            this.findBarButtonItem.Name = "findBarButtonItem";
            toolTipItem3.Text = "Поиск записей (Ctrl + F)";
            superToolTip3.Items.Add(toolTipItem3);
            this.findBarButtonItem.SuperTip = superToolTip3;
            // 
            // clearFilterBarButtonItem
            // 
            this.clearFilterBarButtonItem.Caption = "barButtonItem4";
            this.clearFilterBarButtonItem.Id = 3;
            this.clearFilterBarButtonItem.ImageIndex = 88;
            this.clearFilterBarButtonItem.Name = "clearFilterBarButtonItem";
            toolTipItem4.Text = "Сбросить фильтр";
            superToolTip4.Items.Add(toolTipItem4);
            this.clearFilterBarButtonItem.SuperTip = superToolTip4;
            // 
            // csvBarButtonItem
            // 
            this.csvBarButtonItem.Caption = "barButtonItem5";
            this.csvBarButtonItem.Id = 4;
            this.csvBarButtonItem.ImageIndex = 4;
            this.csvBarButtonItem.Name = "csvBarButtonItem";
            toolTipItem5.Text = "Поиск участников по данным подсистемы апелляции и коррекции";
            superToolTip5.Items.Add(toolTipItem5);
            this.csvBarButtonItem.SuperTip = superToolTip5;
            // 
            // findDoubleBarButtonItem
            // 
            this.findDoubleBarButtonItem.Caption = "barButtonItem6";
            this.findDoubleBarButtonItem.Id = 5;
            this.findDoubleBarButtonItem.ImageIndex = 89;
            this.findDoubleBarButtonItem.Name = "findDoubleBarButtonItem";
            toolTipItem6.Text = "Поиск дублей";
            superToolTip6.Items.Add(toolTipItem6);
            this.findDoubleBarButtonItem.SuperTip = superToolTip6;
            // 
            // massBarButtonItem
            // 
            this.massBarButtonItem.Caption = "barButtonItem7";
            this.massBarButtonItem.Id = 6;
            this.massBarButtonItem.ImageIndex = 80;
            this.massBarButtonItem.Name = "massBarButtonItem";
            toolTipItem7.Text = "Массовый ввод записей";
            superToolTip7.Items.Add(toolTipItem7);
            this.massBarButtonItem.SuperTip = superToolTip7;
            // 
            // showDropoutButtonItem
            // 
            this.showDropoutButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.showDropoutButtonItem.Caption = "DropoutBarButtonItem1";
            this.showDropoutButtonItem.Id = 16;
            this.showDropoutButtonItem.ImageIndex = 74;
            this.showDropoutButtonItem.Name = "showDropoutButtonItem";
            toolTipItem8.Text = "Отображение выбывших";
            superToolTip8.Items.Add(toolTipItem8);
            this.showDropoutButtonItem.SuperTip = superToolTip8;
            // 
            // pageSizeBarEditItem
            // 
            this.pageSizeBarEditItem.Caption = "barEditItem3";
            this.pageSizeBarEditItem.Edit = this.repositoryItemComboBox4;
            this.pageSizeBarEditItem.Id = 14;
            this.pageSizeBarEditItem.Name = "pageSizeBarEditItem";
            this.pageSizeBarEditItem.Width = 130;
            // 
            // repositoryItemComboBox4
            // 
            this.repositoryItemComboBox4.AutoHeight = false;
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            "20 записей",
            "50 записей",
            "100 записей",
            "500 записей",
            "1000 записей"});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            // 
            // groupBarSubItem
            // 
            this.groupBarSubItem.Caption = "Групповые операции";
            this.groupBarSubItem.Id = 12;
            this.groupBarSubItem.Name = "groupBarSubItem";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "add.png");
            this.imageList1.Images.SetKeyName(1, "apps.png");
            this.imageList1.Images.SetKeyName(2, "back.png");
            this.imageList1.Images.SetKeyName(3, "burn.png");
            this.imageList1.Images.SetKeyName(4, "call.png");
            this.imageList1.Images.SetKeyName(5, "car.png");
            this.imageList1.Images.SetKeyName(6, "cd.png");
            this.imageList1.Images.SetKeyName(7, "copy.png");
            this.imageList1.Images.SetKeyName(8, "cut.png");
            this.imageList1.Images.SetKeyName(9, "db.png");
            this.imageList1.Images.SetKeyName(10, "delete.png");
            this.imageList1.Images.SetKeyName(11, "down.png");
            this.imageList1.Images.SetKeyName(12, "draw_tools.png");
            this.imageList1.Images.SetKeyName(13, "fast_forward.png");
            this.imageList1.Images.SetKeyName(14, "fast_rev.png");
            this.imageList1.Images.SetKeyName(15, "favorites add.png");
            this.imageList1.Images.SetKeyName(16, "favorites.png");
            this.imageList1.Images.SetKeyName(17, "fax.png");
            this.imageList1.Images.SetKeyName(18, "file open.png");
            this.imageList1.Images.SetKeyName(19, "file_edit.png");
            this.imageList1.Images.SetKeyName(20, "file_new.png");
            this.imageList1.Images.SetKeyName(21, "find.png");
            this.imageList1.Images.SetKeyName(22, "first.png");
            this.imageList1.Images.SetKeyName(23, "flag blue.png");
            this.imageList1.Images.SetKeyName(24, "flag red.png");
            this.imageList1.Images.SetKeyName(25, "flag yellow.png");
            this.imageList1.Images.SetKeyName(26, "folder.png");
            this.imageList1.Images.SetKeyName(27, "forward.png");
            this.imageList1.Images.SetKeyName(28, "globe 2.png");
            this.imageList1.Images.SetKeyName(29, "globe.png");
            this.imageList1.Images.SetKeyName(30, "help.png");
            this.imageList1.Images.SetKeyName(31, "home.png");
            this.imageList1.Images.SetKeyName(32, "imac.png");
            this.imageList1.Images.SetKeyName(33, "image.png");
            this.imageList1.Images.SetKeyName(34, "info.png");
            this.imageList1.Images.SetKeyName(35, "key.png");
            this.imageList1.Images.SetKeyName(36, "last.png");
            this.imageList1.Images.SetKeyName(37, "lock.png");
            this.imageList1.Images.SetKeyName(38, "mail.png");
            this.imageList1.Images.SetKeyName(39, "malet.png");
            this.imageList1.Images.SetKeyName(40, "misc.png");
            this.imageList1.Images.SetKeyName(41, "network.png");
            this.imageList1.Images.SetKeyName(42, "news.png");
            this.imageList1.Images.SetKeyName(43, "note pad.png");
            this.imageList1.Images.SetKeyName(44, "ok.png");
            this.imageList1.Images.SetKeyName(45, "options.png");
            this.imageList1.Images.SetKeyName(46, "paste.png");
            this.imageList1.Images.SetKeyName(47, "pause.png");
            this.imageList1.Images.SetKeyName(48, "play.png");
            this.imageList1.Images.SetKeyName(49, "play_rev.png");
            this.imageList1.Images.SetKeyName(50, "play_stop.png");
            this.imageList1.Images.SetKeyName(51, "preferences.png");
            this.imageList1.Images.SetKeyName(52, "print.png");
            this.imageList1.Images.SetKeyName(53, "print_preview.png");
            this.imageList1.Images.SetKeyName(54, "redo.png");
            this.imageList1.Images.SetKeyName(55, "reload.png");
            this.imageList1.Images.SetKeyName(56, "remove.png");
            this.imageList1.Images.SetKeyName(57, "run.png");
            this.imageList1.Images.SetKeyName(58, "save as hd.png");
            this.imageList1.Images.SetKeyName(59, "save as.png");
            this.imageList1.Images.SetKeyName(60, "save hd.png");
            this.imageList1.Images.SetKeyName(61, "save.png");
            this.imageList1.Images.SetKeyName(62, "seal.png");
            this.imageList1.Images.SetKeyName(63, "search.png");
            this.imageList1.Images.SetKeyName(64, "security blue.png");
            this.imageList1.Images.SetKeyName(65, "security red.png");
            this.imageList1.Images.SetKeyName(66, "security yellow.png");
            this.imageList1.Images.SetKeyName(67, "stop.png");
            this.imageList1.Images.SetKeyName(68, "time.png");
            this.imageList1.Images.SetKeyName(69, "tools.png");
            this.imageList1.Images.SetKeyName(70, "trash.png");
            this.imageList1.Images.SetKeyName(71, "undo.png");
            this.imageList1.Images.SetKeyName(72, "unlock.png");
            this.imageList1.Images.SetKeyName(73, "up.png");
            this.imageList1.Images.SetKeyName(74, "user group.png");
            this.imageList1.Images.SetKeyName(75, "user.png");
            this.imageList1.Images.SetKeyName(76, "web opitions.png");
            this.imageList1.Images.SetKeyName(77, "zoon -.png");
            this.imageList1.Images.SetKeyName(78, "zoon +.png");
            this.imageList1.Images.SetKeyName(79, "Восстановить.ico");
            this.imageList1.Images.SetKeyName(80, "Массовые операции.ico");
            this.imageList1.Images.SetKeyName(81, "Печать.ico");
            this.imageList1.Images.SetKeyName(82, "Поиск.ico");
            this.imageList1.Images.SetKeyName(83, "Расчитать.ico");
            this.imageList1.Images.SetKeyName(84, "Увеличить.ico");
            this.imageList1.Images.SetKeyName(85, "Уменьшить.ico");
            this.imageList1.Images.SetKeyName(86, "Экспорт.ico");
            this.imageList1.Images.SetKeyName(87, "funnel.png");
            this.imageList1.Images.SetKeyName(88, "funnel_delete.png");
            this.imageList1.Images.SetKeyName(89, "tables.png");
            // 
            // fontMinusBarButtonItem
            // 
            this.fontMinusBarButtonItem.Caption = "barButtonItem8";
            this.fontMinusBarButtonItem.Id = 7;
            this.fontMinusBarButtonItem.ImageIndex = 85;
            this.fontMinusBarButtonItem.Name = "fontMinusBarButtonItem";
            toolTipItem9.Text = "Уменьшить размер шрифта в списке (Ctrl + -)";
            superToolTip9.Items.Add(toolTipItem9);
            this.fontMinusBarButtonItem.SuperTip = superToolTip9;
            // 
            // fontStdBarButtonItem
            // 
            this.fontStdBarButtonItem.Caption = "barButtonItem9";
            this.fontStdBarButtonItem.Id = 8;
            this.fontStdBarButtonItem.ImageIndex = 79;
            this.fontStdBarButtonItem.Name = "fontStdBarButtonItem";
            toolTipItem10.Text = "Установить стандартный размер шрифта";
            superToolTip10.Items.Add(toolTipItem10);
            this.fontStdBarButtonItem.SuperTip = superToolTip10;
            // 
            // fontPlusBarButtonItem
            // 
            this.fontPlusBarButtonItem.Caption = "barButtonItem10";
            this.fontPlusBarButtonItem.Id = 9;
            this.fontPlusBarButtonItem.ImageIndex = 84;
            this.fontPlusBarButtonItem.Name = "fontPlusBarButtonItem";
            toolTipItem11.Text = "Увеличить размер шрифта в списке (Ctrl + +)";
            superToolTip11.Items.Add(toolTipItem11);
            this.fontPlusBarButtonItem.SuperTip = superToolTip11;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 17;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
            this.barLargeButtonItem1.Id = 18;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem2.Caption = "DropoutBarButtonItem1";
            this.barButtonItem2.Id = 16;
            this.barButtonItem2.ImageIndex = 74;
            this.barButtonItem2.Name = "barButtonItem2";
            toolTipItem12.Text = "Отображение выбывших";
            superToolTip12.Items.Add(toolTipItem12);
            this.barButtonItem2.SuperTip = superToolTip12;
            // 
            // ShowBlockedByDateButtonItem
            // 
            this.ShowBlockedByDateButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.ShowBlockedByDateButtonItem.Caption = "ShowBlockedByDateButtonItem";
            this.ShowBlockedByDateButtonItem.Id = 19;
            this.ShowBlockedByDateButtonItem.ImageIndex = 37;
            this.ShowBlockedByDateButtonItem.Name = "ShowBlockedByDateButtonItem";
            toolTipItem13.Text = "Отображать заблокированные объекты";
            superToolTip13.Items.Add(toolTipItem13);
            this.ShowBlockedByDateButtonItem.SuperTip = superToolTip13;
            // 
            // ContentFormToolBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximumSize = new System.Drawing.Size(9999, 26);
            this.MinimumSize = new System.Drawing.Size(10, 26);
            this.Name = "ContentFormToolBar";
            this.Size = new System.Drawing.Size(722, 26);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem printBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem xlsBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem findBarButtonItem;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem clearFilterBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem csvBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem findDoubleBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem massBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fontMinusBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fontStdBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem fontPlusBarButtonItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarSubItem groupBarSubItem;
        private DevExpress.XtraBars.BarEditItem pageSizeBarEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraBars.BarButtonItem showDropoutButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem ShowBlockedByDateButtonItem;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
    }
}
