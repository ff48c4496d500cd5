using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.MVP;

namespace RBD.Client.Forms
{
    /// <summary>
    /// "Loading" window: a caption and a running progress bar, shown over the main window
    /// while it loads and by the launcher while the sign-in module answers.
    /// </summary>
    public class LoadingForm : RbdForm, ILoadingForm
    {
        public LoadingForm()
        {
            Text = "Загрузка";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 70);
            var label = new Label { Text = "Идет загрузка, подождите...", Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter };
            var progress = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 20 };
            Controls.Add(progress);
            Controls.Add(label);
        }
    }
}
