/*
 * A dialog for entering or viewing one worker absence period: a start date, an end date and a
 * free-text description. The properties read and write the editors directly, so the view holds no
 * copy of the data. SwitchToMode makes the editors and the OK button editable or locked. When the
 * dialog closes with OK, the FormClosing handler checks the dates and cancels the close if they
 * are incomplete or reversed.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.Controls.WorkerControls
{
    public class WorkerHolidaysEditForm : RbdForm, RBD.Client.MVP.IView, IWorkerHolidaysEntity, IControlMode
    {
        /// <summary>
        /// Changed only by SwitchToMode; until that is called it holds the enum's default value.
        /// </summary>
        private ControlMode _currentMode;

        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.DateEdit dateEditDateFrom;
        private DevExpress.XtraEditors.DateEdit dateEditDateTo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton okSimpleButton;
        private DevExpress.XtraEditors.SimpleButton closeSimpleButton;
        private DevExpress.XtraEditors.MemoEdit descriptionMemo;
        private Guid _id;
        private System.ComponentModel.IContainer components = null;

        public WorkerHolidaysEditForm()
        {
            InitializeComponent();
            // The OK button closes the form through its DialogResult, so the dates are checked
            // here at closing time.
            FormClosing += WorkerHolidaysEditForm_FormClosing;
        }

        private void WorkerHolidaysEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result is checked; closing with any other result skips the date checks.
            if (DialogResult == DialogResult.OK)
            {
                if (!DateFrom.HasValue || !DateTo.HasValue)
                {
                    ShowWarningMessage("Необходимо заполнить даты отсутствия");
                    // Cancelling the close keeps the dialog open with the user's input, so the
                    // dates can be corrected.
                    e.Cancel = true;
                }
                else if(DateTo < DateFrom)
                {
                    ShowWarningMessage("Дата окончания не может быть меньше даты начала периода");
                    e.Cancel = true;
                }
            }
        }
        public string Description
        {
            // The getter trims but the setter does not, so whitespace-only text reads back as an
            // empty string.
            get { return descriptionMemo.Text.Trim(); }
            set { descriptionMemo.Text = value; }
        }
        public DateTime? DateFrom
        {
            // The cast expects EditValue to be null or a DateTime; the designer starts it as null.
            get { return (DateTime?) dateEditDateFrom.EditValue; }
            set
            {
                // A null value clears the editor through EditValue, because the DateTime property
                // cannot hold null.
                if (value.HasValue)
                {
                    dateEditDateFrom.DateTime = value.Value;
                }
                else
                {
                    dateEditDateFrom.EditValue = null;
                }
            }
        }
        public DateTime? DateTo
        {
            get { return (DateTime?)dateEditDateTo.EditValue; }
            set
            {
                if (value.HasValue)
                {
                    dateEditDateTo.DateTime = value.Value;
                }
                else
                {
                    dateEditDateTo.EditValue = null;
                }
            }
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        #region IControlMode Members
        private bool IsEditMode
        {
            // Add and Edit both allow changes; every other mode locks the editors.
            get { return _currentMode == ControlMode.Add || _currentMode == ControlMode.Edit; }
        }
        public void SwitchToMode(ControlMode mode)
        {
            _currentMode = mode;
            descriptionMemo.Properties.ReadOnly = !IsEditMode;
            dateEditDateFrom.Properties.ReadOnly = !IsEditMode;
            dateEditDateTo.Properties.ReadOnly = !IsEditMode;
            // With OK disabled, the dialog cannot close with an OK result, so the closing checks
            // never run in read-only modes.
            okSimpleButton.Enabled = IsEditMode;
        }

        public ControlMode CurrentMode
        {
            get { return _currentMode; }
        }
        #endregion

        #region Windows Form Designer generated code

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


        private void InitializeComponent()
        {
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            dateEditDateFrom = new DevExpress.XtraEditors.DateEdit();
            dateEditDateTo = new DevExpress.XtraEditors.DateEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            okSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            closeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(descriptionMemo.Properties)).BeginInit();
            SuspendLayout();
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(12, 53);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(53, 13);
            labelControl2.TabIndex = 6;
            labelControl2.Text = "Описание:";
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl3.Location = new System.Drawing.Point(12, 24);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(93, 13);
            labelControl3.TabIndex = 9;
            labelControl3.Text = "Даты отсутствия:";
            // 
            // dateEditDateFrom
            // 
            dateEditDateFrom.EditValue = null;
            dateEditDateFrom.Location = new System.Drawing.Point(111, 21);
            dateEditDateFrom.Name = "dateEditDateFrom";
            dateEditDateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditDateFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateEditDateFrom.Size = new System.Drawing.Size(155, 20);
            dateEditDateFrom.TabIndex = 10;
            // 
            // dateEditDateTo
            // 
            dateEditDateTo.EditValue = null;
            dateEditDateTo.Location = new System.Drawing.Point(305, 21);
            dateEditDateTo.Name = "dateEditDateTo";
            dateEditDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dateEditDateTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dateEditDateTo.Size = new System.Drawing.Size(155, 20);
            dateEditDateTo.TabIndex = 11;
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Options.UseTextOptions = true;
            labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl4.Location = new System.Drawing.Point(283, 24);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(4, 13);
            labelControl4.TabIndex = 81;
            labelControl4.Text = "-";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(okSimpleButton);
            panelControl1.Controls.Add(closeSimpleButton);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 160);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(0, 5, 10, 5);
            panelControl1.Size = new System.Drawing.Size(474, 33);
            panelControl1.TabIndex = 82;
            // 
            // okSimpleButton
            // 
            okSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            okSimpleButton.Location = new System.Drawing.Point(314, 5);
            okSimpleButton.Name = "okSimpleButton";
            okSimpleButton.Size = new System.Drawing.Size(75, 23);
            okSimpleButton.TabIndex = 1;
            okSimpleButton.Text = "ОК";
            // 
            // closeSimpleButton
            // 
            closeSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            closeSimpleButton.Dock = System.Windows.Forms.DockStyle.Right;
            closeSimpleButton.Location = new System.Drawing.Point(389, 5);
            closeSimpleButton.Name = "closeSimpleButton";
            closeSimpleButton.Size = new System.Drawing.Size(75, 23);
            closeSimpleButton.TabIndex = 0;
            closeSimpleButton.Text = "Закрыть";
            // 
            // descriptionMemo
            // 
            descriptionMemo.Location = new System.Drawing.Point(12, 72);
            descriptionMemo.Name = "descriptionMemo";
            descriptionMemo.Properties.MaxLength = 2000;
            descriptionMemo.Size = new System.Drawing.Size(448, 70);
            descriptionMemo.TabIndex = 83;
            // 
            // WorkerHolidaysEditForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(474, 193);
            Controls.Add(descriptionMemo);
            Controls.Add(panelControl1);
            Controls.Add(labelControl4);
            Controls.Add(dateEditDateTo);
            Controls.Add(dateEditDateFrom);
            Controls.Add(labelControl3);
            Controls.Add(labelControl2);
            Name = "WorkerHolidaysEditForm";
            Text = "Период отсутствия работника";
            ((System.ComponentModel.ISupportInitialize)(dateEditDateFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateEditDateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(descriptionMemo.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region IView Members

        /// <summary>
        /// Explicit interface implementation that forwards to the form's own Enabled property.
        /// </summary>
        bool RBD.Client.MVP.IView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }
        /// <summary>
        /// Subscriptions made through the view interface are attached to the form's Load event.
        /// </summary>
        event EventHandler RBD.Client.MVP.IView.Load
        {
            add
            {
                base.Load += value;
            }
            remove
            {
                base.Load -= value;
            }
        }
        #endregion
    }
}
