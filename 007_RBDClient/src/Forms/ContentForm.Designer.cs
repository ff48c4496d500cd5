namespace RBD.Client.Forms
{
    partial class ContentForm 
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Передача данных м/у ТОИВ и РЦОИ");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("РЦОИ");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Принять данные из ТОИВ", new System.Windows.Forms.TreeNode[] {
            treeNode13});
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Передача данных м/у ППЭ и РЦОИ");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Передача данных м/у РЦОИ и ППЭ (Результаты проведения ГИА)");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Чтение кодов заданий КИМ-ов");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Передача данных о рассадке участников", 74, 74);
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("Проверка на наличие данных", 74, 74);
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("Архивная база данных");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("Журнал работы");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("Администрирование");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("Приложения");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("Справочники", new System.Windows.Forms.TreeNode[] {
            treeNode20,
            treeNode21,
            treeNode22,
            treeNode23});
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("Нормативные документы", new System.Windows.Forms.TreeNode[] {
            treeNode24});
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("экзаменов РСОИ", new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("экзаменов РЦОИ", new System.Windows.Forms.TreeNode[] {
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19});
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Работа с ДО базами", new System.Windows.Forms.TreeNode[] {
            treeNode26,
            treeNode27});
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Регионы");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("Субъекты естественных и формальных монополий");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("МОУО");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Автотранспортные предприятия");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Зарегистрированные ППЭ");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Конфликтные ППЭ");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Аудитории ППЭ");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Потоки ППЭ");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("Штабы ППЭ");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Перечень штабов ППЭ");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Точкии входа-выхода ППЭ ");
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("Иерархия ППЭ собственных ГИВЦ проведеня пробных ЕГЭ");
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("Менеджмент и партнерство");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Отравка в ГИВЦ ГХД для печати");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("Журнал работы СДС");
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Выборочно для обработки ЕГЭ");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Выборочно для обработки ГВЭ");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Выборочно для обработки ГВЭ-11 (Итоговое сочинение)");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Ручная разноска по РЦОИ ЕГЭ");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Экспорт данных в ФЦТ");
            this.navBarControl2 = new DevExpress.XtraNavBar.NavBarControl();
            this.federalDictionariesTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbiStreetTypes = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiBuildingTypes = new DevExpress.XtraNavBar.NavBarItem();
            this.nbiAdressTypes = new DevExpress.XtraNavBar.NavBarItem();
            this.citizenshipNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.sWorkerRolesNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem3 = new DevExpress.XtraNavBar.NavBarItem();
            this.regionDictTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.regionDictionaryTree = new System.Windows.Forms.TreeView();
            this.participantTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.hierarhyTree = new System.Windows.Forms.TreeView();
            this.ppeTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer4 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.ppeTree = new System.Windows.Forms.TreeView();
            this.workersTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer6 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.PPEworkersTreeView = new System.Windows.Forms.TreeView();
            this.expertsTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer5 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.ExpertsTree = new System.Windows.Forms.TreeView();
            this.administrativeTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.adminTree = new System.Windows.Forms.TreeView();
            this.ApealsTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer7 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeAppeals = new System.Windows.Forms.TreeView();
            this.blanksTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer8 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeBlanks = new System.Windows.Forms.TreeView();
            this.resultsTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer9 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeViewResults = new System.Windows.Forms.TreeView();
            this.resultsOpusTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer12 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeViewResultsOpus = new System.Windows.Forms.TreeView();
            this.navBarGroupControlContainer11 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeBlanksOpus = new System.Windows.Forms.TreeView();
            this.blanksOpusTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.certsTab = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer10 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeCerts = new System.Windows.Forms.TreeView();
            this.ExportNavBarItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem4 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem5 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarDatLockDates = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem6 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem7 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem8 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem9 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem10 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem11 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem12 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem13 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem14 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem15 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem17 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem18 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem20 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem21 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem16 = new DevExpress.XtraNavBar.NavBarItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.pContainer = new DevExpress.XtraEditors.XtraScrollableControl();
            this.contentFormToolBar1 = new RBD.Client.Forms.ContentFormToolBar();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).BeginInit();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.navBarGroupControlContainer4.SuspendLayout();
            this.navBarGroupControlContainer6.SuspendLayout();
            this.navBarGroupControlContainer5.SuspendLayout();
            this.navBarGroupControlContainer3.SuspendLayout();
            this.navBarGroupControlContainer7.SuspendLayout();
            this.navBarGroupControlContainer8.SuspendLayout();
            this.navBarGroupControlContainer9.SuspendLayout();
            this.navBarGroupControlContainer12.SuspendLayout();
            this.navBarGroupControlContainer11.SuspendLayout();
            this.navBarGroupControlContainer10.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.pContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // navBarControl2
            // 
            this.navBarControl2.ActiveGroup = this.federalDictionariesTab;
            this.navBarControl2.AllowSelectedLink = true;
            this.navBarControl2.Appearance.Group.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(217)))), ((int)(((byte)(248)))));
            this.navBarControl2.Appearance.Group.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(106)))), ((int)(((byte)(165)))));
            this.navBarControl2.Appearance.Group.ForeColor = System.Drawing.Color.White;
            this.navBarControl2.Appearance.Group.Options.UseBackColor = true;
            this.navBarControl2.Appearance.Group.Options.UseForeColor = true;
            this.navBarControl2.Appearance.GroupHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.navBarControl2.Appearance.GroupHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(106)))), ((int)(((byte)(165)))));
            this.navBarControl2.Appearance.GroupHeader.Options.UseFont = true;
            this.navBarControl2.Appearance.GroupHeader.Options.UseForeColor = true;
            this.navBarControl2.Appearance.LinkHovered.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.navBarControl2.Appearance.LinkHovered.ForeColor = System.Drawing.Color.White;
            this.navBarControl2.Appearance.LinkHovered.Options.UseFont = true;
            this.navBarControl2.Appearance.LinkHovered.Options.UseForeColor = true;
            this.navBarControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.navBarControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl2.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.federalDictionariesTab,
            this.regionDictTab,
            this.participantTab,
            this.ppeTab,
            this.workersTab,
            this.expertsTab,
            this.administrativeTab,
            this.ApealsTab,
            this.blanksTab,
            this.resultsTab,
            this.resultsOpusTab,
            this.blanksOpusTab,
            this.certsTab});
            this.navBarControl2.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem3,
            this.citizenshipNavBarItem,
            this.sWorkerRolesNavBarItem,
            this.navBarItem13,
            this.navBarItem11,
            this.navBarItem7,
            this.navBarItem8,
            this.navBarItem5,
            this.navBarItem9,
            this.navBarItem10,
            this.navBarItem2,
            this.navBarItem6,
            this.ExportNavBarItem,
            this.navBarDatLockDates,
            this.navBarItem12,
            this.navBarItem14,
            this.navBarItem15,
            this.navBarItem17,
            this.navBarItem18,
            this.nbiStreetTypes,
            this.nbiBuildingTypes,
            this.nbiAdressTypes,
            this.navBarItem4,
            this.navBarItem20,
            this.navBarItem21,
            this.navBarItem1,
            this.navBarItem16});
            this.navBarControl2.Location = new System.Drawing.Point(0, 0);
            this.navBarControl2.Margin = new System.Windows.Forms.Padding(4);
            this.navBarControl2.Name = "navBarControl2";
            this.navBarControl2.OptionsNavPane.ExpandedWidth = 226;
            this.navBarControl2.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.navBarControl2.Size = new System.Drawing.Size(226, 606);
            this.navBarControl2.TabIndex = 1;
            this.navBarControl2.Text = "navBarControl2";
            this.navBarControl2.UseDisabledStatePainter = true;
            // 
            // federalDictionariesTab
            // 
            this.federalDictionariesTab.Caption = "Федеральные справочники";
            this.federalDictionariesTab.ImageIndex = 0;
            this.federalDictionariesTab.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiStreetTypes),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiBuildingTypes),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nbiAdressTypes),
            new DevExpress.XtraNavBar.NavBarItemLink(this.citizenshipNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.sWorkerRolesNavBarItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem3)});
            this.federalDictionariesTab.Name = "federalDictionariesTab";
            // 
            // nbiStreetTypes
            // 
            this.nbiStreetTypes.Caption = "Типы улиц";
            this.nbiStreetTypes.ImageIndex = 67;
            this.nbiStreetTypes.Name = "nbiStreetTypes";
            this.nbiStreetTypes.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiStreetTypes_LinkClicked);
            // 
            // nbiBuildingTypes
            // 
            this.nbiBuildingTypes.Caption = "Типы зданий";
            this.nbiBuildingTypes.ImageIndex = 67;
            this.nbiBuildingTypes.Name = "nbiBuildingTypes";
            this.nbiBuildingTypes.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiBuildingTypes_LinkClicked);
            // 
            // nbiAdressTypes
            // 
            this.nbiAdressTypes.Caption = "Типы адресных пунктов";
            this.nbiAdressTypes.ImageIndex = 67;
            this.nbiAdressTypes.Name = "nbiAdressTypes";
            this.nbiAdressTypes.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbiAdressTypes_LinkClicked);
            // 
            // citizenshipNavBarItem
            // 
            this.citizenshipNavBarItem.Caption = "Типы гражданств";
            this.citizenshipNavBarItem.ImageIndex = 51;
            this.citizenshipNavBarItem.Name = "citizenshipNavBarItem";
            this.citizenshipNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.citizenshipNavBarItem_LinkClicked);
            // 
            // sWorkerRolesNavBarItem
            // 
            this.sWorkerRolesNavBarItem.Caption = "Роли работников ППЭ";
            this.sWorkerRolesNavBarItem.ImageIndex = 67;
            this.sWorkerRolesNavBarItem.Name = "sWorkerRolesNavBarItem";
            this.sWorkerRolesNavBarItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.sWorkerRolesNavBarItem_LinkClicked);
            // 
            // navBarItem3
            // 
            this.navBarItem3.Caption = "Субъекты РФ";
            this.navBarItem3.ImageIndex = 37;
            this.navBarItem3.Name = "navBarItem3";
            this.navBarItem3.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem3_LinkClicked);
            // 
            // regionDictTab
            // 
            this.regionDictTab.Caption = "Региональные справочники";
            this.regionDictTab.ContentContainer = this.navBarGroupControlContainer1;
            this.regionDictTab.ImageIndex = 0;
            this.regionDictTab.Name = "regionDictTab";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.regionDictionaryTree);
            this.navBarGroupControlContainer1.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer1.TabIndex = 1;
            // 
            // regionDictionaryTree
            // 
            this.regionDictionaryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regionDictionaryTree.HideSelection = false;
            this.regionDictionaryTree.Location = new System.Drawing.Point(0, 0);
            this.regionDictionaryTree.Margin = new System.Windows.Forms.Padding(4);
            this.regionDictionaryTree.Name = "regionDictionaryTree";
            this.regionDictionaryTree.Size = new System.Drawing.Size(222, 196);
            this.regionDictionaryTree.TabIndex = 0;
            // 
            // participantTab
            // 
            this.participantTab.Caption = "Аттестуемые";
            this.participantTab.ContentContainer = this.navBarGroupControlContainer2;
            this.participantTab.ImageIndex = 13;
            this.participantTab.Name = "participantTab";
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.hierarhyTree);
            this.navBarGroupControlContainer2.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer2.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer2.TabIndex = 2;
            // 
            // hierarhyTree
            // 
            this.hierarhyTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierarhyTree.HideSelection = false;
            this.hierarhyTree.Location = new System.Drawing.Point(0, 0);
            this.hierarhyTree.Margin = new System.Windows.Forms.Padding(4);
            this.hierarhyTree.Name = "hierarhyTree";
            this.hierarhyTree.Size = new System.Drawing.Size(222, 196);
            this.hierarhyTree.TabIndex = 0;
            // 
            // ppeTab
            // 
            this.ppeTab.Caption = "Аттестационные механизмы";
            this.ppeTab.ContentContainer = this.navBarGroupControlContainer4;
            this.ppeTab.ImageIndex = 14;
            this.ppeTab.Name = "ppeTab";
            // 
            // navBarGroupControlContainer4
            // 
            this.navBarGroupControlContainer4.Controls.Add(this.ppeTree);
            this.navBarGroupControlContainer4.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer4.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer4.Name = "navBarGroupControlContainer4";
            this.navBarGroupControlContainer4.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer4.TabIndex = 4;
            // 
            // ppeTree
            // 
            this.ppeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppeTree.HideSelection = false;
            this.ppeTree.Location = new System.Drawing.Point(0, 0);
            this.ppeTree.Margin = new System.Windows.Forms.Padding(4);
            this.ppeTree.Name = "ppeTree";
            this.ppeTree.Size = new System.Drawing.Size(222, 196);
            this.ppeTree.TabIndex = 0;
            // 
            // workersTab
            // 
            this.workersTab.Caption = "Работники ППЭ";
            this.workersTab.ContentContainer = this.navBarGroupControlContainer6;
            this.workersTab.ImageIndex = 67;
            this.workersTab.Name = "workersTab";
            // 
            // navBarGroupControlContainer6
            // 
            this.navBarGroupControlContainer6.Controls.Add(this.PPEworkersTreeView);
            this.navBarGroupControlContainer6.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer6.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer6.Name = "navBarGroupControlContainer6";
            this.navBarGroupControlContainer6.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer6.TabIndex = 5;
            // 
            // PPEworkersTreeView
            // 
            this.PPEworkersTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PPEworkersTreeView.HideSelection = false;
            this.PPEworkersTreeView.Location = new System.Drawing.Point(0, 0);
            this.PPEworkersTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.PPEworkersTreeView.Name = "PPEworkersTreeView";
            this.PPEworkersTreeView.Size = new System.Drawing.Size(222, 196);
            this.PPEworkersTreeView.TabIndex = 1;
            // 
            // expertsTab
            // 
            this.expertsTab.Caption = "Эксперты";
            this.expertsTab.ContentContainer = this.navBarGroupControlContainer5;
            this.expertsTab.ImageIndex = 27;
            this.expertsTab.Name = "expertsTab";
            // 
            // navBarGroupControlContainer5
            // 
            this.navBarGroupControlContainer5.Controls.Add(this.ExpertsTree);
            this.navBarGroupControlContainer5.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer5.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer5.Name = "navBarGroupControlContainer5";
            this.navBarGroupControlContainer5.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer5.TabIndex = 3;
            // 
            // ExpertsTree
            // 
            this.ExpertsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExpertsTree.HideSelection = false;
            this.ExpertsTree.Location = new System.Drawing.Point(0, 0);
            this.ExpertsTree.Margin = new System.Windows.Forms.Padding(4);
            this.ExpertsTree.Name = "ExpertsTree";
            this.ExpertsTree.Size = new System.Drawing.Size(222, 196);
            this.ExpertsTree.TabIndex = 0;
            // 
            // administrativeTab
            // 
            this.administrativeTab.Caption = "Администрирование";
            this.administrativeTab.ContentContainer = this.navBarGroupControlContainer3;
            this.administrativeTab.ImageIndex = 0;
            this.administrativeTab.Name = "administrativeTab";
            // 
            // navBarGroupControlContainer3
            // 
            this.navBarGroupControlContainer3.Controls.Add(this.adminTree);
            this.navBarGroupControlContainer3.Location = new System.Drawing.Point(39, 574);
            this.navBarGroupControlContainer3.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
            this.navBarGroupControlContainer3.Size = new System.Drawing.Size(1822, 54);
            this.navBarGroupControlContainer3.TabIndex = 1;
            // 
            // adminTree
            // 
            this.adminTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminTree.HideSelection = false;
            treeNode12.Name = "Узел0";
            treeNode12.Text = "Передача данных м/у ТОИВ и РЦОИ";
            treeNode13.Name = "Узел3";
            treeNode13.Text = "РЦОИ";
            treeNode14.Name = "Узел2";
            treeNode14.Text = "Принять данные из ТОИВ";
            treeNode15.Name = "Узел1";
            treeNode15.Text = "Передача данных м/у ППЭ и РЦОИ";
            treeNode16.Name = "Узел2";
            treeNode16.Text = "Передача данных м/у РЦОИ и ППЭ (Результаты проведения ГИА)";
            treeNode17.Name = "Узел3";
            treeNode17.Text = "Чтение кодов заданий КИМ-ов";
            treeNode18.ImageIndex = 74;
            treeNode18.Name = "Узел4";
            treeNode18.SelectedImageIndex = 74;
            treeNode18.Text = "Передача данных о рассадке участников";
            treeNode19.ImageIndex = 74;
            treeNode19.Name = "Узел5";
            treeNode19.SelectedImageIndex = 74;
            treeNode19.Text = "Проверка на наличие данных";
            treeNode20.Name = "Узел5";
            treeNode20.Text = "Архивная база данных";
            treeNode21.Name = "Узел6";
            treeNode21.Text = "Журнал работы";
            treeNode22.Name = "Узел7";
            treeNode22.Text = "Администрирование";
            treeNode23.Name = "Узел8";
            treeNode23.Text = "Приложения";
            treeNode24.Name = "Узел1";
            treeNode24.Text = "Справочники";
            treeNode25.Name = "Узел3";
            treeNode25.Text = "Нормативные документы";
            treeNode26.Name = "Узел1";
            treeNode26.Text = "экзаменов РСОИ";
            treeNode27.Name = "Узел2";
            treeNode27.Text = "экзаменов РЦОИ";
            treeNode28.Name = "Узел2";
            treeNode28.Text = "Работа с ДО базами";
            treeNode29.Name = "Узел3";
            treeNode29.Text = "Регионы";
            treeNode30.Name = "Узел6";
            treeNode30.Text = "Субъекты естественных и формальных монополий";
            treeNode31.Name = "Узел7";
            treeNode31.Text = "МОУО";
            treeNode32.Name = "Узел4";
            treeNode32.Text = "Автотранспортные предприятия";
            treeNode33.Name = "Узел0";
            treeNode33.Text = "Зарегистрированные ППЭ";
            treeNode34.Name = "Узел4";
            treeNode34.Text = "Конфликтные ППЭ";
            treeNode35.Name = "Узел1";
            treeNode35.Text = "Аудитории ППЭ";
            treeNode36.Name = "Узел2";
            treeNode36.Text = "Потоки ППЭ";
            treeNode37.Name = "Узел2";
            treeNode37.Text = "Штабы ППЭ";
            treeNode38.Name = "Узел4";
            treeNode38.Text = "Перечень штабов ППЭ";
            treeNode39.Name = "Узел1";
            treeNode39.Text = "Точкии входа-выхода ППЭ ";
            treeNode40.Name = "Узел0";
            treeNode40.Text = "Иерархия ППЭ собственных ГИВЦ проведеня пробных ЕГЭ";
            treeNode41.Name = "Узел1";
            treeNode41.Text = "Менеджмент и партнерство";
            treeNode42.Name = "Узел2";
            treeNode42.Text = "Отравка в ГИВЦ ГХД для печати";
            treeNode43.Name = "Узел3";
            treeNode43.Text = "Журнал работы СДС";
            treeNode44.Name = "Узел8";
            treeNode44.Text = "Выборочно для обработки ЕГЭ";
            treeNode45.Name = "Узел9";
            treeNode45.Text = "Выборочно для обработки ГВЭ";
            treeNode46.Name = "Узел10";
            treeNode46.Text = "Выборочно для обработки ГВЭ-11 (Итоговое сочинение)";
            treeNode47.Name = "Узел11";
            treeNode47.Text = "Ручная разноска по РЦОИ ЕГЭ";
            treeNode48.Name = "Узел3";
            treeNode48.Text = "Экспорт данных в ФЦТ";
            this.adminTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode15,
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode25,
            treeNode28,
            treeNode29,
            treeNode30,
            treeNode31,
            treeNode32,
            treeNode33,
            treeNode34,
            treeNode35,
            treeNode36,
            treeNode37,
            treeNode38,
            treeNode39,
            treeNode40,
            treeNode41,
            treeNode42,
            treeNode43,
            treeNode44,
            treeNode45,
            treeNode46,
            treeNode47,
            treeNode48});
            this.adminTree.Location = new System.Drawing.Point(0, 0);
            this.adminTree.Margin = new System.Windows.Forms.Padding(4);
            this.adminTree.Name = "adminTree";
            this.adminTree.Size = new System.Drawing.Size(1822, 54);
            this.adminTree.TabIndex = 0;
            // 
            // ApealsTab
            // 
            this.ApealsTab.Caption = "Рассмотрение апелляций";
            this.ApealsTab.ContentContainer = this.navBarGroupControlContainer7;
            this.ApealsTab.ImageIndex = 65;
            this.ApealsTab.Name = "ApealsTab";
            // 
            // navBarGroupControlContainer7
            // 
            this.navBarGroupControlContainer7.Controls.Add(this.treeAppeals);
            this.navBarGroupControlContainer7.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer7.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer7.Name = "navBarGroupControlContainer7";
            this.navBarGroupControlContainer7.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer7.TabIndex = 2;
            // 
            // treeAppeals
            // 
            this.treeAppeals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeAppeals.HideSelection = false;
            this.treeAppeals.Location = new System.Drawing.Point(0, 0);
            this.treeAppeals.Margin = new System.Windows.Forms.Padding(4);
            this.treeAppeals.Name = "treeAppeals";
            this.treeAppeals.Size = new System.Drawing.Size(222, 196);
            this.treeAppeals.TabIndex = 0;
            // 
            // blanksTab
            // 
            this.blanksTab.Caption = "Бланки ответов участников ЕГЭ";
            this.blanksTab.ContentContainer = this.navBarGroupControlContainer8;
            this.blanksTab.ImageIndex = 66;
            this.blanksTab.Name = "blanksTab";
            // 
            // navBarGroupControlContainer8
            // 
            this.navBarGroupControlContainer8.Controls.Add(this.treeBlanks);
            this.navBarGroupControlContainer8.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer8.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer8.Name = "navBarGroupControlContainer8";
            this.navBarGroupControlContainer8.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer8.TabIndex = 3;
            // 
            // treeBlanks
            // 
            this.treeBlanks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeBlanks.HideSelection = false;
            this.treeBlanks.Location = new System.Drawing.Point(0, 0);
            this.treeBlanks.Margin = new System.Windows.Forms.Padding(4);
            this.treeBlanks.Name = "treeBlanks";
            this.treeBlanks.Size = new System.Drawing.Size(222, 196);
            this.treeBlanks.TabIndex = 0;
            // 
            // resultsTab
            // 
            this.resultsTab.Caption = "Результаты ЕГЭ";
            this.resultsTab.ContentContainer = this.navBarGroupControlContainer9;
            this.resultsTab.ImageIndex = 67;
            this.resultsTab.Name = "resultsTab";
            // 
            // navBarGroupControlContainer9
            // 
            this.navBarGroupControlContainer9.Controls.Add(this.treeViewResults);
            this.navBarGroupControlContainer9.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer9.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer9.Name = "navBarGroupControlContainer9";
            this.navBarGroupControlContainer9.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer9.TabIndex = 4;
            // 
            // treeViewResults
            // 
            this.treeViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewResults.Location = new System.Drawing.Point(0, 0);
            this.treeViewResults.Margin = new System.Windows.Forms.Padding(4);
            this.treeViewResults.Name = "treeViewResults";
            this.treeViewResults.Size = new System.Drawing.Size(222, 196);
            this.treeViewResults.TabIndex = 0;
            // 
            // resultsOpusTab
            // 
            this.resultsOpusTab.Caption = "Результаты ЕГЭ (Opus)";
            this.resultsOpusTab.ContentContainer = this.navBarGroupControlContainer12;
            this.resultsOpusTab.ImageIndex = 67;
            this.resultsOpusTab.Name = "resultsOpusTab";
            // 
            // navBarGroupControlContainer12
            // 
            this.navBarGroupControlContainer12.Controls.Add(this.treeViewResultsOpus);
            this.navBarGroupControlContainer12.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer12.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer12.Name = "navBarGroupControlContainer12";
            this.navBarGroupControlContainer12.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer12.TabIndex = 6;
            // 
            // treeViewResultsOpus
            // 
            this.treeViewResultsOpus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewResultsOpus.Location = new System.Drawing.Point(0, 0);
            this.treeViewResultsOpus.Margin = new System.Windows.Forms.Padding(4);
            this.treeViewResultsOpus.Name = "treeViewResultsOpus";
            this.treeViewResultsOpus.Size = new System.Drawing.Size(222, 196);
            this.treeViewResultsOpus.TabIndex = 0;
            // 
            // navBarGroupControlContainer11
            // 
            this.navBarGroupControlContainer11.Controls.Add(this.treeBlanksOpus);
            this.navBarGroupControlContainer11.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer11.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer11.Name = "navBarGroupControlContainer11";
            this.navBarGroupControlContainer11.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer11.TabIndex = 7;
            // 
            // treeBlanksOpus
            // 
            this.treeBlanksOpus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeBlanksOpus.HideSelection = false;
            this.treeBlanksOpus.Location = new System.Drawing.Point(0, 0);
            this.treeBlanksOpus.Margin = new System.Windows.Forms.Padding(4);
            this.treeBlanksOpus.Name = "treeBlanksOpus";
            this.treeBlanksOpus.Size = new System.Drawing.Size(222, 196);
            this.treeBlanksOpus.TabIndex = 0;
            // 
            // blanksOpusTab
            // 
            this.blanksOpusTab.Caption = "Бланки ответов участников ЕГЭ (Opus)";
            this.blanksOpusTab.ContentContainer = this.navBarGroupControlContainer11;
            this.blanksOpusTab.ImageIndex = 66;
            this.blanksOpusTab.Name = "blanksOpusTab";
            // 
            // certsTab
            // 
            this.certsTab.Caption = "Свидетельства";
            this.certsTab.ContentContainer = this.navBarGroupControlContainer10;
            this.certsTab.ImageIndex = 65;
            this.certsTab.LinkInterval = 1;
            this.certsTab.Name = "certsTab";
            // 
            // navBarGroupControlContainer10
            // 
            this.navBarGroupControlContainer10.Controls.Add(this.treeCerts);
            this.navBarGroupControlContainer10.Location = new System.Drawing.Point(2, 25);
            this.navBarGroupControlContainer10.Margin = new System.Windows.Forms.Padding(4);
            this.navBarGroupControlContainer10.Name = "navBarGroupControlContainer10";
            this.navBarGroupControlContainer10.Size = new System.Drawing.Size(222, 196);
            this.navBarGroupControlContainer10.TabIndex = 5;
            // 
            // treeCerts
            // 
            this.treeCerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCerts.HideSelection = false;
            this.treeCerts.Location = new System.Drawing.Point(0, 0);
            this.treeCerts.Margin = new System.Windows.Forms.Padding(4);
            this.treeCerts.Name = "treeCerts";
            this.treeCerts.Size = new System.Drawing.Size(222, 196);
            this.treeCerts.TabIndex = 0;
            // 
            // ExportNavBarItem
            // 
            this.ExportNavBarItem.Caption = "Экспорт в ФИС ФРДО";
            this.ExportNavBarItem.ImageIndex = 51;
            this.ExportNavBarItem.Name = "ExportNavBarItem";
            // 
            // navBarItem2
            // 
            this.navBarItem2.Caption = "Экспорт в Opus";
            this.navBarItem2.ImageIndex = 51;
            this.navBarItem2.Name = "navBarItem2";
            this.navBarItem2.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem2_LinkClicked);
            // 
            // navBarItem4
            // 
            this.navBarItem4.Caption = "Сдившие ЕГЭ";
            this.navBarItem4.ImageIndex = 51;
            this.navBarItem4.Name = "navBarItem4";
            this.navBarItem4.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem4_LinkClicked);
            // 
            // navBarItem5
            // 
            this.navBarItem5.Caption = "Статистика";
            this.navBarItem5.ImageIndex = 51;
            this.navBarItem5.Name = "navBarItem5";
            this.navBarItem5.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem5_LinkClicked);
            // 
            // navBarDatLockDates
            // 
            this.navBarDatLockDates.Caption = "Блокировка по дате";
            this.navBarDatLockDates.ImageIndex = 51;
            this.navBarDatLockDates.Name = "navBarDatLockDates";
            this.navBarDatLockDates.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarDatLockDates_LinkClicked);
            // 
            // navBarItem6
            // 
            this.navBarItem6.Caption = "Субъекты в обработке";
            this.navBarItem6.ImageIndex = 51;
            this.navBarItem6.Name = "navBarItem6";
            this.navBarItem6.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem6_LinkClicked);
            // 
            // navBarItem7
            // 
            this.navBarItem7.Caption = "ИФНС";
            this.navBarItem7.ImageIndex = 67;
            this.navBarItem7.Name = "navBarItem7";
            this.navBarItem7.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem7_LinkClicked);
            // 
            // navBarItem8
            // 
            this.navBarItem8.Caption = "Почтовые отделения";
            this.navBarItem8.ImageIndex = 67;
            this.navBarItem8.Name = "navBarItem8";
            this.navBarItem8.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem8_LinkClicked);
            // 
            // navBarItem9
            // 
            this.navBarItem9.Caption = "ЗАГСы";
            this.navBarItem9.ImageIndex = 67;
            this.navBarItem9.Name = "navBarItem9";
            this.navBarItem9.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem9_LinkClicked);
            // 
            // navBarItem10
            // 
            this.navBarItem10.Caption = "Образовательные учреждения на территории РФ";
            this.navBarItem10.ImageIndex = 67;
            this.navBarItem10.Name = "navBarItem10";
            this.navBarItem10.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem10_LinkClicked);
            // 
            // navBarItem11
            // 
            this.navBarItem11.Caption = "Типы образовательных учреждений";
            this.navBarItem11.ImageIndex = 51;
            this.navBarItem11.Name = "navBarItem11";
            this.navBarItem11.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem11_LinkClicked);
            // 
            // navBarItem12
            // 
            this.navBarItem12.Caption = "Учебные дисциплины";
            this.navBarItem12.ImageIndex = 51;
            this.navBarItem12.Name = "navBarItem12";
            this.navBarItem12.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem12_LinkClicked);
            // 
            // navBarItem13
            // 
            this.navBarItem13.Caption = "Ведомства, выдавшие документы об образовательном уровне";
            this.navBarItem13.ImageIndex = 51;
            this.navBarItem13.Name = "navBarItem13";
            this.navBarItem13.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem13_LinkClicked);
            // 
            // navBarItem14
            // 
            this.navBarItem14.Caption = "ФСИН";
            this.navBarItem14.ImageIndex = 67;
            this.navBarItem14.Name = "navBarItem14";
            this.navBarItem14.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem14_LinkClicked);
            // 
            // navBarItem15
            // 
            this.navBarItem15.Caption = "Военкоматы";
            this.navBarItem15.ImageIndex = 67;
            this.navBarItem15.Name = "navBarItem15";
            this.navBarItem15.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem15_LinkClicked);
            // 
            // navBarItem17
            // 
            this.navBarItem17.Caption = "Федеральные ОУ";
            this.navBarItem17.ImageIndex = 67;
            this.navBarItem17.Name = "navBarItem17";
            this.navBarItem17.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem17_LinkClicked);
            // 
            // navBarItem18
            // 
            this.navBarItem18.Caption = "Других Минобразований";
            this.navBarItem18.ImageIndex = 67;
            this.navBarItem18.Name = "navBarItem18";
            // 
            // navBarItem20
            // 
            this.navBarItem20.Caption = "Рабочие для видеонаблюдения (web)";
            this.navBarItem20.ImageIndex = 67;
            this.navBarItem20.Name = "navBarItem20";
            this.navBarItem20.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem20_LinkClicked);
            // 
            // navBarItem21
            // 
            this.navBarItem21.Caption = "Архивираванные рабочие для видеонаблюдения (web)";
            this.navBarItem21.ImageIndex = 67;
            this.navBarItem21.Name = "navBarItem21";
            this.navBarItem21.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem21_LinkClicked);
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "Учебные заведения РФ с признаком ДОУ";
            this.navBarItem1.ImageIndex = 67;
            this.navBarItem1.Name = "navBarItem1";
            this.navBarItem1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem1_LinkClicked);
            // 
            // navBarItem16
            // 
            this.navBarItem16.Caption = "Экспорт в ФИС ФРДО Плюс";
            this.navBarItem16.ImageIndex = 51;
            this.navBarItem16.Name = "navBarItem16";
            this.navBarItem16.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem16_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.navBarControl2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 608);
            this.panel1.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.AutoScroll = true;
            this.toolStripContainer1.AutoSize = true;
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pContainer);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.contentFormToolBar1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1024, 555);
            this.toolStripContainer1.Location = new System.Drawing.Point(228, 0);
            this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1024, 608);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // pContainer
            // 
            this.pContainer.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(210)))), ((int)(((byte)(235)))));
            this.pContainer.Appearance.Options.UseBackColor = true;
            this.pContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pContainer.Location = new System.Drawing.Point(0, 0);
            this.pContainer.Margin = new System.Windows.Forms.Padding(4);
            this.pContainer.Name = "pContainer";
            this.pContainer.Size = new System.Drawing.Size(1024, 555);
            this.pContainer.TabIndex = 0;
            // 
            // contentFormToolBar1
            // 
            this.contentFormToolBar1.AutoSize = false;
            this.contentFormToolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.contentFormToolBar1.Location = new System.Drawing.Point(0, 0);
            this.contentFormToolBar1.Name = "contentFormToolBar1";
            this.contentFormToolBar1.Size = new System.Drawing.Size(1024, 25);
            this.contentFormToolBar1.TabIndex = 0;
            // 
            // ContentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1252, 608);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ContentForm";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Работа с данными о государственной (итоговой) аттестации выпускников IX, XI классов, прм, тспо";
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl2)).EndInit();
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.navBarGroupControlContainer4.ResumeLayout(false);
            this.navBarGroupControlContainer6.ResumeLayout(false);
            this.navBarGroupControlContainer5.ResumeLayout(false);
            this.navBarGroupControlContainer3.ResumeLayout(false);
            this.navBarGroupControlContainer7.ResumeLayout(false);
            this.navBarGroupControlContainer8.ResumeLayout(false);
            this.navBarGroupControlContainer9.ResumeLayout(false);
            this.navBarGroupControlContainer12.ResumeLayout(false);
            this.navBarGroupControlContainer11.ResumeLayout(false);
            this.navBarGroupControlContainer10.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.pContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraNavBar.NavBarControl navBarControl2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DevExpress.XtraNavBar.NavBarGroup regionDictTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private System.Windows.Forms.TreeView regionDictionaryTree;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private System.Windows.Forms.TreeView hierarhyTree;
        private DevExpress.XtraNavBar.NavBarGroup participantTab;
        private DevExpress.XtraNavBar.NavBarGroup federalDictionariesTab;
        private DevExpress.XtraNavBar.NavBarItem ExportNavBarItem;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem5;
        private DevExpress.XtraNavBar.NavBarItem navBarDatLockDates;
        private DevExpress.XtraNavBar.NavBarItem navBarItem6;
        private DevExpress.XtraNavBar.NavBarItem navBarItem7;
        private DevExpress.XtraNavBar.NavBarItem navBarItem8;
        private DevExpress.XtraNavBar.NavBarItem navBarItem9;
        private DevExpress.XtraNavBar.NavBarItem navBarItem10;
        private DevExpress.XtraNavBar.NavBarItem navBarItem11;
        private DevExpress.XtraNavBar.NavBarItem navBarItem12;
        private DevExpress.XtraNavBar.NavBarItem navBarItem13;
        private DevExpress.XtraNavBar.NavBarGroup administrativeTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer3;
        private System.Windows.Forms.TreeView adminTree;
        private DevExpress.XtraNavBar.NavBarItem navBarItem14;
        private DevExpress.XtraNavBar.NavBarItem navBarItem15;
        private DevExpress.XtraNavBar.NavBarItem navBarItem17;
        private DevExpress.XtraNavBar.NavBarItem navBarItem18;
        private DevExpress.XtraNavBar.NavBarGroup expertsTab;
        private DevExpress.XtraNavBar.NavBarGroup ppeTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer4;
        private System.Windows.Forms.TreeView ppeTree;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer5;
        private System.Windows.Forms.TreeView ExpertsTree;
        private DevExpress.XtraNavBar.NavBarGroup workersTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer6;
        private System.Windows.Forms.TreeView PPEworkersTreeView;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarItem navBarItem20;
        private DevExpress.XtraNavBar.NavBarItem navBarItem21;
        private DevExpress.XtraEditors.XtraScrollableControl pContainer;
        private DevExpress.XtraNavBar.NavBarGroup ApealsTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer7;
        private System.Windows.Forms.TreeView treeAppeals;
        private DevExpress.XtraNavBar.NavBarGroup blanksTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer8;
        private System.Windows.Forms.TreeView treeBlanks;
        private DevExpress.XtraNavBar.NavBarGroup resultsTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer9;
        private System.Windows.Forms.TreeView treeViewResults;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer10;
        private System.Windows.Forms.TreeView treeCerts;
        private DevExpress.XtraNavBar.NavBarGroup certsTab;
        private ContentFormToolBar contentFormToolBar1;
        private DevExpress.XtraNavBar.NavBarItem citizenshipNavBarItem;
        private DevExpress.XtraNavBar.NavBarItem nbiStreetTypes;
        private DevExpress.XtraNavBar.NavBarItem nbiBuildingTypes;
        private DevExpress.XtraNavBar.NavBarItem nbiAdressTypes;
        private DevExpress.XtraNavBar.NavBarGroup resultsOpusTab;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer12;
        private System.Windows.Forms.TreeView treeViewResultsOpus;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer11;
        private System.Windows.Forms.TreeView treeBlanksOpus;
        private DevExpress.XtraNavBar.NavBarGroup blanksOpusTab;
        private DevExpress.XtraNavBar.NavBarItem sWorkerRolesNavBarItem;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem16;

    }
}
