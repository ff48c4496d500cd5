/*
 * Restores the client's database from a stored backup record. Restore loads the backup row by key
 * and writes its archive bytes to a temp file. It then unzips the archive into a fresh folder and
 * deserializes the first extracted file into an export object. Inside one ActiveRecord transaction
 * it deletes every row of seventeen entity types and imports that object. Errors reach callers
 * through the Message event, and the helper services are resolved from the Windsor container.
 */
using System;
using System.IO;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
namespace RBD.Client.Services.Restore
{
	public class RestoreDataService : IRestoreDataService
	{
		/// <summary>
		/// Set to true only by FillFile when writing fails; Restore reads it to decide whether to
		/// skip unzipping and report errorMessage instead.
		/// </summary>
		private bool IsStop;
		/// <summary>
		/// Shared user-facing text sent through Message and written to the log whenever
		/// deserialization or the database import fails.
		/// </summary>
		private string errorMessage = "Невозможно произвести восстановление. Более подробная информация в логе ошибок";
		private EventHandler<CustomEventArgs<string>> messageHandler;
		public event EventHandler<CustomEventArgs<string>> Message
		{
			add
			{
				this.messageHandler = (EventHandler<CustomEventArgs<string>>)Delegate.Combine(this.messageHandler, value);
			}
			remove
			{
				this.messageHandler = (EventHandler<CustomEventArgs<string>>)Delegate.Remove(this.messageHandler, value);
			}
		}
		/// <summary>
		/// Starting with empty delegates keeps these two handlers non-null, so they can be invoked
		/// without a null check; messageHandler has no such default and stays null until someone
		/// subscribes.
		/// </summary>
		private EventHandler restoreSuccessHandler = delegate
		{
		};
		private EventHandler restoreFailedHandler = delegate
		{
		};
		public event EventHandler RestoreSuccess
		{
			add
			{
				this.restoreSuccessHandler = (EventHandler)Delegate.Combine(this.restoreSuccessHandler, value);
			}
			remove
			{
				this.restoreSuccessHandler = (EventHandler)Delegate.Remove(this.restoreSuccessHandler, value);
			}
		}
		public event EventHandler RestoreFailed
		{
			add
			{
				this.restoreFailedHandler = (EventHandler)Delegate.Combine(this.restoreFailedHandler, value);
			}
			remove
			{
				this.restoreFailedHandler = (EventHandler)Delegate.Remove(this.restoreFailedHandler, value);
			}
		}
		/// <summary>
		/// Writes the bytes from offset zero through OpenWrite, which overwrites without
		/// truncating. On any exception it sets IsStop, logs, and rethrows the exception to the
		/// caller.
		/// </summary>
		private void FillFile(FileInfo f, byte[] content)
		{
			try
			{
				using (FileStream fileStream = f.OpenWrite())
				{
					fileStream.Write(content, 0, content.Length);
					fileStream.Close();
				}
			}
			catch (Exception ex)
			{
				this.IsStop = true;
				Logger.GetLogger().Error("Невозможно записать данные в файл", ex);
				throw;
			}
		}
		public void Restore(int item)
		{
			RbdImportBackup byPrimaryKey = ActiveRecordBase<RbdImportBackup>.Find(item);
			FileInfo fileInfo = RestoreDataService.FolderService.CreateTempFile();
			this.FillFile(fileInfo, byPrimaryKey.ImportFile);
			ExportDataObjectEntity eod = new ExportDataObjectEntity();
			if (!this.IsStop)
			{
				// The Guid is appended directly to the temp path, so every restore extracts into a
				// new directory and never mixes with earlier extractions.
				string text = RestoreDataService.FolderService.TempFolderPath + Guid.NewGuid();
				RestoreDataService.Compress.UnZipFiles(fileInfo.FullName, text);
				DirectoryInfo directoryInfo = new DirectoryInfo(text);
				FileInfo[] files = directoryInfo.GetFiles();
				// An archive that yields no files is reported, and the temp file and extracted
				// folder are removed. Restore then returns before any table is touched.
				if (files.Length == 0)
				{
					this.messageHandler(this, new CustomEventArgs<string>("Ошибка в архиве данных. Восстановление невозможно"));
					RestoreDataService.FolderService.DeleteTempFile(fileInfo.FullName);
					directoryInfo.Delete(true);
					return;
				}
				try
				{
					// Only the first extracted file is deserialized; any other files in the folder
					// are ignored.
					eod = RestoreDataService.Serializer.Deserialize<ExportDataObjectEntity>(files[0].FullName);
				}
				catch (Exception ex)
				{
					this.messageHandler(this, new CustomEventArgs<string>(this.errorMessage));
					Logger.GetLogger().Error(this.errorMessage, ex);
					throw;
				}
			}
			else
			{
				if (this.messageHandler != null)
				{
					this.messageHandler(this, new CustomEventArgs<string>(this.errorMessage));
				}
				return;
			}
			// Deletions and import share this scope, so the database is only replaced as a whole.
			// If the scope is disposed without a rollback vote, the work commits.
			using (TransactionScope transactionScope = new TransactionScope())
			{
				try
				{
					ActiveRecordBase<RbdExpertsExams>.DeleteAll();
					ActiveRecordBase<RbdExpertsSubjects>.DeleteAll();
					ActiveRecordBase<RbdExperts>.DeleteAll();
					ActiveRecordBase<RbdcPlaces>.DeleteAll();
					ActiveRecordBase<RbdAuditoriums>.DeleteAll();
					ActiveRecordBase<RbdStationWorkersSubjects>.DeleteAll();
					ActiveRecordBase<RbdStationWorkers>.DeleteAll();
					ActiveRecordBase<RbdStations>.DeleteAll();
					ActiveRecordBase<RbdParticipantsExams>.DeleteAll();
					ActiveRecordBase<RbdParticipantsSubject>.DeleteAll();
					ActiveRecordBase<RbdSchoolParticipant>.DeleteAll();
					ActiveRecordBase<RbdParticipants>.DeleteAll();
					ActiveRecordBase<RbdSchools>.DeleteAll();
					ActiveRecordBase<RbdPCenters>.DeleteAll();
					ActiveRecordBase<RbdGovernments>.DeleteAll();
					ActiveRecordBase<RbdAreas>.DeleteAll();
					ActiveRecordBase<RbdCurrentRegion>.DeleteAll();
					RestoreDataService.Importer.Import(eod, true, ImportObjectType.All, null);
				}
				catch (Exception ex)
				{
					// Voting rollback undoes the deletions when the import throws, leaving the
					// previous data in place. Unlike deserialization errors, this one is logged
					// and not rethrown.
					transactionScope.VoteRollBack();
					this.messageHandler(this, new CustomEventArgs<string>(this.errorMessage));
					Logger.GetLogger().Error(this.errorMessage, ex);
					return;
				}
			}
		}
		/// <summary>
		/// Each of these properties resolves a new lookup from the container on every access;
		/// nothing is cached in this class.
		/// </summary>
		private static IImporterDataDictionarees Importer
		{
			get
			{
				return WinsdorContainer.GetContainer.Resolve<IImporterDataDictionarees>();
			}
		}
		private static ISerializer Serializer
		{
			get
			{
				return WinsdorContainer.GetContainer.Resolve<ISerializer>();
			}
		}
		private static ICompressFiles Compress
		{
			get
			{
				return WinsdorContainer.GetContainer.Resolve<ICompressFiles>();
			}
		}
		private static IFolderService FolderService
		{
			get
			{
				return WinsdorContainer.GetContainer.Resolve<IFolderService>();
			}
		}
	}
}
