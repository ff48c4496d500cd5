using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Services.Import.Common.Controls {
    /// <summary>
    /// Check box whose text turns bold while checked. A right click clears it.
    /// </summary>
    public class InteractiveCheckBox : CheckEdit {
        private System.ComponentModel.IContainer components = null;

        [Browsable(true)]
        public string Description { get; set; }

        public InteractiveCheckBox() {
            InitializeComponent();
            // Font follows every change of Checked. The call below syncs the initial state.
            CheckedChanged += (a, b) => SetFont();
            MouseClick += InteractiveCheckBox_MouseClick;
            SetFont();
        }

        void InteractiveCheckBox_MouseClick(object sender, MouseEventArgs e) {
            // Right click only ever unchecks, never checks.
            if(e.Button == MouseButtons.Right) Checked = false;
        }

        private void SetFont() {
            // Keeps family and size and changes only the style.
            Font = new Font(Font.FontFamily, Font.Size, Checked ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // InteractiveCheckBox
            // 
            this.Name = "InteractiveCheckBox";
            this.Size = new System.Drawing.Size(143, 150);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
