namespace RBD.Client.Forms.Controls.Planning.FilterControls
{
    partial class ExamsControl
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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_ExamDates = new DevExpress.XtraEditors.LookUpEdit();
            this.cb_Subjects = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cb_Waves = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_ExamDates);
            this.groupBox1.Controls.Add(this.cb_Subjects);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.cb_Waves);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(739, 54);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Выбор дня экзамена";
            // 
            // cb_ExamDates
            // 
            this.cb_ExamDates.Location = new System.Drawing.Point(597, 23);
            this.cb_ExamDates.Name = "cb_ExamDates";
            this.cb_ExamDates.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_ExamDates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_ExamDates.Properties.NullText = "Выберите из списка";
            this.cb_ExamDates.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_ExamDates.Properties.ShowHeader = false;
            this.cb_ExamDates.Size = new System.Drawing.Size(130, 20);
            this.cb_ExamDates.TabIndex = 30;
            this.cb_ExamDates.EditValueChanged += new System.EventHandler(this.cb_ExamDates_EditValueChanged);
            // 
            // cb_Subjects
            // 
            this.cb_Subjects.Location = new System.Drawing.Point(296, 23);
            this.cb_Subjects.Name = "cb_Subjects";
            this.cb_Subjects.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_Subjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Subjects.Properties.NullText = "Выберите из списка";
            this.cb_Subjects.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_Subjects.Properties.ShowHeader = false;
            this.cb_Subjects.Size = new System.Drawing.Size(185, 20);
            this.cb_Subjects.TabIndex = 2;
            this.cb_Subjects.EditValueChanged += new System.EventHandler(this.cb_Subjects_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(512, 26);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 13);
            this.labelControl4.TabIndex = 29;
            this.labelControl4.Text = "Дата экзамена:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(17, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Этап:";
            // 
            // cb_Waves
            // 
            this.cb_Waves.Location = new System.Drawing.Point(58, 23);
            this.cb_Waves.Name = "cb_Waves";
            this.cb_Waves.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cb_Waves.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_Waves.Properties.NullText = "Выберите из списка";
            this.cb_Waves.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            this.cb_Waves.Properties.ShowHeader = false;
            this.cb_Waves.Size = new System.Drawing.Size(163, 20);
            this.cb_Waves.TabIndex = 1;
            this.cb_Waves.EditValueChanged += new System.EventHandler(this.cb_Waves_EditValueChanged_1);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(242, 26);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Предмет:";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(743, 58);
            this.panelControl1.TabIndex = 33;
            // 
            // ExamsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ExamsControl";
            this.Size = new System.Drawing.Size(743, 58);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_ExamDates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Subjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Waves.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.LookUpEdit cb_ExamDates;
        private DevExpress.XtraEditors.LookUpEdit cb_Subjects;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit cb_Waves;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl1;


    }
}
