namespace RBD.Client.Forms.Controls.ParticipantControls
{
    partial class ParticipantAnswersDetail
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

        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tb_VariantNumber = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.cb_MinDegree = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Auditory = new DevExpress.XtraEditors.TextEdit();
            this.tb_Station = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_NumberDoc = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_Status = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_SeriaDoc = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_Fio = new DevExpress.XtraEditors.TextEdit();
            this.tb_Exam = new DevExpress.XtraEditors.TextEdit();
            this.tb_School = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tb_Mark100 = new DevExpress.XtraEditors.TextEdit();
            this.label16 = new System.Windows.Forms.Label();
            this.tb_PercentMark = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.tb_Primary = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bt_BallC = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_PrimaryC = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bt_BallB = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_PrimaryB = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_MinDegree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Status.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Mark100.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PercentMark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Primary.Properties)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PrimaryC.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PrimaryB.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(609, 338);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.tb_VariantNumber);
            this.xtraTabPage1.Controls.Add(this.label14);
            this.xtraTabPage1.Controls.Add(this.cb_MinDegree);
            this.xtraTabPage1.Controls.Add(this.tb_Auditory);
            this.xtraTabPage1.Controls.Add(this.tb_Station);
            this.xtraTabPage1.Controls.Add(this.label13);
            this.xtraTabPage1.Controls.Add(this.label12);
            this.xtraTabPage1.Controls.Add(this.tb_NumberDoc);
            this.xtraTabPage1.Controls.Add(this.label11);
            this.xtraTabPage1.Controls.Add(this.label6);
            this.xtraTabPage1.Controls.Add(this.label5);
            this.xtraTabPage1.Controls.Add(this.tb_Status);
            this.xtraTabPage1.Controls.Add(this.label4);
            this.xtraTabPage1.Controls.Add(this.label9);
            this.xtraTabPage1.Controls.Add(this.tb_SeriaDoc);
            this.xtraTabPage1.Controls.Add(this.label8);
            this.xtraTabPage1.Controls.Add(this.tb_Fio);
            this.xtraTabPage1.Controls.Add(this.tb_Exam);
            this.xtraTabPage1.Controls.Add(this.tb_School);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(600, 307);
            this.xtraTabPage1.Text = "Основные";
            // 
            // tb_VariantNumber
            // 
            this.tb_VariantNumber.Location = new System.Drawing.Point(118, 144);
            this.tb_VariantNumber.Name = "tb_VariantNumber";
            this.tb_VariantNumber.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_VariantNumber.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_VariantNumber.Properties.ReadOnly = true;
            this.tb_VariantNumber.Size = new System.Drawing.Size(454, 20);
            this.tb_VariantNumber.TabIndex = 18;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 146);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Номер варианта:";
            // 
            // cb_MinDegree
            // 
            this.cb_MinDegree.Location = new System.Drawing.Point(116, 211);
            this.cb_MinDegree.Name = "cb_MinDegree";
            this.cb_MinDegree.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.cb_MinDegree.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.cb_MinDegree.Properties.Caption = "Минимальный порог преодолен";
            this.cb_MinDegree.Properties.ReadOnly = true;
            this.cb_MinDegree.Size = new System.Drawing.Size(211, 19);
            this.cb_MinDegree.TabIndex = 0;
            // 
            // tb_Auditory
            // 
            this.tb_Auditory.Location = new System.Drawing.Point(478, 41);
            this.tb_Auditory.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Auditory.Name = "tb_Auditory";
            this.tb_Auditory.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Auditory.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Auditory.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Auditory.Properties.ReadOnly = true;
            this.tb_Auditory.Size = new System.Drawing.Size(94, 20);
            this.tb_Auditory.TabIndex = 14;
            // 
            // tb_Station
            // 
            this.tb_Station.Location = new System.Drawing.Point(272, 41);
            this.tb_Station.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Station.Name = "tb_Station";
            this.tb_Station.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Station.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Station.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Station.Properties.ReadOnly = true;
            this.tb_Station.Size = new System.Drawing.Size(91, 20);
            this.tb_Station.TabIndex = 13;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(211, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 13);
            this.label13.TabIndex = 23;
            this.label13.Text = "Код ППЭ:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(374, 46);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(100, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "Номер аудитории:";
            // 
            // tb_NumberDoc
            // 
            this.tb_NumberDoc.Location = new System.Drawing.Point(431, 110);
            this.tb_NumberDoc.Margin = new System.Windows.Forms.Padding(10);
            this.tb_NumberDoc.Name = "tb_NumberDoc";
            this.tb_NumberDoc.Padding = new System.Windows.Forms.Padding(10);
            this.tb_NumberDoc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_NumberDoc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_NumberDoc.Properties.ReadOnly = true;
            this.tb_NumberDoc.Size = new System.Drawing.Size(141, 20);
            this.tb_NumberDoc.TabIndex = 17;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(315, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Номер документа:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Экзамен:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "ФИО:";
            // 
            // tb_Status
            // 
            this.tb_Status.Location = new System.Drawing.Point(118, 177);
            this.tb_Status.Name = "tb_Status";
            this.tb_Status.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Status.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Status.Properties.ReadOnly = true;
            this.tb_Status.Size = new System.Drawing.Size(454, 20);
            this.tb_Status.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Код ОО:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 115);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Серия документа:";
            // 
            // tb_SeriaDoc
            // 
            this.tb_SeriaDoc.Location = new System.Drawing.Point(118, 110);
            this.tb_SeriaDoc.Margin = new System.Windows.Forms.Padding(10);
            this.tb_SeriaDoc.Name = "tb_SeriaDoc";
            this.tb_SeriaDoc.Padding = new System.Windows.Forms.Padding(10);
            this.tb_SeriaDoc.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_SeriaDoc.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_SeriaDoc.Properties.ReadOnly = true;
            this.tb_SeriaDoc.Size = new System.Drawing.Size(192, 20);
            this.tb_SeriaDoc.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(104, 13);
            this.label8.TabIndex = 13;
            this.label8.Text = "Статус обработки:";
            // 
            // tb_Fio
            // 
            this.tb_Fio.Location = new System.Drawing.Point(118, 75);
            this.tb_Fio.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Fio.Name = "tb_Fio";
            this.tb_Fio.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Fio.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Fio.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Fio.Properties.ReadOnly = true;
            this.tb_Fio.Size = new System.Drawing.Size(454, 20);
            this.tb_Fio.TabIndex = 15;
            // 
            // tb_Exam
            // 
            this.tb_Exam.Location = new System.Drawing.Point(118, 8);
            this.tb_Exam.Margin = new System.Windows.Forms.Padding(10);
            this.tb_Exam.Name = "tb_Exam";
            this.tb_Exam.Padding = new System.Windows.Forms.Padding(10);
            this.tb_Exam.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Exam.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Exam.Properties.ReadOnly = true;
            this.tb_Exam.Size = new System.Drawing.Size(454, 20);
            this.tb_Exam.TabIndex = 11;
            // 
            // tb_School
            // 
            this.tb_School.Location = new System.Drawing.Point(118, 41);
            this.tb_School.Margin = new System.Windows.Forms.Padding(10);
            this.tb_School.Name = "tb_School";
            this.tb_School.Padding = new System.Windows.Forms.Padding(10);
            this.tb_School.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_School.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_School.Properties.ReadOnly = true;
            this.tb_School.Size = new System.Drawing.Size(82, 20);
            this.tb_School.TabIndex = 12;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.tb_Mark100);
            this.xtraTabPage2.Controls.Add(this.label16);
            this.xtraTabPage2.Controls.Add(this.tb_PercentMark);
            this.xtraTabPage2.Controls.Add(this.label15);
            this.xtraTabPage2.Controls.Add(this.tb_Primary);
            this.xtraTabPage2.Controls.Add(this.label10);
            this.xtraTabPage2.Controls.Add(this.groupBox3);
            this.xtraTabPage2.Controls.Add(this.groupBox2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Padding = new System.Windows.Forms.Padding(5);
            this.xtraTabPage2.Size = new System.Drawing.Size(600, 307);
            this.xtraTabPage2.Text = "Баллы";
            // 
            // tb_Mark100
            // 
            this.tb_Mark100.Location = new System.Drawing.Point(324, 116);
            this.tb_Mark100.Name = "tb_Mark100";
            this.tb_Mark100.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Mark100.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Mark100.Properties.ReadOnly = true;
            this.tb_Mark100.Size = new System.Drawing.Size(107, 20);
            this.tb_Mark100.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(231, 119);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(87, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "Тестовый балл:";
            // 
            // tb_PercentMark
            // 
            this.tb_PercentMark.Location = new System.Drawing.Point(111, 152);
            this.tb_PercentMark.Name = "tb_PercentMark";
            this.tb_PercentMark.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_PercentMark.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_PercentMark.Properties.ReadOnly = true;
            this.tb_PercentMark.Size = new System.Drawing.Size(107, 20);
            this.tb_PercentMark.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 146);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(63, 26);
            this.label15.TabIndex = 8;
            this.label15.Text = "Выполнено\r\nзаданий:";
            // 
            // tb_Primary
            // 
            this.tb_Primary.Location = new System.Drawing.Point(111, 116);
            this.tb_Primary.Name = "tb_Primary";
            this.tb_Primary.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_Primary.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_Primary.Properties.ReadOnly = true;
            this.tb_Primary.Size = new System.Drawing.Size(107, 20);
            this.tb_Primary.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 110);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(91, 26);
            this.label10.TabIndex = 6;
            this.label10.Text = "Первичный балл\r\nза экзамен:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bt_BallC);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.tb_PrimaryC);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(5, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(590, 47);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Задания с развернутым ответом";
            // 
            // bt_BallC
            // 
            this.bt_BallC.Location = new System.Drawing.Point(229, 12);
            this.bt_BallC.Name = "bt_BallC";
            this.bt_BallC.Size = new System.Drawing.Size(75, 23);
            this.bt_BallC.TabIndex = 1;
            this.bt_BallC.Text = "Баллы";
            this.bt_BallC.Click += new System.EventHandler(this.bt_BallC_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Первичный балл:";
            // 
            // tb_PrimaryC
            // 
            this.tb_PrimaryC.Location = new System.Drawing.Point(106, 15);
            this.tb_PrimaryC.Name = "tb_PrimaryC";
            this.tb_PrimaryC.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_PrimaryC.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_PrimaryC.Properties.ReadOnly = true;
            this.tb_PrimaryC.Size = new System.Drawing.Size(107, 20);
            this.tb_PrimaryC.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bt_BallB);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tb_PrimaryB);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(5, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(590, 47);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Задания с кратким ответом";
            // 
            // bt_BallB
            // 
            this.bt_BallB.Location = new System.Drawing.Point(229, 12);
            this.bt_BallB.Name = "bt_BallB";
            this.bt_BallB.Size = new System.Drawing.Size(75, 23);
            this.bt_BallB.TabIndex = 1;
            this.bt_BallB.Text = "Баллы";
            this.bt_BallB.Click += new System.EventHandler(this.bt_BallB_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Первичный балл:";
            // 
            // tb_PrimaryB
            // 
            this.tb_PrimaryB.Location = new System.Drawing.Point(106, 15);
            this.tb_PrimaryB.Name = "tb_PrimaryB";
            this.tb_PrimaryB.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.tb_PrimaryB.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.tb_PrimaryB.Properties.ReadOnly = true;
            this.tb_PrimaryB.Size = new System.Drawing.Size(107, 20);
            this.tb_PrimaryB.TabIndex = 0;
            // 
            // ParticipantAnswersDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ParticipantAnswersDetail";
            this.Size = new System.Drawing.Size(609, 338);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_VariantNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_MinDegree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Auditory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Station.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_NumberDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Status.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_SeriaDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Fio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Exam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_School.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Mark100.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PercentMark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Primary.Properties)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PrimaryC.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_PrimaryB.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.TextEdit tb_VariantNumber;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.CheckEdit cb_MinDegree;
        private DevExpress.XtraEditors.TextEdit tb_Auditory;
        private DevExpress.XtraEditors.TextEdit tb_Station;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit tb_NumberDoc;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit tb_Status;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.TextEdit tb_SeriaDoc;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.TextEdit tb_Fio;
        private DevExpress.XtraEditors.TextEdit tb_Exam;
        private DevExpress.XtraEditors.TextEdit tb_School;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.SimpleButton bt_BallC;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit tb_PrimaryC;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton bt_BallB;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit tb_PrimaryB;
        private DevExpress.XtraEditors.TextEdit tb_Mark100;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.TextEdit tb_PercentMark;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.TextEdit tb_Primary;
    }
}
