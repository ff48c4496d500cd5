/*
 * Builds a drop-down filter whose popup holds three list boxes side by side: wave on the left,
 * subject in the middle and date on the right. Anchoring keeps the outer two at fixed width while
 * the subject list stretches.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.Planning.FilterControls
{
    public class PopupExamControl : XtraUserControl, MVP.IFilterPopupExam
    {
        private PopupContainerEdit popupContainerEdit1;
        private PopupContainerControl popupContainerControl1;
        private ListBoxControl datelistBox;
        private ListBoxControl subjectlistBox;
        private ListBoxControl wavelistBox;
        private System.ComponentModel.IContainer components = null;

        public PopupExamControl()
        {
            InitializeComponent();
        }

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
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.datelistBox = new DevExpress.XtraEditors.ListBoxControl();
            this.subjectlistBox = new DevExpress.XtraEditors.ListBoxControl();
            this.wavelistBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datelistBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectlistBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelistBox)).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.Location = new System.Drawing.Point(3, 5);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.Size = new System.Drawing.Size(100, 20);
            this.popupContainerEdit1.TabIndex = 0;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.datelistBox);
            this.popupContainerControl1.Controls.Add(this.subjectlistBox);
            this.popupContainerControl1.Controls.Add(this.wavelistBox);
            this.popupContainerControl1.Location = new System.Drawing.Point(3, 29);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(377, 204);
            this.popupContainerControl1.TabIndex = 1;
            // 
            // datelistBox
            // 
            this.datelistBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.datelistBox.Location = new System.Drawing.Point(254, 3);
            this.datelistBox.Name = "datelistBox";
            this.datelistBox.Size = new System.Drawing.Size(120, 198);
            this.datelistBox.TabIndex = 2;
            // 
            // subjectlistBox
            // 
            this.subjectlistBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.subjectlistBox.Location = new System.Drawing.Point(128, 3);
            this.subjectlistBox.Name = "subjectlistBox";
            this.subjectlistBox.Size = new System.Drawing.Size(120, 198);
            this.subjectlistBox.TabIndex = 1;
            // 
            // wavelistBox
            // 
            this.wavelistBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.wavelistBox.Location = new System.Drawing.Point(3, 3);
            this.wavelistBox.Name = "wavelistBox";
            this.wavelistBox.Size = new System.Drawing.Size(120, 198);
            this.wavelistBox.TabIndex = 0;
            // 
            // PopupExamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.popupContainerEdit1);
            this.Name = "PopupExamControl";
            this.Size = new System.Drawing.Size(111, 31);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datelistBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subjectlistBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wavelistBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
