/*
 * Shows tray balloon notifications through one NotifyIcon made visible at construction; the two
 * shorter Show overloads use the wrapper's application name as caption and pass to the
 * three-argument overload.
 */
using System.Drawing;
using System.Windows.Forms;
using RBD.Resources.Wrapper;

namespace RBD.Client.Services
{
    internal class NotificationService : INotificationService
    {
        private readonly NotifyIcon _notify;

        public NotificationService()
        {
            _notify = new NotifyIcon { Icon = Resorce.Icon(), Visible = true };
        }

        /// <summary>
        /// Resolves the wrapper from the container on every access rather than caching it.
        /// </summary>
        protected static IWrapper Resorce
        {
            get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); }
        }

        public void Show(string text)
        {
            Show(text, Resorce.AplicationName, ToolTipIcon.None);
        }

        public void Show(string text, ToolTipIcon toolTipIcon)
        {
            Show(text, Resorce.AplicationName, toolTipIcon);
        }

        public void Show(string text, string caption, ToolTipIcon toolTipIcon)
        {
            _notify.BalloonTipTitle = caption;
            _notify.BalloonTipIcon = toolTipIcon;
            _notify.BalloonTipText = text;
            // Timeout is in milliseconds, so this requests five seconds.
            _notify.ShowBalloonTip(5000);
        }
    }
}
