using System.Drawing;
using System.Windows.Forms;
using RBD.Client.MVP;

namespace RBD.Client.ApplicationLaunchers
{
    /// <summary>
    /// Start-up splash shown while the database connection is set up after sign-in:
    /// the application's name and icon from the resource wrapper.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);
            BackColor = SystemColors.Window;
            var resource = ServicesPresenter.Resource;
            Text = resource.AplicationName;
            Icon = resource.Icon();
            var title = new Label { Text = resource.AplicationName, Dock = DockStyle.Top, Height = 50, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            var state = new Label { Text = "Подключение к базе данных...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(state);
            Controls.Add(title);
        }
    }
}
