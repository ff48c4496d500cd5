using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// Окно отчета «Контроль рассадки»: просмотр отчета или сохранение его в файл.
    /// </summary>
    public class ControlSeatingForm : RbdForm, IControlSeating
    {
        private LabelControl captionLabelControl;
        private SimpleButton showButton;
        private SimpleButton saveButton;
        private SimpleButton closeButton;

        public ControlSeatingForm()
        {
            InitializeComponent();
            showButton.Click += (s, e) => Raise(OnShow);
            saveButton.Click += (s, e) => Raise(OnSave);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler OnShow;
        public event EventHandler OnSave;

        private void InitializeComponent()
        {
            this.captionLabelControl = new LabelControl();
            this.showButton = new SimpleButton();
            this.saveButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // captionLabelControl
            // 
            this.captionLabelControl.Location = new System.Drawing.Point(12, 15);
            this.captionLabelControl.Name = "captionLabelControl";
            this.captionLabelControl.Text = "Автоматическая рассадка завершена. Отчет о контроле рассадки:";
            // 
            // showButton
            // 
            this.showButton.Location = new System.Drawing.Point(12, 45);
            this.showButton.Name = "showButton";
            this.showButton.Size = new System.Drawing.Size(110, 23);
            this.showButton.TabIndex = 0;
            this.showButton.Text = "Показать";
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(128, 45);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(110, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Сохранить";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(284, 45);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Закрыть";
            // 
            // ControlSeatingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(396, 80);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.showButton);
            this.Controls.Add(this.captionLabelControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlSeatingForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Контроль рассадки";
            this.ResumeLayout(false);
        }
    }
}
