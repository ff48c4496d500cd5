using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// The report of an import whose data does not keep to the format: the text of the report
    /// (MessageReport), read only. The user loads the file anyway (OK) or skips it (Abort); "do not
    /// ask again" is read back through DontAskAgain. The import journal shows a saved import log in
    /// the same window.
    /// </summary>
    public class NonFormatReport : RbdForm
    {
        private System.ComponentModel.IContainer components = null;
        private MemoEdit memo_Report;
        private Panel pnl_Buttons;
        private CheckEdit chk_DontAskAgain;
        private SimpleButton btn_Continue;
        private SimpleButton btn_Skip;

        public NonFormatReport()
        {
            InitializeComponent();
        }

        /// <summary>The text of the report.</summary>
        public string MessageReport
        {
            get { return memo_Report.Text; }
            set { memo_Report.Text = value; }
        }

        /// <summary>The user asked not to be asked again for the files that follow.</summary>
        public bool DontAskAgain
        {
            get { return chk_DontAskAgain.Checked; }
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
            this.components = new System.ComponentModel.Container();
            this.memo_Report = new MemoEdit();
            this.pnl_Buttons = new Panel();
            this.chk_DontAskAgain = new CheckEdit();
            this.btn_Continue = new SimpleButton();
            this.btn_Skip = new SimpleButton();
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // memo_Report
            // 
            this.memo_Report.Dock = DockStyle.Fill;
            this.memo_Report.Name = "memo_Report";
            this.memo_Report.Properties.ReadOnly = true;
            this.memo_Report.TabIndex = 0;
            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.Controls.Add(this.chk_DontAskAgain);
            this.pnl_Buttons.Controls.Add(this.btn_Continue);
            this.pnl_Buttons.Controls.Add(this.btn_Skip);
            this.pnl_Buttons.Dock = DockStyle.Bottom;
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.Size = new Size(600, 40);
            // 
            // chk_DontAskAgain
            // 
            this.chk_DontAskAgain.Location = new Point(10, 10);
            this.chk_DontAskAgain.Name = "chk_DontAskAgain";
            this.chk_DontAskAgain.Properties.Caption = "Больше не спрашивать";
            this.chk_DontAskAgain.Size = new Size(250, 19);
            this.chk_DontAskAgain.TabIndex = 1;
            // 
            // btn_Continue
            // 
            this.btn_Continue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Continue.DialogResult = DialogResult.OK;
            this.btn_Continue.Location = new Point(370, 7);
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.Size = new Size(110, 25);
            this.btn_Continue.TabIndex = 2;
            this.btn_Continue.Text = "Продолжить";
            // 
            // btn_Skip
            // 
            this.btn_Skip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_Skip.DialogResult = DialogResult.Abort;
            this.btn_Skip.Location = new Point(485, 7);
            this.btn_Skip.Name = "btn_Skip";
            this.btn_Skip.Size = new Size(110, 25);
            this.btn_Skip.TabIndex = 3;
            this.btn_Skip.Text = "Пропустить";
            // 
            // NonFormatReport
            // 
            this.AcceptButton = this.btn_Continue;
            this.CancelButton = this.btn_Skip;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.memo_Report);
            this.Controls.Add(this.pnl_Buttons);
            this.MinimizeBox = false;
            this.Name = "NonFormatReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Отчёт о несоответствии данных формату";
            this.pnl_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
