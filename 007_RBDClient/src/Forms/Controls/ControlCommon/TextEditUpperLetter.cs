/*
 * A DevExpress TextEdit that, after focus leaves it, replaces its text with the result of the
 * ToUpperLetter extension, or with null when the text is blank. The Leave handler queues work on
 * the thread pool, and that work posts the change back to the control's UI thread with
 * BeginInvoke.
 */
namespace RBD.Client.Forms.Controls.ControlCommon
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;

    [DesignerSerializer(typeof(MySerializer), typeof(CodeDomSerializer))]
    public class TextEditUpperLetter : TextEdit
    {
        private RepositoryItemTextEdit fProperties;
        private System.ComponentModel.IContainer components = null;

        public TextEditUpperLetter()
        {
            this.InitializeComponent();
            this.Leave += (AfterGotFocus);
        }

        private void AfterGotFocus(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(
                a =>
                {
                    // The sender is the control that lost focus, so the text change targets that
                    // control.
                    var editor = sender as TextEdit;
                    if (editor != null)
                    {
                        EventHandler caa = delegate
                        {
                            // Text made only of whitespace becomes null.
                            editor.Text = !string.IsNullOrEmpty(editor.Text.Trim()) ? editor.Text.ToUpperLetter() : null;
                        };
                        try
                        {
                            // BeginInvoke runs the delegate on the UI thread that owns the
                            // control.
                            this.BeginInvoke(caa);
                        }
                        catch (InvalidOperationException)
                        {
                            // The control was disposed or lost its handle after focus left it.
                        }
                    }
                });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fProperties = new RepositoryItemTextEdit();
            ((ISupportInitialize)(this.fProperties)).BeginInit();
            this.SuspendLayout();
            // fProperties
            this.fProperties.AppearanceDisabled.ForeColor = Color.Black;
            this.fProperties.AppearanceDisabled.Options.UseForeColor = true;
            this.fProperties.Name = "fProperties";
            // TextEditUpperLetter
            this.Size = new Size(152, 20);
            ((ISupportInitialize)(this.fProperties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
