using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components;
using RBD.Client.Reporting.IntegrityControl;

namespace RBD.Client.ApplicationLaunchers.UpdateModules
{
    /// <summary>
    /// Сверяет версию БД (rbd_Versions) с версией клиента и, если они расходятся, предупреждает;
    /// работа продолжается.
    /// </summary>
    public class CheckVersionAndWarningIfNotMathces : IPreStartActions
    {
        public void Execute()
        {
            bool hasError;
            var message = DbVersionCheck.Check(out hasError);
            if (hasError)
            {
                Logger.GetLogger().Warn(message);
                XtraMessageBox.Show(message, "Версия базы данных", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
