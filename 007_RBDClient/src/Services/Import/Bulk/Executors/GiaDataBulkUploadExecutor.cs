/*
 * Runs the GIA bulk import step. It first makes sure a region key exists, then clears the
 * in-memory data sources, feeds each selected file to GiaDataBulkUploader, and finally merges
 * whatever was deserialized. DropIndexes and RestoreIndexes share a static flag, so CreateIndexes
 * runs only after a drop has run, and only once per drop.
 */
using System;
using System.Diagnostics;
using System.IO;
using RBD.Client.Components;
using RBD.Client.Services.Import.Bulk.SQL;
using RBD.Client.Services.Import.Executors.Base;
using static RBD.WinsdorContainer;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Bulk.Executors
{
   public class GiaDataBulkUploadExecutor : StepExecutorBase
    {
       /// <summary>
       /// Static, so every instance shares it: DropIndexes sets it and RestoreIndexes clears it.
       /// </summary>
       private static bool needToRestoreIndexes;
        private static IUserKeyService UserKeyService
        {
            // Resolved from the container on every access rather than cached.
            get { return GetContainer.Resolve<IUserKeyService>(); }
        }
        public override void Execute()
        {
            // Without a key the step stops here, before any data source is cleared or any file is
            // read.
            if (!UserKeyService.TryFillKey())
            {
                MessageManager.SendExceptionMessage("Не найден ключ региона в БД", null);
                return;
            }
            // A region key equal to Guid.Empty is replaced by a fresh Guid and saved, so the
            // upload always runs with a non-empty region.
            if (Key.Region==Guid.Empty)
            {
                Key.Region = Guid.NewGuid();
                UserKeyService.Save();
            }
            WizardSettings.Sender = ImportSenderType.GIA;
            var bulkUploader = new GiaDataBulkUploader(Configurator.CurrentConnectionString);
            DataSourceManager.DeserializedSources.Clear();
            DataSourceManager.DataSource.ClearAll();

            // In directory mode only the top-level files of the folder are taken, in the order
            // GetFiles returns them.
            var files = WizardSettings.SingleFileMode ? new []{new FileInfo(WizardSettings.ImportSourcePath)} : new DirectoryInfo(WizardSettings.ImportSourcePath).GetFiles();
            try
            {
                foreach (var file in files)
                {
                    var stopWatch = new Stopwatch();
                    stopWatch.Start();
                    bulkUploader.WriteRegionDataToDb(file);
                    stopWatch.Stop();
                    // Elapsed.Minutes is the minutes component of the TimeSpan, so a 90-second
                    // load reports 1.
                    MessageManager.SendInfoMessage(String.Format("Общее время загрузки файла {0} = {1} мин.", file.Name, stopWatch.Elapsed.Minutes));
                }


            }
            catch (Exception ex)
            {
                // An exception from any file ends the loop, so later files are skipped. The merge
                // below still runs on what was deserialized so far.
                MessageManager.SendExceptionMessage(ex.Message, ex);   
                Logger.GetLogger().Error(ex.Message, ex);
            }
            DataSourceManager.MergeDeserialized(DataSourceManager.DeserializedSources);
        }
       public static void DropIndexes(string connectionString)
        {
            MessageManager.SendInfoMessage("Удаление индексов из БД... ");
            SqlQueryExecutor.ExecuteQuery(SQLResources.DropIndexes, connectionString);
            needToRestoreIndexes = true;
        }

        public static void RestoreIndexes(string connectionString)
        {
            if (needToRestoreIndexes)
            {
                MessageManager.SendInfoMessage("Восстановление индексов в БД... ");
                SqlQueryExecutor.ExecuteQuery(SQLResources.CreateIndexes, connectionString);
            }
            needToRestoreIndexes = false;
        }
    }
}
