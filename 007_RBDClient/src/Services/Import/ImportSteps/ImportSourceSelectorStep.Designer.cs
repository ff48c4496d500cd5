 namespace RBD.Client.Services.Import.ImportSteps {
    partial class ImportSourceSelectorStep {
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnl_ExamDates = new System.Windows.Forms.Panel();
            this.cb_ExamDates = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.pnl_Selections = new System.Windows.Forms.Panel();
            this.pnl_ImportPlanning = new System.Windows.Forms.Panel();
            this.cb_Waves = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_ImportPlanning = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.pnl_Correction = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_AuditoriumsCorrection = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.pnl_Duplicate = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.lookUpDoubleCheckType = new DevExpress.XtraEditors.LookUpEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pnl_AppVersionInfo = new System.Windows.Forms.Panel();
            this.lbl_VersionError = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.lbl_DbVersion = new System.Windows.Forms.Label();
            this.lbl_AppVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_DeleteImportedFilesAfterComplete = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.lbl_IncludeSubfoldersInfo = new System.Windows.Forms.Label();
            this.cb_WithSubfolders = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_path = new DevExpress.XtraEditors.TextEdit();
            this.bt_path = new System.Windows.Forms.Button();
            this.currentFile = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnl_ExamDates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).BeginInit();
            this.pnl_Selections.SuspendLayout();
            this.pnl_ImportPlanning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ImportPlanning.Properties)).BeginInit();
            this.pnl_Correction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AuditoriumsCorrection.Properties)).BeginInit();
            this.pnl_Duplicate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDoubleCheckType.Properties)).BeginInit();
            this.pnl_AppVersionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeleteImportedFilesAfterComplete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithSubfolders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_path.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.currentFile);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(845, 658);
            this.panel1.TabIndex = 8;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.pnl_AppVersionInfo);
            this.panel3.Controls.Add(this.cb_DeleteImportedFilesAfterComplete);
            this.panel3.Controls.Add(this.lbl_IncludeSubfoldersInfo);
            this.panel3.Controls.Add(this.cb_WithSubfolders);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.tb_path);
            this.panel3.Controls.Add(this.bt_path);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(845, 658);
            this.panel3.TabIndex = 19;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pnl_ExamDates);
            this.panel4.Controls.Add(this.pnl_Selections);
            this.panel4.Controls.Add(this.pnl_Correction);
            this.panel4.Controls.Add(this.pnl_Duplicate);
            this.panel4.Controls.Add(this.label10);
            this.panel4.ForeColor = System.Drawing.Color.Black;
            this.panel4.Location = new System.Drawing.Point(20, 87);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(593, 440);
            this.panel4.TabIndex = 11;
            // 
            // pnl_ExamDates
            // 
            this.pnl_ExamDates.Controls.Add(this.cb_ExamDates);
            this.pnl_ExamDates.Controls.Add(this.label3);
            this.pnl_ExamDates.ForeColor = System.Drawing.Color.Black;
            this.pnl_ExamDates.Location = new System.Drawing.Point(28, 58);
            this.pnl_ExamDates.Name = "pnl_ExamDates";
            this.pnl_ExamDates.Size = new System.Drawing.Size(485, 118);
            this.pnl_ExamDates.TabIndex = 15;
            // 
            // cb_ExamDates
            // 
            this.cb_ExamDates.EditValue = "";
            this.cb_ExamDates.Location = new System.Drawing.Point(7, 75);
            this.cb_ExamDates.Name = "cb_ExamDates";
            this.cb_ExamDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ExamDates.Properties.DropDownRows = 8;
            this.cb_ExamDates.Properties.NullText = "";
            this.cb_ExamDates.Properties.ShowFooter = false;
            this.cb_ExamDates.Properties.ShowHeader = false;
            this.cb_ExamDates.Size = new System.Drawing.Size(439, 20);
            this.cb_ExamDates.TabIndex = 13;
            this.cb_ExamDates.ToolTip = "Выберите дату экзамена для импорта ...";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(327, 30);
            this.label3.TabIndex = 12;
            this.label3.Text = "Выберите дату экзамена, по которой необходимо импортировать планирование из ППЭ:";
            // 
            // pnl_Selections
            // 
            this.pnl_Selections.Controls.Add(this.pnl_ImportPlanning);
            this.pnl_Selections.Controls.Add(this.cb_ImportPlanning);
            this.pnl_Selections.ForeColor = System.Drawing.Color.Black;
            this.pnl_Selections.Location = new System.Drawing.Point(28, 58);
            this.pnl_Selections.Name = "pnl_Selections";
            this.pnl_Selections.Size = new System.Drawing.Size(485, 118);
            this.pnl_Selections.TabIndex = 13;
            // 
            // pnl_ImportPlanning
            // 
            this.pnl_ImportPlanning.Controls.Add(this.cb_Waves);
            this.pnl_ImportPlanning.Controls.Add(this.label2);
            this.pnl_ImportPlanning.Location = new System.Drawing.Point(3, 40);
            this.pnl_ImportPlanning.Name = "pnl_ImportPlanning";
            this.pnl_ImportPlanning.Size = new System.Drawing.Size(366, 64);
            this.pnl_ImportPlanning.TabIndex = 10;
            // 
            // cb_Waves
            // 
            this.cb_Waves.Location = new System.Drawing.Point(3, 35);
            this.cb_Waves.Name = "cb_Waves";
            this.cb_Waves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Waves.Properties.DropDownRows = 8;
            this.cb_Waves.Properties.SelectAllItemCaption = "Выбрать все";
            this.cb_Waves.Properties.ShowButtons = false;
            this.cb_Waves.Size = new System.Drawing.Size(324, 20);
            this.cb_Waves.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 30);
            this.label2.TabIndex = 1;
            this.label2.Text = "Выберите этап, по которому необходимо импортировать планирование:";
            // 
            // cb_ImportPlanning
            // 
            this.cb_ImportPlanning.Description = "* Искать файлы импорта во вложенных папках";
            this.cb_ImportPlanning.EditValue = true;
            this.cb_ImportPlanning.Location = new System.Drawing.Point(4, 13);
            this.cb_ImportPlanning.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ImportPlanning.Name = "cb_ImportPlanning";
            this.cb_ImportPlanning.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cb_ImportPlanning.Properties.Appearance.Options.UseFont = true;
            this.cb_ImportPlanning.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_ImportPlanning.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ImportPlanning.Properties.Caption = "Импорт планирования";
            this.cb_ImportPlanning.Size = new System.Drawing.Size(236, 24);
            this.cb_ImportPlanning.TabIndex = 9;
            // 
            // pnl_Correction
            // 
            this.pnl_Correction.Controls.Add(this.linkLabel1);
            this.pnl_Correction.Controls.Add(this.label4);
            this.pnl_Correction.Controls.Add(this.cb_AuditoriumsCorrection);
            this.pnl_Correction.Location = new System.Drawing.Point(28, 182);
            this.pnl_Correction.Name = "pnl_Correction";
            this.pnl_Correction.Size = new System.Drawing.Size(485, 92);
            this.pnl_Correction.TabIndex = 12;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(277, 55);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(84, 13);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "см. подробнее.";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label4.Location = new System.Drawing.Point(4, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(444, 28);
            this.label4.TabIndex = 12;
            this.label4.Text = "* При установленном параметре происходит коррекция аудиторного фонда ППЭ загружаем" +
    "ых данных импорта с БД РЦОИ.";
            // 
            // cb_AuditoriumsCorrection
            // 
            this.cb_AuditoriumsCorrection.Description = "* При установленном параметре происходит коррекция аудиторного фонда ППЭ загружаем" +
    "ых данных импорта с БД РЦОИ";
            this.cb_AuditoriumsCorrection.EditValue = true;
            this.cb_AuditoriumsCorrection.Location = new System.Drawing.Point(5, 18);
            this.cb_AuditoriumsCorrection.Margin = new System.Windows.Forms.Padding(0);
            this.cb_AuditoriumsCorrection.Name = "cb_AuditoriumsCorrection";
            this.cb_AuditoriumsCorrection.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.cb_AuditoriumsCorrection.Properties.Appearance.Options.UseFont = true;
            this.cb_AuditoriumsCorrection.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_AuditoriumsCorrection.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_AuditoriumsCorrection.Properties.Caption = "Коррекция аудиторного фонда ППЭ";
            this.cb_AuditoriumsCorrection.Size = new System.Drawing.Size(425, 24);
            this.cb_AuditoriumsCorrection.TabIndex = 11;
            // 
            // pnl_Duplicate
            // 
            this.pnl_Duplicate.Controls.Add(this.label9);
            this.pnl_Duplicate.Controls.Add(this.lookUpDoubleCheckType);
            this.pnl_Duplicate.Controls.Add(this.label8);
            this.pnl_Duplicate.Controls.Add(this.label7);
            this.pnl_Duplicate.Location = new System.Drawing.Point(28, 280);
            this.pnl_Duplicate.Name = "pnl_Duplicate";
            this.pnl_Duplicate.Size = new System.Drawing.Size(485, 139);
            this.pnl_Duplicate.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(449, 32);
            this.label9.TabIndex = 13;
            this.label9.Text = "*Для Работников ППЭ и Экспертов вместо даты рождения проверяется год рождения.";
            // 
            // lookUpDoubleCheckType
            // 
            this.lookUpDoubleCheckType.EditValue = "";
            this.lookUpDoubleCheckType.Location = new System.Drawing.Point(7, 70);
            this.lookUpDoubleCheckType.Name = "lookUpDoubleCheckType";
            this.lookUpDoubleCheckType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpDoubleCheckType.Properties.DropDownRows = 8;
            this.lookUpDoubleCheckType.Properties.NullText = "";
            this.lookUpDoubleCheckType.Properties.ShowFooter = false;
            this.lookUpDoubleCheckType.Properties.ShowHeader = false;
            this.lookUpDoubleCheckType.Size = new System.Drawing.Size(439, 20);
            this.lookUpDoubleCheckType.TabIndex = 12;
            this.lookUpDoubleCheckType.ToolTip = "Выберите дату экзамена для импорта ...";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(4, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(449, 32);
            this.label8.TabIndex = 2;
            this.label8.Text = "Выберите параметры, по которым необходимо проводить контроль дублей Участников ГИ" +
    "А(ЕГЭ), Работников ППЭ, Экспертов:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(3, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(153, 19);
            this.label7.TabIndex = 1;
            this.label7.Text = "Контроль дублей";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(17, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(202, 22);
            this.label10.TabIndex = 2;
            this.label10.Text = "Параметры импорта";
            // 
            // pnl_AppVersionInfo
            // 
            this.pnl_AppVersionInfo.Controls.Add(this.lbl_VersionError);
            this.pnl_AppVersionInfo.Controls.Add(this.linkLabel2);
            this.pnl_AppVersionInfo.Controls.Add(this.lbl_DbVersion);
            this.pnl_AppVersionInfo.Controls.Add(this.lbl_AppVersion);
            this.pnl_AppVersionInfo.Controls.Add(this.label6);
            this.pnl_AppVersionInfo.Controls.Add(this.label5);
            this.pnl_AppVersionInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_AppVersionInfo.Location = new System.Drawing.Point(0, 558);
            this.pnl_AppVersionInfo.Name = "pnl_AppVersionInfo";
            this.pnl_AppVersionInfo.Size = new System.Drawing.Size(845, 100);
            this.pnl_AppVersionInfo.TabIndex = 9;
            // 
            // lbl_VersionError
            // 
            this.lbl_VersionError.AutoSize = true;
            this.lbl_VersionError.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbl_VersionError.ForeColor = System.Drawing.Color.Red;
            this.lbl_VersionError.Location = new System.Drawing.Point(12, 75);
            this.lbl_VersionError.Name = "lbl_VersionError";
            this.lbl_VersionError.Size = new System.Drawing.Size(410, 16);
            this.lbl_VersionError.TabIndex = 15;
            this.lbl_VersionError.Text = "Внимание! Необходимо выполнить обновление программы!";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(12, 54);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(127, 13);
            this.linkLabel2.TabIndex = 14;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Обновление программы";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // lbl_DbVersion
            // 
            this.lbl_DbVersion.AutoSize = true;
            this.lbl_DbVersion.Location = new System.Drawing.Point(109, 30);
            this.lbl_DbVersion.Name = "lbl_DbVersion";
            this.lbl_DbVersion.Size = new System.Drawing.Size(0, 13);
            this.lbl_DbVersion.TabIndex = 4;
            // 
            // lbl_AppVersion
            // 
            this.lbl_AppVersion.AutoSize = true;
            this.lbl_AppVersion.Location = new System.Drawing.Point(109, 12);
            this.lbl_AppVersion.Name = "lbl_AppVersion";
            this.lbl_AppVersion.Size = new System.Drawing.Size(0, 13);
            this.lbl_AppVersion.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Версия БД:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Версия клиента:";
            // 
            // cb_DeleteImportedFilesAfterComplete
            // 
            this.cb_DeleteImportedFilesAfterComplete.Description = "";
            this.cb_DeleteImportedFilesAfterComplete.EditValue = true;
            this.cb_DeleteImportedFilesAfterComplete.Location = new System.Drawing.Point(291, -3);
            this.cb_DeleteImportedFilesAfterComplete.Margin = new System.Windows.Forms.Padding(0);
            this.cb_DeleteImportedFilesAfterComplete.Name = "cb_DeleteImportedFilesAfterComplete";
            this.cb_DeleteImportedFilesAfterComplete.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_DeleteImportedFilesAfterComplete.Properties.Appearance.Options.UseFont = true;
            this.cb_DeleteImportedFilesAfterComplete.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_DeleteImportedFilesAfterComplete.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_DeleteImportedFilesAfterComplete.Properties.Caption = "Переносить импортированные файлы в папку Imported";
            this.cb_DeleteImportedFilesAfterComplete.Size = new System.Drawing.Size(425, 19);
            this.cb_DeleteImportedFilesAfterComplete.TabIndex = 4;
            // 
            // lbl_IncludeSubfoldersInfo
            // 
            this.lbl_IncludeSubfoldersInfo.AutoSize = true;
            this.lbl_IncludeSubfoldersInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbl_IncludeSubfoldersInfo.Location = new System.Drawing.Point(17, 69);
            this.lbl_IncludeSubfoldersInfo.Name = "lbl_IncludeSubfoldersInfo";
            this.lbl_IncludeSubfoldersInfo.Size = new System.Drawing.Size(249, 13);
            this.lbl_IncludeSubfoldersInfo.TabIndex = 4;
            this.lbl_IncludeSubfoldersInfo.Text = "* Искать файлы импорта во вложенных папках";
            // 
            // cb_WithSubfolders
            // 
            this.cb_WithSubfolders.Description = "* Искать файлы импорта во вложенных папках";
            this.cb_WithSubfolders.EditValue = true;
            this.cb_WithSubfolders.Location = new System.Drawing.Point(0, 50);
            this.cb_WithSubfolders.Margin = new System.Windows.Forms.Padding(0);
            this.cb_WithSubfolders.Name = "cb_WithSubfolders";
            this.cb_WithSubfolders.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_WithSubfolders.Properties.Appearance.Options.UseFont = true;
            this.cb_WithSubfolders.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_WithSubfolders.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_WithSubfolders.Properties.Caption = "Включая вложенные папки";
            this.cb_WithSubfolders.Size = new System.Drawing.Size(425, 19);
            this.cb_WithSubfolders.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(287, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Выберите папку, в которой находятся файлы импорта";
            // 
            // tb_path
            // 
            this.tb_path.AllowDrop = true;
            this.tb_path.Location = new System.Drawing.Point(0, 27);
            this.tb_path.Name = "tb_path";
            this.tb_path.Size = new System.Drawing.Size(684, 20);
            this.tb_path.TabIndex = 1;
            // 
            // bt_path
            // 
            this.bt_path.Location = new System.Drawing.Point(690, 26);
            this.bt_path.Name = "bt_path";
            this.bt_path.Size = new System.Drawing.Size(26, 20);
            this.bt_path.TabIndex = 2;
            this.bt_path.Text = "...";
            this.bt_path.UseVisualStyleBackColor = true;
            this.bt_path.Click += new System.EventHandler(this.bt_path_Click);
            // 
            // currentFile
            // 
            this.currentFile.AutoSize = true;
            this.currentFile.Location = new System.Drawing.Point(299, 77);
            this.currentFile.Name = "currentFile";
            this.currentFile.Size = new System.Drawing.Size(0, 13);
            this.currentFile.TabIndex = 0;
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.dat";
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ImportSourceSelectorStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ImportSourceSelectorStep";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(865, 678);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnl_ExamDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).EndInit();
            this.pnl_Selections.ResumeLayout(false);
            this.pnl_ImportPlanning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ImportPlanning.Properties)).EndInit();
            this.pnl_Correction.ResumeLayout(false);
            this.pnl_Correction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AuditoriumsCorrection.Properties)).EndInit();
            this.pnl_Duplicate.ResumeLayout(false);
            this.pnl_Duplicate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpDoubleCheckType.Properties)).EndInit();
            this.pnl_AppVersionInfo.ResumeLayout(false);
            this.pnl_AppVersionInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_DeleteImportedFilesAfterComplete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_WithSubfolders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_path.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label currentFile;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnl_ExamDates;
        private DevExpress.XtraEditors.LookUpEdit cb_ExamDates;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnl_Selections;
        private System.Windows.Forms.Panel pnl_ImportPlanning;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cb_Waves;
        private System.Windows.Forms.Label label2;
        private Common.Controls.InteractiveCheckBox cb_ImportPlanning;
        private System.Windows.Forms.Panel pnl_Correction;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label4;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_AuditoriumsCorrection;
        private System.Windows.Forms.Panel pnl_Duplicate;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.LookUpEdit lookUpDoubleCheckType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnl_AppVersionInfo;
        private System.Windows.Forms.Label lbl_VersionError;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Label lbl_DbVersion;
        private System.Windows.Forms.Label lbl_AppVersion;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_DeleteImportedFilesAfterComplete;
        private System.Windows.Forms.Label lbl_IncludeSubfoldersInfo;
        private RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox cb_WithSubfolders;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit tb_path;
        private System.Windows.Forms.Button bt_path;
    }
}
