using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Reporting.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Common.Extensions;
using RBD.Client.Extensions;
using System.Drawing;
using RBD.Client.Forms.Dialogs;

namespace RBD.Client.Forms.Reporting
{
    /// <summary>
    /// Dialog for the expert draft form; the presenter reads only the number of copies from it.
    /// </summary>
    public class ExpertDraftReportDialog : RbdReportForm, IExpertDraftReportView
    {
        private Label label2;
        private GroupBox groupBox1;
        private DevExpress.XtraEditors.SpinEdit copiesSpinEdit;
        private IContainer components = null;

        public ExpertDraftReportDialog()
        {
            InitializeComponent();
            // This report has no export, so the inherited export button is hidden.
            exportSimpleButton.Visible = false;
        }

        #region Properties

        /// <summary>
        /// Always between 1 and 999 because the spin edit's MinValue and MaxValue clamp it, and
        /// IsFloatValue is off so the cast drops nothing.
        /// </summary>
        public int Copies { get { return (int) copiesSpinEdit.Value; } }

        bool IView.Enabled
        {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        event EventHandler IView.Load
        {
            add { this.Load += value; }
            remove { this.Load -= value; }
        }

        #endregion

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
            label2 = new Label();
            groupBox1 = new GroupBox();
            copiesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(copiesSpinEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            cancelSimpleButton.Location = new Point(388, 10);
            // 
            // showSimpleButton
            // 
            showSimpleButton.Location = new Point(313, 10);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(23, 39);
            label2.Name = "label2";
            label2.Size = new Size(134, 13);
            label2.TabIndex = 11;
            label2.Text = "Количество экземпляров";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(copiesSpinEdit);
            groupBox1.Controls.Add(label2);
            groupBox1.Location = new Point(23, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(428, 82);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            // 
            // copiesSpinEdit
            // 
            copiesSpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            copiesSpinEdit.Location = new Point(319, 35);
            copiesSpinEdit.Name = "copiesSpinEdit";
            copiesSpinEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            copiesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            copiesSpinEdit.Properties.DisplayFormat.FormatString = "### ### ##0";
            copiesSpinEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            copiesSpinEdit.Properties.EditFormat.FormatString = "### ### ##0";
            copiesSpinEdit.Properties.EditFormat.FormatType = FormatType.Numeric;
            copiesSpinEdit.Properties.IsFloatValue = false;
            copiesSpinEdit.Properties.Mask.EditMask = "N00";
            copiesSpinEdit.Properties.MaxValue = new decimal(new int[] { 999, 0, 0, 0 });
            copiesSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            copiesSpinEdit.Size = new Size(86, 22);
            copiesSpinEdit.TabIndex = 13;
            // 
            // ExpertDraftReportDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(473, 140);
            ControlBox = false;
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "ExpertDraftReportDialog";
            Text = "ИС-04 Специализированная форма черновика для экспертов";
            Controls.SetChildIndex(groupBox1, 0);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(copiesSpinEdit.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
