/*
 * Reports exceptions to the user in two ways: a detail dialog that appears only in debug mode, and
 * an alert posted to the main window. If posting the alert fails, it shows a plain message box and
 * logs the failure instead.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components;
using RBD.Client.Forms.Dialogs;
using RBD.Common.Interfaces;

namespace RBD.Client.Services
{
    internal static class ErrorService
    {
        private static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

        private static bool _debug;
        static ErrorService()
        {
            // Debug mode is read once, when the class is first used, so a later config change has
            // no effect for the rest of the process.
            _debug = ConfigService.DebugMode;
        }

        public static void ShowError(Exception exception)
        {
            if (_debug)
            {
                new ErrorDialog(exception).ShowDialog();
            }
        }

        public static void ShowRedFlag(Exception exception)
        {
            try
            {
                // Only the first open main form gets the alert, and if none is open nothing is
                // shown.
                foreach (object of in Application.OpenForms)
                {
                    if (of is RBD.Client.mainform)
                    {
                        (of as RBD.Client.mainform).ShowAlert(string.Format("{0}\r\n{1}", exception.Message, exception.StackTrace));
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Ошибка");
                Logger.GetLogger().Error("", ex);
            }
        }

    }
}
