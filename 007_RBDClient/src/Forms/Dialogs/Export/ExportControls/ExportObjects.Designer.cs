using RBD.Client.Services.Import.Common.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.Export.ExportControls
{
    partial class ExportObjects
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gb_SborChecks = new DevExpress.XtraEditors.GroupControl();
            this.exportPath = new DevExpress.XtraEditors.TextEdit();
            this.bt_path = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_PlanningChecks = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_ExamsInfo = new System.Windows.Forms.Label();
            this.btn_ChangeExams = new DevExpress.XtraEditors.SimpleButton();
            this.browseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.cb_GroupByArea = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_SectionByArea = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_CorrectedExport = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_BlockTypeSelection = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_Experts = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEWorkers = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_Participants = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPE = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PlanningData = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_ParticipantsPlanning = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_AuditoriumsPlanning = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            this.cb_PPEWorkersPlanning = new RBD.Client.Services.Import.Common.Controls.InteractiveCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_SborChecks)).BeginInit();
            this.gb_SborChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_PlanningChecks)).BeginInit();
            this.gb_PlanningChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_GroupByArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SectionByArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_CorrectedExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_BlockTypeSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Experts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWorkers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Participants.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PlanningData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantsPlanning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AuditoriumsPlanning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWorkersPlanning.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cb_GroupByArea);
            this.panelControl1.Controls.Add(this.cb_SectionByArea);
            this.panelControl1.Controls.Add(this.cb_CorrectedExport);
            this.panelControl1.Controls.Add(this.cb_BlockTypeSelection);
            this.panelControl1.Controls.Add(this.gb_SborChecks);
            this.panelControl1.Controls.Add(this.exportPath);
            this.panelControl1.Controls.Add(this.bt_path);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.gb_PlanningChecks);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(832, 196);
            this.panelControl1.TabIndex = 0;
            // 
            // gb_SborChecks
            // 
            this.gb_SborChecks.Controls.Add(this.cb_Experts);
            this.gb_SborChecks.Controls.Add(this.cb_PPEWorkers);
            this.gb_SborChecks.Controls.Add(this.cb_Participants);
            this.gb_SborChecks.Controls.Add(this.cb_PPE);
            this.gb_SborChecks.Location = new System.Drawing.Point(1, 41);
            this.gb_SborChecks.Name = "gb_SborChecks";
            this.gb_SborChecks.Padding = new System.Windows.Forms.Padding(5);
            this.gb_SborChecks.Size = new System.Drawing.Size(166, 109);
            this.gb_SborChecks.TabIndex = 16;
            this.gb_SborChecks.Text = "Данные сбора";
            // 
            // exportPath
            // 
            this.exportPath.Location = new System.Drawing.Point(1, 16);
            this.exportPath.Name = "exportPath";
            this.exportPath.Size = new System.Drawing.Size(606, 20);
            this.exportPath.TabIndex = 5;
            // 
            // bt_path
            // 
            this.bt_path.Location = new System.Drawing.Point(613, 16);
            this.bt_path.Name = "bt_path";
            this.bt_path.Size = new System.Drawing.Size(24, 20);
            this.bt_path.TabIndex = 6;
            this.bt_path.Text = "...";
            this.bt_path.UseVisualStyleBackColor = true;
            this.bt_path.Click += new System.EventHandler(this.bt_path_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(204, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Выберите папку для экспорта файлов:";
            // 
            // gb_PlanningChecks
            // 
            this.gb_PlanningChecks.Controls.Add(this.cb_PlanningData);
            this.gb_PlanningChecks.Controls.Add(this.label4);
            this.gb_PlanningChecks.Controls.Add(this.lbl_ExamsInfo);
            this.gb_PlanningChecks.Controls.Add(this.cb_ParticipantsPlanning);
            this.gb_PlanningChecks.Controls.Add(this.btn_ChangeExams);
            this.gb_PlanningChecks.Controls.Add(this.cb_AuditoriumsPlanning);
            this.gb_PlanningChecks.Controls.Add(this.cb_PPEWorkersPlanning);
            this.gb_PlanningChecks.Location = new System.Drawing.Point(173, 41);
            this.gb_PlanningChecks.Name = "gb_PlanningChecks";
            this.gb_PlanningChecks.Padding = new System.Windows.Forms.Padding(5);
            this.gb_PlanningChecks.Size = new System.Drawing.Size(464, 109);
            this.gb_PlanningChecks.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(216, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(232, 29);
            this.label4.TabIndex = 9;
            this.label4.Text = "ВНИМАНИЕ! Данные по прошедшим экзаменам не экспортируются";
            // 
            // lbl_ExamsInfo
            // 
            this.lbl_ExamsInfo.AutoSize = true;
            this.lbl_ExamsInfo.Location = new System.Drawing.Point(216, 26);
            this.lbl_ExamsInfo.Name = "lbl_ExamsInfo";
            this.lbl_ExamsInfo.Size = new System.Drawing.Size(122, 13);
            this.lbl_ExamsInfo.TabIndex = 7;
            this.lbl_ExamsInfo.Text = "Экзамены, выбрано: 0";
            // 
            // btn_ChangeExams
            // 
            this.btn_ChangeExams.Location = new System.Drawing.Point(214, 43);
            this.btn_ChangeExams.Margin = new System.Windows.Forms.Padding(10);
            this.btn_ChangeExams.Name = "btn_ChangeExams";
            this.btn_ChangeExams.Padding = new System.Windows.Forms.Padding(10);
            this.btn_ChangeExams.Size = new System.Drawing.Size(234, 21);
            this.btn_ChangeExams.TabIndex = 6;
            this.btn_ChangeExams.Text = "Изменить состав экзаменов для экспорта";
            this.btn_ChangeExams.Click += new System.EventHandler(this.btn_ChangeExams_Click);
            // 
            // browseFolder
            // 
            this.browseFolder.SelectedPath = "C:\\";
            // 
            // cb_GroupByArea
            // 
            this.cb_GroupByArea.Description = "";
            this.cb_GroupByArea.Location = new System.Drawing.Point(132, 172);
            this.cb_GroupByArea.Margin = new System.Windows.Forms.Padding(0);
            this.cb_GroupByArea.Name = "cb_GroupByArea";
            this.cb_GroupByArea.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_GroupByArea.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_GroupByArea.Properties.Caption = "Группировка АТЕ из одного МСУ в один файл";
            this.cb_GroupByArea.Size = new System.Drawing.Size(428, 19);
            this.cb_GroupByArea.TabIndex = 21;
            // 
            // cb_SectionByArea
            // 
            this.cb_SectionByArea.Description = "";
            this.cb_SectionByArea.Location = new System.Drawing.Point(6, 172);
            this.cb_SectionByArea.Margin = new System.Windows.Forms.Padding(0);
            this.cb_SectionByArea.Name = "cb_SectionByArea";
            this.cb_SectionByArea.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_SectionByArea.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_SectionByArea.Properties.Caption = "В разрезе АТЕ";
            this.cb_SectionByArea.Size = new System.Drawing.Size(126, 19);
            this.cb_SectionByArea.TabIndex = 20;
            this.cb_SectionByArea.CheckedChanged += new System.EventHandler(this.cb_SectionByArea_CheckedChanged);
            // 
            // cb_CorrectedExport
            // 
            this.cb_CorrectedExport.Description = "";
            this.cb_CorrectedExport.Location = new System.Drawing.Point(385, 153);
            this.cb_CorrectedExport.Margin = new System.Windows.Forms.Padding(0);
            this.cb_CorrectedExport.Name = "cb_CorrectedExport";
            this.cb_CorrectedExport.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_CorrectedExport.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_CorrectedExport.Properties.Caption = "Корректирующий экспорт";
            this.cb_CorrectedExport.Size = new System.Drawing.Size(252, 19);
            this.cb_CorrectedExport.TabIndex = 19;
            // 
            // cb_BlockTypeSelection
            // 
            this.cb_BlockTypeSelection.Description = "";
            this.cb_BlockTypeSelection.Location = new System.Drawing.Point(6, 153);
            this.cb_BlockTypeSelection.Margin = new System.Windows.Forms.Padding(0);
            this.cb_BlockTypeSelection.Name = "cb_BlockTypeSelection";
            this.cb_BlockTypeSelection.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_BlockTypeSelection.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_BlockTypeSelection.Properties.Caption = "Запретить при импорте выбирать объекты для записи в БД";
            this.cb_BlockTypeSelection.Size = new System.Drawing.Size(377, 19);
            this.cb_BlockTypeSelection.TabIndex = 18;
            this.cb_BlockTypeSelection.ToolTip = "При установленном признаке в ОО/МСУ смогут загрузить только все полученные данные" +
    ", без возможности исключения из загрузки отдельных объектов, их типов и категори" +
    "й";
            // 
            // cb_Experts
            // 
            this.cb_Experts.Description = "";
            this.cb_Experts.EditValue = true;
            this.cb_Experts.Location = new System.Drawing.Point(5, 87);
            this.cb_Experts.Margin = new System.Windows.Forms.Padding(0);
            this.cb_Experts.Name = "cb_Experts";
            this.cb_Experts.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_Experts.Properties.Appearance.Options.UseFont = true;
            this.cb_Experts.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_Experts.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_Experts.Properties.Caption = "Эксперты";
            this.cb_Experts.Size = new System.Drawing.Size(178, 19);
            this.cb_Experts.TabIndex = 8;
            // 
            // cb_PPEWorkers
            // 
            this.cb_PPEWorkers.Description = "";
            this.cb_PPEWorkers.EditValue = true;
            this.cb_PPEWorkers.Location = new System.Drawing.Point(5, 66);
            this.cb_PPEWorkers.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEWorkers.Name = "cb_PPEWorkers";
            this.cb_PPEWorkers.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_PPEWorkers.Properties.Appearance.Options.UseFont = true;
            this.cb_PPEWorkers.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEWorkers.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEWorkers.Properties.Caption = "Работники ППЭ";
            this.cb_PPEWorkers.Size = new System.Drawing.Size(178, 19);
            this.cb_PPEWorkers.TabIndex = 7;
            // 
            // cb_Participants
            // 
            this.cb_Participants.Description = "";
            this.cb_Participants.EditValue = true;
            this.cb_Participants.Location = new System.Drawing.Point(5, 27);
            this.cb_Participants.Margin = new System.Windows.Forms.Padding(0);
            this.cb_Participants.Name = "cb_Participants";
            this.cb_Participants.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_Participants.Properties.Appearance.Options.UseFont = true;
            this.cb_Participants.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_Participants.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_Participants.Properties.Caption = "Участники";
            this.cb_Participants.Size = new System.Drawing.Size(178, 19);
            this.cb_Participants.TabIndex = 5;
            // 
            // cb_PPE
            // 
            this.cb_PPE.Description = "";
            this.cb_PPE.EditValue = true;
            this.cb_PPE.Location = new System.Drawing.Point(5, 47);
            this.cb_PPE.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPE.Name = "cb_PPE";
            this.cb_PPE.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_PPE.Properties.Appearance.Options.UseFont = true;
            this.cb_PPE.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPE.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPE.Properties.Caption = "ППЭ";
            this.cb_PPE.Size = new System.Drawing.Size(178, 19);
            this.cb_PPE.TabIndex = 6;
            // 
            // cb_PlanningData
            // 
            this.cb_PlanningData.Description = "";
            this.cb_PlanningData.EditValue = true;
            this.cb_PlanningData.Location = new System.Drawing.Point(5, 1);
            this.cb_PlanningData.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PlanningData.Name = "cb_PlanningData";
            this.cb_PlanningData.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_PlanningData.Properties.Appearance.Options.UseFont = true;
            this.cb_PlanningData.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PlanningData.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PlanningData.Properties.Caption = "Данные планирования";
            this.cb_PlanningData.Size = new System.Drawing.Size(199, 19);
            this.cb_PlanningData.TabIndex = 17;
            // 
            // cb_ParticipantsPlanning
            // 
            this.cb_ParticipantsPlanning.Description = "";
            this.cb_ParticipantsPlanning.EditValue = true;
            this.cb_ParticipantsPlanning.Location = new System.Drawing.Point(5, 27);
            this.cb_ParticipantsPlanning.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ParticipantsPlanning.Name = "cb_ParticipantsPlanning";
            this.cb_ParticipantsPlanning.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_ParticipantsPlanning.Properties.Appearance.Options.UseFont = true;
            this.cb_ParticipantsPlanning.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_ParticipantsPlanning.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_ParticipantsPlanning.Properties.Caption = "Расп. участников";
            this.cb_ParticipantsPlanning.Size = new System.Drawing.Size(199, 19);
            this.cb_ParticipantsPlanning.TabIndex = 3;
            // 
            // cb_AuditoriumsPlanning
            // 
            this.cb_AuditoriumsPlanning.Description = "";
            this.cb_AuditoriumsPlanning.EditValue = true;
            this.cb_AuditoriumsPlanning.Location = new System.Drawing.Point(5, 47);
            this.cb_AuditoriumsPlanning.Margin = new System.Windows.Forms.Padding(0);
            this.cb_AuditoriumsPlanning.Name = "cb_AuditoriumsPlanning";
            this.cb_AuditoriumsPlanning.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_AuditoriumsPlanning.Properties.Appearance.Options.UseFont = true;
            this.cb_AuditoriumsPlanning.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_AuditoriumsPlanning.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_AuditoriumsPlanning.Properties.Caption = "Назн. аудиторий";
            this.cb_AuditoriumsPlanning.Size = new System.Drawing.Size(199, 19);
            this.cb_AuditoriumsPlanning.TabIndex = 4;
            // 
            // cb_PPEWorkersPlanning
            // 
            this.cb_PPEWorkersPlanning.Description = "";
            this.cb_PPEWorkersPlanning.EditValue = true;
            this.cb_PPEWorkersPlanning.Location = new System.Drawing.Point(5, 66);
            this.cb_PPEWorkersPlanning.Margin = new System.Windows.Forms.Padding(0);
            this.cb_PPEWorkersPlanning.Name = "cb_PPEWorkersPlanning";
            this.cb_PPEWorkersPlanning.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cb_PPEWorkersPlanning.Properties.Appearance.Options.UseFont = true;
            this.cb_PPEWorkersPlanning.Properties.Appearance.Options.UseTextOptions = true;
            this.cb_PPEWorkersPlanning.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.cb_PPEWorkersPlanning.Properties.Caption = "Назн. работников на экз";
            this.cb_PPEWorkersPlanning.Size = new System.Drawing.Size(199, 19);
            this.cb_PPEWorkersPlanning.TabIndex = 5;
            // 
            // ExportObjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExportObjects";
            this.Size = new System.Drawing.Size(832, 196);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_SborChecks)).EndInit();
            this.gb_SborChecks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exportPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_PlanningChecks)).EndInit();
            this.gb_PlanningChecks.ResumeLayout(false);
            this.gb_PlanningChecks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_GroupByArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_SectionByArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_CorrectedExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_BlockTypeSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Experts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWorkers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Participants.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PlanningData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ParticipantsPlanning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_AuditoriumsPlanning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_PPEWorkersPlanning.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit exportPath;
        private System.Windows.Forms.Button bt_path;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog browseFolder;
        private InteractiveCheckBox cb_AuditoriumsPlanning;
        private InteractiveCheckBox cb_ParticipantsPlanning;
        private InteractiveCheckBox cb_PPEWorkersPlanning;
        private Label lbl_ExamsInfo;
        private Label label4;
        private DevExpress.XtraEditors.GroupControl gb_SborChecks;
        private DevExpress.XtraEditors.GroupControl gb_PlanningChecks;
        private InteractiveCheckBox cb_PPEWorkers;
        private InteractiveCheckBox cb_PPE;
        private InteractiveCheckBox cb_Participants;
        private InteractiveCheckBox cb_PlanningData;
        private InteractiveCheckBox cb_BlockTypeSelection;
        private InteractiveCheckBox cb_Experts;
        private DevExpress.XtraEditors.SimpleButton btn_ChangeExams;
        private InteractiveCheckBox cb_CorrectedExport;
        private InteractiveCheckBox cb_SectionByArea;
        private InteractiveCheckBox cb_GroupByArea;
    }
}
