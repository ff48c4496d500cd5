using System.Windows.Forms;

namespace RBD.Client.Forms.FormCommon
{
    /// <summary>
    /// Base of the client's dialogs and windows: the form sees keys before its controls
    /// (KeyPreview) and hands every released key to FormKeyUp, which dialogs override
    /// (e.g. Enter runs the dialog's main button).
    /// </summary>
    public class RbdForm : Form
    {
        public RbdForm()
        {
            KeyPreview = true;
            KeyUp += FormKeyUp;
        }

        /// <summary>
        /// A key was released anywhere on the form.
        /// </summary>
        protected virtual void FormKeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
