/*
 * A dialog base form with OK and Cancel buttons docked at the bottom; subclasses override
 * OnValidate and OnSave to check and store input before the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.FormCommon
{
    public class RbdDialogBase : RbdForm
    {
        private PanelControl buttonsPanelControl;
        protected SimpleButton okSimpleButton;
        protected SimpleButton cancelSimpleButton;

        private IContainer components = null;

        public RbdDialogBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnSave runs only after OnValidate returns true; on false DialogResult stays unset, so
        /// the dialog stays open for correction.
        /// </summary>
        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnValidate())
            {
                OnSave();
                DialogResult = DialogResult.OK;
            }
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Empty by default; a subclass stores its input here.
        /// </summary>
        protected virtual void OnSave()
        {
        }

        /// <summary>
        /// Accepts everything unless a subclass overrides it.
        /// </summary>
        protected virtual bool OnValidate()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.okSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.cancelSimpleButton);
            this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanelControl.Location = new System.Drawing.Point(0, 235);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(295, 29);
            this.buttonsPanelControl.TabIndex = 0;
            // 
            // okSimpleButton
            // 
            this.okSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okSimpleButton.Location = new System.Drawing.Point(143, 2);
            this.okSimpleButton.Name = "okSimpleButton";
            this.okSimpleButton.Size = new System.Drawing.Size(75, 25);
            this.okSimpleButton.TabIndex = 1;
            this.okSimpleButton.Text = "OK";
            this.okSimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelSimpleButton.Location = new System.Drawing.Point(218, 2);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 25);
            this.cancelSimpleButton.TabIndex = 0;
            this.cancelSimpleButton.Text = "Отмена";
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // RbdDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 264);
            this.Controls.Add(this.buttonsPanelControl);
            this.Name = "RbdDialogBase";
            this.Text = "RbdDialogBase";
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
