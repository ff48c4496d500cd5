namespace RBD.Client.Forms.Reporting.Opus
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using RBD.Client.Forms.FormCommon;
    using RBD.Client.Forms.Reporting.MVP;

    using DevExpress.XtraEditors;

    /// <summary>
    /// The change participants info report dialog.
    /// </summary>
    partial class ChangeParticipantsInfoReportDialog : RbdForm, INoFilterReport
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Значение true, если управляемый ресурс должен быть удален; иначе, значение false.
        /// </param>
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
            this.groupBox1 = new GroupBox();
            this.b_print = new SimpleButton();
            this.b_export = new SimpleButton();
            this.b_cancel = new SimpleButton();
            this.cb_withoutPreview = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.groupBox1.Controls.Add(this.cb_withoutPreview);
            this.groupBox1.Location = new System.Drawing.Point(23, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 121);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Фильтр";
            // 
            // b_print
            // 
            this.b_print.Location = new System.Drawing.Point(201, 155);
            this.b_print.Name = "b_print";
            this.b_print.Size = new System.Drawing.Size(107, 23);
            this.b_print.TabIndex = 123;
            this.b_print.Text = "На печать";
            this.b_print.Click += new System.EventHandler(this.b_print_Click);
            // 
            // b_export
            // 
            this.b_export.Location = new System.Drawing.Point(23, 155);
            this.b_export.Name = "b_export";
            this.b_export.Size = new System.Drawing.Size(107, 23);
            this.b_export.TabIndex = 123;
            this.b_export.Text = "Экспорт";
            this.b_export.Click += new System.EventHandler(this.b_export_Click);
            // 
            // b_cancel
            // 
            this.b_cancel.DialogResult = DialogResult.Cancel;
            this.b_cancel.Location = new System.Drawing.Point(314, 155);
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(107, 23);
            this.b_cancel.TabIndex = 124;
            this.b_cancel.Text = "Отмена";
            // 
            // cb_withoutPreview
            // 
            this.cb_withoutPreview.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.cb_withoutPreview.Checked = true;
            this.cb_withoutPreview.CheckState = CheckState.Checked;
            this.cb_withoutPreview.Location = new System.Drawing.Point(19, 20);
            this.cb_withoutPreview.Name = "cb_withoutPreview";
            this.cb_withoutPreview.Size = new System.Drawing.Size(303, 17);
            this.cb_withoutPreview.TabIndex = 99;
            this.cb_withoutPreview.Text = "Печатать отчеты без предпросмотра";
            this.cb_withoutPreview.UseVisualStyleBackColor = true;
            // 
            // ChangeParticipantsInfoReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 190);
            this.ControlBox = false;
            this.Controls.Add(this.b_cancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.b_print);
            this.Controls.Add(this.b_export);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ChangeParticipantsInfoReportDialog";
            this.Text = "ИС-07 Ведомость коррекции персональных данных Участников итогового Сочинения (Изложения)";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The print click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void b_print_Click(object sender, System.EventArgs e)
        {
            this.OnShowReportProvider(this, null);
        }

        /// <summary>
        /// The export click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void b_export_Click(object sender, System.EventArgs e)
        {
            this.OnExportReportProvider(this, null);
        }

        /// <summary>
        /// The cancel click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void b_cancel_Click(object sender, System.EventArgs e)
        {
        }
        #endregion
        #region field
        /// <summary>
        /// The group box 1.
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        /// The b_print.
        /// </summary>
        private SimpleButton b_print;

        /// <summary>
        /// The b_export.
        /// </summary>
        private SimpleButton b_export;

        /// <summary>
        /// The cb_without preview.
        /// </summary>
        private CheckBox cb_withoutPreview;

        /// <summary>
        /// The b_cancel.
        /// </summary>
        private SimpleButton b_cancel;
        #endregion
    }
}
