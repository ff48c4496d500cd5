/*
 * Modal three-button choice whose DialogResult (Yes, No or Cancel) tells the caller how to add the
 * auditorium to the bunch.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Выбор роли аудитории в связке: Yes — аудитория проведения письменной части, No — аудитория
    /// подготовки, Cancel — аудитория не добавляется.
    /// </summary>
    public class BunchAuditoriumTypeSelectorForm : RbdForm
    {
        private LabelControl questionLabelControl;
        private SimpleButton writtenButton;
        private SimpleButton preparationButton;
        private SimpleButton cancelButton;

        public BunchAuditoriumTypeSelectorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each button closes the form through its DialogResult. Escape gives Cancel through
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.questionLabelControl = new LabelControl();
            this.writtenButton = new SimpleButton();
            this.preparationButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // questionLabelControl
            // 
            this.questionLabelControl.Location = new System.Drawing.Point(12, 15);
            this.questionLabelControl.Name = "questionLabelControl";
            this.questionLabelControl.Text = "Добавить аудиторию в связку как:";
            // 
            // writtenButton
            // 
            this.writtenButton.DialogResult = DialogResult.Yes;
            this.writtenButton.Location = new System.Drawing.Point(12, 45);
            this.writtenButton.Name = "writtenButton";
            this.writtenButton.Size = new System.Drawing.Size(140, 23);
            this.writtenButton.TabIndex = 0;
            this.writtenButton.Text = "Аудиторию проведения";
            // 
            // preparationButton
            // 
            this.preparationButton.DialogResult = DialogResult.No;
            this.preparationButton.Location = new System.Drawing.Point(158, 45);
            this.preparationButton.Name = "preparationButton";
            this.preparationButton.Size = new System.Drawing.Size(140, 23);
            this.preparationButton.TabIndex = 1;
            this.preparationButton.Text = "Аудиторию подготовки";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(304, 45);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Отмена";
            // 
            // BunchAuditoriumTypeSelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(396, 80);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.preparationButton);
            this.Controls.Add(this.writtenButton);
            this.Controls.Add(this.questionLabelControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BunchAuditoriumTypeSelectorForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Тип аудитории";
            this.ResumeLayout(false);
        }
    }
}
