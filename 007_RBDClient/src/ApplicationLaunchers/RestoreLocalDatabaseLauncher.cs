using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components;
using RBD.Client.Services;

namespace RBD.Client.ApplicationLaunchers
{
    /// <summary>
    /// Запуск "-restore &lt;pid&gt; &lt;файл восстановления&gt; &lt;файл резервной копии&gt;"
    /// (его делает BackupRestoreService.RestoreFromBackup / LocalBackupPresenter и закрывает себя):
    /// дождаться выхода прежнего процесса, положить выбранную копию на место LOCALDB.FDB и снова
    /// запустить программу обычным образом. Если копирование не удалось, на место возвращается
    /// резервная копия, снятая перед восстановлением.
    /// </summary>
    public class RestoreLocalDatabaseLauncher : WindowsFormApplicationLauncher
    {
        public override void Launch()
        {
            base.Launch();
            var args = Environment.GetCommandLineArgs();
            int processId;
            int.TryParse(args[2], out processId);
            var restoreFileName = args[3];
            var backupFileName = args[4];
            Logger.GetLogger().InfoFormat("Restore local database from {0} (backup {1})", restoreFileName, backupFileName);

            if (!BackupRestoreService.RestoreLocalDatabase(processId, restoreFileName, backupFileName))
            {
                // The failed copy may have left the database half-written: the copy taken just
                // before the restore goes back in its place.
                BackupRestoreService.RestoreLocalDatabase(processId, backupFileName, backupFileName);
                XtraMessageBox.Show("Невозможно восстановить данные из бэкапа", "Восстановление данных",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Process.Start(Application.ExecutablePath);
        }
    }
}
