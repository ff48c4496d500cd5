/*
 * Displays a comment in a read-only, vertically scrolling multi-line text box that fills the 420
 * by 240 control; the text is set and read through Comment.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Комментарий к апелляции (только для чтения), показывается в отдельном окне.
    /// </summary>
    public class ParticipantApellsComment : XtraUserControl
    {
        private readonly TextBox _comment = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical
        };

        public ParticipantApellsComment()
        {
            Size = new System.Drawing.Size(420, 240);
            Controls.Add(_comment);
        }

        public string Comment
        {
            get { return _comment.Text; }
            // Null becomes an empty string, so the getter never returns null.
            set { _comment.Text = value ?? string.Empty; }
        }
    }
}
