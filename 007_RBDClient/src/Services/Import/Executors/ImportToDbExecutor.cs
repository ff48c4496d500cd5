/*
 * Writes the prepared import data into the database in one guarded sequence. Refreshers prepare
 * each entity group, a backup is made and a transaction opens. The import manager from
 * ImportToDbFactory then imports dictionaries when allowed, then the collected data, and corrects
 * the database before the commit. Any exception rolls back the changes, clears the session,
 * reports failure and is rethrown.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.Executors.ImportToDb;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors
{
    public class ImportToDbExecutor : StepExecutorBase
    {
        #region Methods

        public override void Execute()
        {
            try
            {
                MessageManager.SendInfoMessage("Подготовка данных...");
                DataSourceManager.Refreshers.PCenters.PrepareToImport();
                DataSourceManager.Refreshers.Governments.PrepareToImport();
                DataSourceManager.Refreshers.Auditoriums.PrepareToImport();
                DataSourceManager.Refreshers.Schools.PrepareToImport();
                DataSourceManager.Refreshers.Participants.PrepareToImport();
                DataSourceManager.Refreshers.StationWorkerOnStation.PrepareToImport();
                DataSourceManager.Refreshers.ParticipantsExams.PrepareToImport();
                DataSourceManager.Refreshers.StationExamAuditory.PrepareToImport();
                DataSourceManager.Refreshers.ParticipantsExamsOnStation.PrepareToImport();
                DataSourceManager.Refreshers.StationWorkerOnExam.PrepareToImport();
                DataSourceManager.Refreshers.StationsExams.PrepareToImport();
                MessageManager.SendInfoMessage("Данные подготовлены...");
                
                // The backup is created before the transaction opens and before any import write.
                BackupRestoreService.CreateBackup(true);
                
                DataSourceManager.OpenTransaction(false);
                MessageManager.SendInfoMessage("Начало импорта");

                var mainExecutor = ImportToDbFactory.GetImportDbManager();

                // Deletion markers are broken before the operation count is calculated, and that
                // count sets the progress maximum for every later step, dictionaries included.
                mainExecutor.BreakDeletionMarkers();

                var count = mainExecutor.CalculateOperationCount();

                MessageManager.SetUpProgress(count);

                if (WizardSettings.AllowImportDictionaries)
                {
                    MessageManager.SendInfoMessage("Импорт справочников");

                    // Dictionaries are imported only when the wizard settings allow it, and the
                    // cache is cleared right after, as it is again after CorrectDb.
                    mainExecutor.ExecuteDictionary();
                    mainExecutor.ClearCache();

                    MessagesService.CallSearchTemplateChange(MainTreeType.Templates);
                }

                MessageManager.SendInfoMessage("Импорт сбора");

                mainExecutor.Execute();

                // Either condition is enough for the seating log to be written.
                if (WizardSettings.AllowImportPlanning || DataSourceManager.DataSource.HasPlanning)
                {
                    ImportToDbSeatingLog.WriteSeatingLog(DataSourceManager);
                }

                MessageManager.SendInfoMessage("Сохранение данных ...");
                // Flushing sends pending session changes to the database inside the open
                // transaction, so CorrectDb works on rows that include this import.
                DataSourceManager.Session.Flush();

                MessageManager.SendInfoMessage("Коррекция данных в БД ...");
                mainExecutor.CorrectDb();

                mainExecutor.ClearCache();

                DataSourceManager.CommitChanges();
                DataSourceManager.Session.Clear();

                RbdParticipants.CorrectAuthCode();

                ValidatorChecker.CheckData();
                MainTreeBuilder.Clear();
                MessageManager.SendSuccesfullyEvent(); 
            }
            catch (Exception)
            {
                DataSourceManager.RollbackChanges();
                DataSourceManager.Session.Clear();

                MessageManager.SendFailedEvent();

                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }

        }
        #endregion
    }
}
