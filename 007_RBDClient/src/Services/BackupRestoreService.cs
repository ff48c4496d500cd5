/*
 * Makes timestamped copies of the local database file and restores it by way of a second instance
 * of the same executable. RestoreFromBackup first backs up the current database. It then starts
 * the executable with "-restore", its own process id, the chosen file and that backup's path, and
 * exits. RestoreLocalDatabase takes those three values, waits for the given process to end and
 * copies the chosen file over the database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Components;
using RBD.Client.Interfaces;
using static RBD.WinsdorContainer;

namespace RBD.Client.Services
{
    public class BackupRestoreService
    {
        protected static IFolderService FolderService => GetContainer.Resolve<IFolderService>();

        public static string CreateBackup(bool overwrite)
        {
            // LocalBackupFolder is joined by plain concatenation, so it must end with a path
            // separator; the timestamp is precise to the second, so two calls within one second
            // produce the same name.
            var backupFile =
                $"{FolderService.LocalBackupFolder + "Local_" + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss")}.fbd";

            try
            {
                // When a backup with this name already exists and overwrite is false, nothing is
                // copied, yet the path is still returned.
                if (!File.Exists(backupFile) ||
                    overwrite)
                {
                    var dbFile = AppDomain.CurrentDomain.BaseDirectory + "LOCALDB.FDB";

                    if (File.Exists(dbFile))
                    {
                        File.Copy(dbFile, backupFile, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetLogger()
                    .Error(ex);
            }

            // The path is returned even if no copy was made, for example when the database file is
            // absent or the copy failed and was only logged.
            return backupFile;
        }

        public static void RestoreFromBackup(string restoreFileName)
        {
            try
            {
                // Overwrite is true so the backup of the current database is made fresh, letting
                // it be recovered after the restore.
                var backupFileName = CreateBackup(true);
                var backupProcess = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = Application.ExecutablePath,
                        Arguments = string.Format("-restore \"{0}\" \"{1}\" \"{2}\"", Process.GetCurrentProcess().Id, restoreFileName, backupFileName),
                    },
                };

                backupProcess.Start();
                // Exiting releases the database file so the new instance can copy over it.
                Application.Exit();
            }
            catch (Exception e)
            {
                XtraMessageBox.Show("Невозможно восстановить данные из бэкапа\r\n" + e.Message);

                Logger.GetLogger().Error("RestoreFromBackup error", e);
            }
        }


        public static bool RestoreLocalDatabase(int processId, string restoreFileName, string backupfileName)
        {
            try
            {
                // GetProcessById throws ArgumentException when no process has that id, meaning the
                // old instance has already exited, so the restore continues.
                var process = Process.GetProcessById(processId);
                // Waits at most 15 seconds; if the old instance is still running afterwards, the
                // copy below is attempted anyway.
                // Polled: under Mono WaitForExit returns at once for a process that is not this one's child.
                var waitUntil = DateTime.Now.AddSeconds(15);
                while (!process.HasExited && DateTime.Now < waitUntil) System.Threading.Thread.Sleep(200);
            }
            catch (ArgumentException)
            {
            }
            catch (Exception e)
            {

                Logger.GetLogger().Error("RestoreLocalDatabase Не дождалиcь завершения основного потока", e);
                return false;
            }

            try
            {
                var localDbFile = $"{AppDomain.CurrentDomain.BaseDirectory}LOCALDB.FDB";
                // Overwriting replaces the current database; on failure the method logs and
                // returns false.
                File.Copy(restoreFileName, localDbFile, true);
                return true;
            }
            catch (Exception e)
            {
                Logger.GetLogger().Error("RestoreLocalDatabase Не удалось скопировать файл", e);
                return false;
            }
        }
    }
}
