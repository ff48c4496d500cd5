/*
 * Base for import executors that write the wizard's loaded data into the database. Execute runs
 * permanent deletions for a correction import and otherwise hands off to the subclass's
 * SaveDataToDb. The other public methods count progress steps, run SQL repair and marker scripts
 * on the shared session, and clear the shared cache. The managers, cache and config are looked up
 * again from their containers on every property access.
 */
using System;
using RBD.Client.Components;
using RBD.Client.BL;
using RBD.Client.Domain;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Messaging;
using NHibernate.Criterion;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using NHibernate;
using RBD.Client.Services.ValidateChecker;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.ImportToDb
{
    abstract class ImportToDbAbstract
    {
        #region fields
        public static WizardDataSourceManager DataSourceManager { get { return WizardManagers.GetManager.Resolve<WizardDataSourceManager>(); } }
        static CacheDictionary Cache { get { return WinsdorContainer.GetContainer.Resolve<CacheDictionary>(); } }
        public static WizardMessageManager MessageManager { get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); } }
        public static WizardSettingsManager WizardSettings { get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); } }
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }
        #endregion fields

        #region method that has different impliment in concrete child classes
        protected abstract void SaveDataToDb();
        #endregion method that has different impliment in concrete child classes

        #region methods that has same impliment in concrete child classes
        public virtual void ExecuteDictionary() //Справочники, которые должны выполнятся первыми без контроля
        {
            new SaveDictionariesToDb(DataSourceManager.DataSource).ExecuteAll();
        }

        public int CalculateOperationCount() //Подсчет кол-ва операций сохранения, чтобы прогрессбар был красивый
        {
            // Commons and Participants items are always counted for the current Step; the other
            // groups are added only when their settings allow.
            int opCount = DataSourceManager.DataSource.GetSborItemsCount(Step, ImportGroup.Commons, ImportGroup.Participants);
            if (WizardSettings.AllowImportDictionaries)
            {
                opCount += DataSourceManager.DataSource.GetDictionariesCount();
            }

            // Technologies items count when planning import is enabled or the source already holds
            // planning data.
            if (WizardSettings.AllowImportPlanning || DataSourceManager.DataSource.HasPlanning)
            {
                opCount += DataSourceManager.DataSource.GetSborItemsCount(Step, ImportGroup.Technologies);
            }
            // One extra step on top of the items, e.g. 10 common items plus 3 dictionaries without
            // planning gives 14.
            return opCount + 1;
        }

        public virtual void Execute()//главный метод который осуществляет сохранение данных(создание сущностей и сохранение в базу).
        {
            // For a correction import SaveDataToDb is never called, so with AllowPermanentDeletion
            // off nothing is written.
            if (DataSourceManager.DataSource.IsCorrectionImport())//если это импорт для исправления(корректировак созданной сессии)
            {
                if (WizardSettings.AllowPermanentDeletion)//если указанно что в файле присутствуют операции удаления - удялем перманентно
                {
                    // Planning deletions run before the sbor deletions.
                    new DeletePermanentlyPlanningAction(DataSourceManager.DataSource).ExecuteAll();
                    new DeletePermanentlySborAction(DataSourceManager.DataSource).ExecuteAll();
                }
            }
            else
            {
                SaveDataToDb();
            }
        }

        public void CorrectDb()
        {
            var querys = ValidatorChecker.GetRepairQueries(ConfigService.MssqlConnection);
            // The bar is sized to the query count plus one, and one step is taken at once so it
            // moves before any query runs.
            MessageManager.SetUpProgress(querys.Count + 1);
            MessageManager.DoProgressStep();

            foreach (var query in querys)
            {
                // Empty queries are skipped but still advance the bar, so the step total stays
                // right.
                if (!string.IsNullOrEmpty(query))
                {
                    // A semicolon is appended, and the session is flushed after each query.
                    DataSourceManager.Session.CreateSQLQuery(query + ";").ExecuteUpdate();
                    DataSourceManager.Session.Flush();
                }
                MessageManager.DoProgressStep();
            }
        }

        public void BreakDeletionMarkers()
        {
            // The script is split on '^' into separate statements; unlike CorrectDb there is no
            // flush and no progress reporting.
            string[] querys = DataValidatorScripts.BreakMarkers.Split('^');

            string query;
            for (int i = 0; i < querys.Length; i++)
            {
                query = querys[i];
                // Выполним запрос
                if (!string.IsNullOrEmpty(query))
                    DataSourceManager.Session.CreateSQLQuery(query + ";").ExecuteUpdate();
            }
        }

        public void ClearCache()
        {
            Cache.Clear();
        }

        /// <summary>
        /// Defaults to 1; subclasses override it to change which step's items
        /// CalculateOperationCount counts.
        /// </summary>
        protected virtual int Step
        {
            get { return 1; }
        }

        #endregion methods that has same impliment in concrete child classes
    }
}
