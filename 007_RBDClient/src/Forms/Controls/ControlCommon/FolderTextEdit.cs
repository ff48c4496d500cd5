/*
 * A folder picker: a text box with a "..." button that opens a folder browser seeded with the
 * typed path, writes the chosen path back into the text box and raises FolderChanged. SelectedPath
 * reads and writes that same text box, so typed and browsed values share one store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class FolderTextEdit : UserControl
    {
        private SimpleButton simpleButton1;
        private TextEdit textEdit1;
        private FolderBrowserDialog folderBrowserDialog1;
        private IContainer components = null;

        public FolderTextEdit()
        {
            InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textEdit1.Text;
            // The dialog result is not checked, so the text is reassigned and FolderChanged is
            // raised after every click, whatever button closed the dialog.
            folderBrowserDialog1.ShowDialog();
            textEdit1.Text = folderBrowserDialog1.SelectedPath;
            if(FolderChanged!=null)
                FolderChanged(this, EventArgs.Empty);
        }

        public event EventHandler FolderChanged;

        /// <summary>
        /// Assigning this changes the text only and does not raise FolderChanged.
        /// </summary>
        public string SelectedPath      
        {
            get { return textEdit1.Text; }
            set { textEdit1.Text = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            simpleButton1 = new SimpleButton();
            textEdit1 = new TextEdit();
            folderBrowserDialog1 = new FolderBrowserDialog();
            ((ISupportInitialize)(textEdit1.Properties)).BeginInit();
            SuspendLayout();
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButton1.Location = new Point(234, 0);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(27, 20);
            simpleButton1.TabIndex = 4;
            simpleButton1.Text = "...";
            simpleButton1.Click += simpleButton1_Click;
            // 
            // textEdit1
            // 
            textEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit1.Location = new Point(0, 0);
            textEdit1.Name = "textEdit1";
            textEdit1.Size = new Size(228, 20);
            textEdit1.TabIndex = 3;
            // 
            // folderBrowserDialog1
            // 
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
            // 
            // FolderTextEdit
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(simpleButton1);
            Controls.Add(textEdit1);
            MaximumSize = new Size(2000, 20);
            MinimumSize = new Size(50, 20);
            Name = "FolderTextEdit";
            Size = new Size(263, 20);
            ((ISupportInitialize)(textEdit1.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
