/*
 * Lists, creates, deletes and restores copies of LOCALDB.FDB, which are kept as .fbd files in the
 * local backup folder. Each action ends by rebuilding the list from disk, so the view matches the
 * folder even after a failed step. A restore first backs up the current database, then starts a
 * new instance of this executable and exits the current one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class LocalBackupPresenter: Presenter<ILocalBackup,Form>
	{
		public LocalBackupPresenter(Type form)
			: base(form)
		{
			RebuidList();

			View.Backup += ViewBackup;
			View.Restore += ViewRestore;
			View.DeleteBackups += ViewDeleteBackups;
		}

		private void RebuidList()
		{
			var list = new List<LocalBackupEntity>();
			// GetFiles sits outside the try, so a folder that is missing or unreadable raises to
			// the constructor or handler instead of showing the message.
			var d = Directory.GetFiles(ServicesPresenter.FolderService.LocalBackupFolder, "*.fbd", SearchOption.TopDirectoryOnly);
			try
			{
				foreach (var file in d)
				{
					list.Add(new LocalBackupEntity(new FileInfo(file)));
				}
			}
			catch (Exception e)
			{
				XtraMessageBox.Show("Невозможно прочитать файлы из директории для резервного копирования\r\n" + e.Message);
			}
			View.Backups = list;
		}

		private void ViewBackup(object sender, EventArgs e)
		{
			try
			{
				CreateBackup(false);
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show("Невозможно создать резервную копию локальной БД\r\n" + ex.Message);
			}
			
			RebuidList();
		}

		private void ViewRestore(object sender, EventArgs e)
		{
			// A restore needs exactly one checked backup.
			if (View.CheckedBackups.Count != 1)
			{
				XtraMessageBox.Show("Необходимо выбрать один файл для восстановления");
				return;
			}

			var r = XtraMessageBox.Show("Вы уверены что хотите восстановить базу данных из резервной копии?\r\n\r\nПриложение будет перезапущено.", "Восстановление локальной БД", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (r != DialogResult.Yes)
				return;

			RestoreFromBackup(View.CheckedBackups[0].FullName);
		}

		private static string CreateBackup(bool overwrite)
		{
			// The folder path is joined directly to Local_ and a timestamp to the second, so the
			// path must end with a separator.
			var backupFileName = string.Format("{0}Local_{1}.fbd", ServicesPresenter.FolderService.LocalBackupFolder,
			                                   DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss"));
			// Without overwrite, an existing file from the same second is kept, and its name is
			// still returned.
			if (!File.Exists(backupFileName) || overwrite)
			{
				var localFileName = AppDomain.CurrentDomain.BaseDirectory + "LOCALDB.FDB";
				File.Copy(localFileName, backupFileName, true);
			}
			return backupFileName;
		}

		private static void RestoreFromBackup(string restoreFileName)
		{
			try
			{
				// The current database is copied first, and that copy's path goes into the
				// -restore arguments along with the process id and the chosen file.
				var backupFile = CreateBackup(true);
				var updateProcess = new Process
				                    	{
				                    		StartInfo =
				                    			{
				                    				FileName = Application.ExecutablePath,
				                    				Arguments =
				                    					string.Format("-restore \"{0}\" \"{1}\" \"{2}\"",
				                    					              Process.GetCurrentProcess().Id,
				                    					              restoreFileName,
				                    					              backupFile)
				                    			}
				                    	};
				updateProcess.Start();
				Application.Exit();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show("Невозможно восстановить данные из бэкапа\r\n" + ex.Message);
				Logger.GetLogger().Error("RestoreFromBackup error", ex);
			}

		}

		private void ViewDeleteBackups(object sender, EventArgs e)
		{
			if (View.CheckedBackups.Count == 0)
			{
				XtraMessageBox.Show("Не выбран ни одного файла.");
				return;
			}

			try
			{
				// The first failed delete stops the loop, so later checked files remain.
				foreach (var o in View.CheckedBackups)
				{
					File.Delete(o.FullName);
				}
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show("Невозможно удалить файлы резервных копий\r\n" + ex.Message);
			}

			RebuidList();
		}
	}
}
