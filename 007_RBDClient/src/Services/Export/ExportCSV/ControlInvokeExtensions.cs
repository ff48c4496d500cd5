using System;
using System.Windows.Forms;

namespace RBD.Client.Services.Export.ExportCSV
{
    public static class ControlInvokeExtensions
    {
        /// <summary>
        /// Runs the action on the control's own thread (the export runs on a background worker):
        /// through Invoke when called from another thread, else at once. Returns after it has run.
        /// </summary>
        public static void DoInvoke(this Control control, Action action)
        {
            if (control != null && control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
