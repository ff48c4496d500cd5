/*
 * Shows an alert over an owner form with a caption, text and event handler.
 */
using System.Windows.Forms;

namespace RBD.Client.Services
{
    public interface IAlertService
    {
        void ShowAlert( Form owner, string caption, string text, System.EventHandler handler );
    }
}
