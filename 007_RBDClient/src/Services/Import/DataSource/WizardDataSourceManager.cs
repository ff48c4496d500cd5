/*
 * Holds the import wizard's working data and combines it. The data is the deserialized input
 * sources, the ImportDataSource they end up in, and cached lists of existing database rows read by
 * raw SQL. MergeDeserialized first folds every source into a fresh temporary data source. It then
 * carries the sender info, one current region and, when allowed, dictionaries into DataSource,
 * filters duplicates and runs id correction between the two. Settings, messaging, session and
 * transaction objects are resolved from containers on every access, so the class keeps no
 * reference to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Helpers;
using RBD.Client.Interfaces;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;
using RBD.Common.Enums;
using TORNETOR.Client.Components;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.DataSource
{
    public class WizardDataSourceManager
    {
        public DataSourceRefresher Refreshers
        {
            get { return _refresher; }
        }

        /// <summary>
        /// Created once per manager and exposed through Refreshers; GlobalProcessObjectsBrokenTree
        /// runs its passes.
        /// </summary>
        private readonly DataSourceRefresher _refresher = new DataSourceRefresher();
        /// <summary>
        /// These five lists stay null until their property is first read. After that the same list
        /// is returned for the manager's lifetime, so database changes made later are not seen.
        /// </summary>
        private List<CodeEntity> _schoolsDbCodeEntities;
        private List<CodeEntity> _stationsDbCodeEntities;
        private List<ExpertsDto> _expertsDbDocumentEntities;
        private List<StationWorkersDto> _workersDbDocumentEntities;
        private List<ParticipantsDto> _participantsDbDocumentEntities;
        public bool DeserializedSourcesIsEmpty
        {
            // True when no source is both valid and not excluded, so an empty list also gives
            // true.
            get { return !this.DeserializedSources.Any(c => !c.IsExcluded && c.IsValid); }
        }

        /// <summary>
        /// Filled from outside; MergeDeserialized takes its own sources argument rather than
        /// reading this list.
        /// </summary>
        public List<DeserializedData> DeserializedSources { get; set; }
        public ImportDataSource DataSource { get; set; }

        public bool DeserializedSourcesHasErrors
        {
            get
            {
                // Swaps a null list for an empty one, so the check below returns false instead of
                // failing.
                if (DeserializedSources == null)
                    DeserializedSources = new List<DeserializedData>();

                return DeserializedSources.Count(c => c.HasErrors) > 0;
            }
        }

        public WizardDataSourceManager()
        {
            // DataSource starts with a null sender; MergeDeserialized later sets Sender and
            // SendersGovernmentsIds on it.
            this.DataSource = new ImportDataSource(null);
            this.DeserializedSources = new List<DeserializedData>();
        }

        /// <summary>
        /// Read from the session factory on each access, so it follows whatever session that
        /// factory currently holds.
        /// </summary>
        public NHibernate.ISession Session
        {
            get
            {
                return SessionFactory.Session;
            }
        }

        public void OpenTransaction(Boolean force)
        {
            // With force, any open transaction is rolled back first, so its uncommitted changes
            // are dropped before the new one is opened.
            if (force)
                SessionFactory.RollbackTransaction();
            SessionFactory.OpenTransaction(force);
        }

        public void CommitChanges()
        {
            SessionFactory.CommitTransaction();
        }

        public void RollbackChanges()
        {
            SessionFactory.RollbackTransaction();
        }

        public void MergeDeserialized(IEnumerable<DeserializedData> sources)
        {
            // The progress setup value depends on whether dictionary import is allowed.
            if (WizardSettings.AllowImportDictionaries)
                MessageManager.SetUpProgress(51);
            else
                MessageManager.SetUpProgress(35);

            MessageManager.SendInfoMessage("Подождите пожалуйста, идет объединение источников данных...");
            // Everything from the inputs is merged into a separate data source first; only the
            // parts copied below reach DataSource.
            ImportDataSource dataSourceData = MergeDeserializedSources(sources);

            //Если разрешён импорт справочников
            //Объединяем, сопоставляем справочники используя корректирующие поля Id
            if (WizardSettings.AllowImportDictionaries)
            {
                // Dictionaries are merged before duplicate filtering and id correction. Here
                // DataSource is the first argument and the merged data the second.
                new MergeDictionaries(this.DataSource, dataSourceData).ExecuteAll();
            }
            
            // These two assignments replace whatever DataSource held before rather than adding to
            // it.
            this.DataSource.SendersGovernmentsIds = dataSourceData.SendersGovernmentsIds;
            this.DataSource.Sender = dataSourceData.Sender;
            
            // Only the first current region marked ReadyToImport is taken. If none is marked,
            // CurrentRegions is left unchanged.
            ImportEntity<CurrentRegionDto> currentRegionDto = dataSourceData.CurrentRegions
                .FirstOrDefault(c => c.ReadyToImport);

            if (currentRegionDto != null)
                DataSource.CurrentRegions.Add(currentRegionDto);

            // Runs before the id correction below, which takes the merged data first and
            // DataSource second, the reverse of MergeDictionaries.
            DataSourceFilters.ExcludeDuplicates(this.DataSource, dataSourceData);
            
            //Выполняем корректировку полей Id
            new MergeCorrectionIds(dataSourceData, this.DataSource).ExecuteAll();

            // Only the Ppe sender type searches DataSource for logical duplicates and copies the
            // merged report journal. For other types the journal built during merging is not
            // carried over.
            if (WizardSettings.Sender == ImportSenderType.Ppe)
            {
                //Для ППЭ нужно найти логические дубли (разные участники с одинаковыми паспортами)
                this.DataSource.FindLogicalDuplicatesInSource();
                this.DataSource.ReportJournal.AddRange(dataSourceData.ReportJournal);                
            }

            MessageManager.SendInfoMessage("Объединение источников данных завершено.");
        }

        /// <summary>
        /// Example: two sources exporting exams {1,2} and {2,3} give the combined sender
        /// ExportedExamsIds {1,2,3}. SendersGovernmentsIds gets one MOYOId per source, in source
        /// order, with repeats kept.
        /// </summary>
        private static ImportDataSource MergeDeserializedSources(IEnumerable<DeserializedData> sources)
        {
            #region Обработка идентификаторов запрошенных выгрузок

            var examsIds = new HashSet<int>();
            sources.Select(c => c.Sender.ExportSettings)
                .ToList()
                .ForEach(c => examsIds.UnionWith(c.ExportedExamsIds));

            var sender = new SenderInfo
                         {
                             ExportSettings = new ExportSettings
                                              {
                                                  ExportedExamsIds = examsIds
                                              }
                         };
            #endregion

            var ds = new ImportDataSource(sender)
                     {
                         SendersGovernmentsIds = sources.Select(c => c.Sender.MOYOId).ToList()
                     };

            // Sources are merged in input order. For each one the steps run in this fixed order:
            // domain data (only when dictionaries are allowed), id correction, then the Sbor,
            // GiaDataCollect and Planning merges. Unlike the other steps, Sbor and Planning also
            // get the source's sender.
            foreach (DeserializedData source in sources)
            {
                if (WizardSettings.AllowImportDictionaries)
                    ds.MergeData(source.Data, ImportGroup.Domain);

                new MergeCorrectionIds(source.Data, ds).ExecuteAll();
                new MergeSbor(source.Data, ds, source.Sender).ExecuteAll();
                new MergeGiaDataCollect(source.Data, ds).ExecuteAll();
                new MergePlanning(source.Data, ds, source.Sender).ExecuteAll();
            }

            return ds;
        }

        public void GlobalProcessObjectsBrokenTree()
        {
            // The dictionary pass runs only when dictionary import is allowed, and always before
            // the pass over all refreshers.
            if (WizardSettings.AllowImportDictionaries)
                Refreshers.Dictionaries.ProcessDeletedBlockedHidden();

            Refreshers.ProcessDeletedBlockedHiddenAll();
        }

        public List<CodeEntity> SchoolsDbCodeEntities
        {
            get
            {
                if (_schoolsDbCodeEntities != null)
                    return _schoolsDbCodeEntities;

                // The list is assigned before the query runs. If the query throws, this empty list
                // stays cached and later reads return it.
                _schoolsDbCodeEntities = new List<CodeEntity>();

                // Reads only rows with DeleteType 0 and maps them by alias: SchoolID becomes Id
                // and SchoolCode becomes CodeInt.
                var query = new Castle.ActiveRecord.Queries.SimpleQuery<CodeEntity>(typeof(RbdSchools), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                @"SELECT 
                        SchoolID as Id, 
                        SchoolCode as CodeInt
                      FROM rbd_Schools WHERE DeleteType = 0");

                // AliasToBean fills the CodeEntity properties whose names match the column
                // aliases, so renaming an alias leaves that property unset.
                query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(CodeEntity)));

                _schoolsDbCodeEntities.AddRange(query.Execute());
                return _schoolsDbCodeEntities;
            }
        }

        public List<CodeEntity> StationsDbCodeEntities
        {
            get
            {
                if (_stationsDbCodeEntities != null)
                    return _stationsDbCodeEntities;

                _stationsDbCodeEntities = new List<CodeEntity>();

                // Same pattern as schools: StationID becomes Id and StationCode becomes CodeInt,
                // limited to DeleteType 0.
                var query = new Castle.ActiveRecord.Queries.SimpleQuery<CodeEntity>(typeof(RbdStations), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                @"SELECT 
                        StationID as Id, 
                        StationCode as CodeInt
                      FROM rbd_Stations WHERE DeleteType = 0");

                query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(CodeEntity)));

                _stationsDbCodeEntities.AddRange(query.Execute());
                return _stationsDbCodeEntities;
            }
        }

        public List<ExpertsDto> ExpertsDbDocumentEntities
        {
            get
            {
                if (_expertsDbDocumentEntities != null)
                    return _expertsDbDocumentEntities;

                _expertsDbDocumentEntities = new List<ExpertsDto>();

                // Experts are filtered on IsDeleted instead of DeleteType. ExpertID becomes DtoID
                // and the other columns keep their names for the mapping.
                var query = new Castle.ActiveRecord.Queries.SimpleQuery<ExpertsDto>(typeof(RbdExperts), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                @"SELECT 
                    ExpertID as DtoID,
                    Name,
                        SecondName,
                        Surname, 
                    DocumentSeries, 
                    DocumentNumber, 
                    DocumentTypeCode,
                    BirthYear 
                  FROM rbd_Experts WHERE IsDeleted = 0");

                query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ExpertsDto)));
                
                _expertsDbDocumentEntities.AddRange(query.Execute());
                return _expertsDbDocumentEntities;
            }
        }

        public List<StationWorkersDto> WorkersDbDocumentEntities
        {
            get
            {
                if (_workersDbDocumentEntities != null)
                    return _workersDbDocumentEntities;

                _workersDbDocumentEntities = new List<StationWorkersDto>();

                // Only workers with a document type are read. DocumentTypeCode is aliased to
                // DocumentType here, unlike the experts and participants queries.
                var query = new Castle.ActiveRecord.Queries.SimpleQuery<StationWorkersDto>(typeof(RbdStationWorkers), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                @"SELECT 
                        StationWorkerID as DtoID, 
                        Name,
                        SecondName,
                        Surname,
                        DocumentSeries, 
                        DocumentNumber, 
                        DocumentTypeCode as DocumentType,
                        BirthYear
                      FROM rbd_StationWorkers WHERE DeleteType = 0 AND DocumentTypeCode IS NOT NULL");

                query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(StationWorkersDto)));

                _workersDbDocumentEntities.AddRange(query.Execute());
                return _workersDbDocumentEntities;
            }
        }

        public List<ParticipantsDto> ParticipantsDbDocumentEntities
        {
            get
            {
                if (_participantsDbDocumentEntities != null)
                    return _participantsDbDocumentEntities;

                _participantsDbDocumentEntities = new List<ParticipantsDto>();

                // Keeps DeleteType 0 or 14 and leaves out rows where ParticipantDouble is set. It
                // reads BirthDay where the other person queries read BirthYear.
                var query = new Castle.ActiveRecord.Queries.SimpleQuery<ParticipantsDto>(typeof(RbdParticipants), Castle.ActiveRecord.Queries.QueryLanguage.Sql,
                                @"SELECT 
                        ParticipantID as DtoID, 
                        Name,
                        SecondName,
                        Surname,
                        DocumentSeries, 
                        DocumentNumber, 
                        DocumentTypeCode,
                        BirthDay 
                      FROM rbd_Participants WHERE DeleteType in (0, 14) AND ParticipantDouble IS NULL");

                query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(ParticipantsDto)));

                _participantsDbDocumentEntities.AddRange(query.Execute());
                return _participantsDbDocumentEntities;
            }
        }

        public static WizardMessageManager MessageManager
        {
            // Resolved from the wizard manager container on each read, so it is not stored.
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }
        public static WizardSettingsManager WizardSettings
        {
            get { return WizardManagers.GetManager.Resolve<WizardSettingsManager>(); }
        }
        protected static NHSessionFactory SessionFactory
        {
            // Backs Session and the three transaction methods above.
            get { return WinsdorContainer.GetContainer.Resolve<NHSessionFactory>(); }
        }

        protected ILocker Locker
        {
            get { return WinsdorContainer.GetContainer.Resolve<ILocker>(); }
        }
        public static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
