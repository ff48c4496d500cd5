namespace RBD.Client.Forms.Reporting.Planing
{
    partial class OpusPassIssueDateDialog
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.examDateSelector = new RBD.Client.Forms.Controls.Reporting.OpusExamDateSelectorControl();
            this.p_print = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.issueDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.p_print.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.issueDateEdit.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueDateEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // examDateSelector
            // 
            this.examDateSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.examDateSelector.Location = new System.Drawing.Point(42, 21);
            this.examDateSelector.Name = "examDateSelector";
            this.examDateSelector.SelectedWave = null;
            this.examDateSelector.Size = new System.Drawing.Size(383, 60);
            this.examDateSelector.TabIndex = 104;
            // 
            // p_print
            // 
            this.p_print.Controls.Add(this.cancelSimpleButton);
            this.p_print.Controls.Add(this.okSimpleButton);
            this.p_print.Controls.Add(this.labelControl1);
            this.p_print.Controls.Add(this.issueDateEdit);
            this.p_print.Controls.Add(this.examDateSelector);
            this.p_print.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_print.Location = new System.Drawing.Point(0, 0);
            this.p_print.Name = "p_print";
            this.p_print.Size = new System.Drawing.Size(470, 183);
            this.p_print.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(61, 105);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 13);
            this.labelControl1.TabIndex = 106;
            this.labelControl1.Text = "Дата выдачи:";
            // 
            // issueDateEdit
            // 
            this.issueDateEdit.EditValue = null;
            this.issueDateEdit.Location = new System.Drawing.Point(144, 102);
            this.issueDateEdit.Name = "issueDateEdit";
            this.issueDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.issueDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.issueDateEdit.Size = new System.Drawing.Size(150, 20);
            this.issueDateEdit.TabIndex = 105;
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.Location = new System.Drawing.Point(255, 148);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new System.Drawing.Size(98, 23);
            this.okSimpleButton.TabIndex = 107;
            this.okSimpleButton.Text = "ОК";
            this.okSimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(359, 148);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(98, 23);
            this.cancelSimpleButton.TabIndex = 108;
            this.cancelSimpleButton.Text = "Отмена";
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // PassIssueDateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 183);
            this.ControlBox = false;
            this.Controls.Add(this.p_print);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "PassIssueDateDialog";
            this.Text = "Массовая выдача уведомлений участникам Сочинения/Изложения";
            this.p_print.ResumeLayout(false);
            this.p_print.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.issueDateEdit.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.issueDateEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RBD.Client.Forms.Controls.Reporting.OpusExamDateSelectorControl examDateSelector;
        private System.Windows.Forms.Panel p_print;
        private DevExpress.XtraEditors.DateEdit issueDateEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        private DevExpress.XtraEditors.SimpleButton okSimpleButton;
    }
}
