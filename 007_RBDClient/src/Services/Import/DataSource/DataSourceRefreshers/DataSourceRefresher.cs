/*
 * Keeps one shared instance of each entity refresher and runs them over the import data source
 * held by the wizard's data source manager. UpdateIdentities refreshes database ids, with some
 * parts gated by wizard settings. ProcessDeletedBlockedHiddenAll runs every refresher's deletion,
 * breakage and hiding pass in a fixed parent-to-child order while advancing the wizard progress.
 * The message, settings and data source managers are resolved from WizardManagers on each access.
 * The DataSource property reads and writes the manager's data source, so refreshers reached
 * through DataSourceManager.Refreshers work on the same data.
 */
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Messaging;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
    public class DataSourceRefresher
    {
        /// <summary>
        /// The refreshers are static, so every DataSourceRefresher instance hands out the same
        /// objects.
        /// </summary>
        private static readonly AreasRefresher _areas = new AreasRefresher();
        private static readonly AuditoriumsRefresher _auditoriums = new AuditoriumsRefresher();
        private static readonly DictionariesRefresher _dictionaries = new DictionariesRefresher();
        private static readonly ExpertsRefresher _experts = new ExpertsRefresher();
        private static readonly GovernmentsRefresher _governments = new GovernmentsRefresher();
        private static readonly ParticipantsRefresher _participants = new ParticipantsRefresher();
        private static readonly PCentersRefresher _pcenters = new PCentersRefresher();
        private static readonly SchoolsRefresher _schools = new SchoolsRefresher();
        private static readonly StationsRefresher _stations = new StationsRefresher();
        private static readonly StationWorkersRefresher _stationWorkers = new StationWorkersRefresher();
        private static readonly ParticipantsExamsRefresher _participantsExamsRefresher = new ParticipantsExamsRefresher();
        private static readonly SchoolAddressRefresher _schoolAddressRefresher = new SchoolAddressRefresher();
        private static readonly CurrentRegionAddressRefresher _currentRegionAddressRefresher = new CurrentRegionAddressRefresher();
        private static readonly StationsExamsRefresher _stationsExams = new StationsExamsRefresher();
        private static readonly StationExamAuditoryRefresher _stationExamAuditory = new StationExamAuditoryRefresher();
        private static readonly ParticipantsExamsOnStationRefresher _participantsExamsOnStation = new ParticipantsExamsOnStationRefresher();
        private static readonly ParticipantsExamsPlacesOnStationRefresher _participantsExamsPlacesOnStation = new ParticipantsExamsPlacesOnStationRefresher();
        private static readonly StationWorkerOnStationRefresher _stationWorkerOnStation = new StationWorkerOnStationRefresher();
        private static readonly StationWorkerOnExamRefresher _stationWorkerOnExam = new StationWorkerOnExamRefresher();

        #region Refreshers

        /// <summary>
        /// Each property returns the shared static instance; AreasRefresher uses the Stations and
        /// Schools ones through DataSourceManager.Refreshers to cascade its marks.
        /// </summary>
        public AreasRefresher Areas => _areas;
        public AuditoriumsRefresher Auditoriums => _auditoriums;
        public DictionariesRefresher Dictionaries => _dictionaries;
        public ExpertsRefresher Experts => _experts;
        public GovernmentsRefresher Governments => _governments;
        public ParticipantsRefresher Participants => _participants;
        public PCentersRefresher PCenters => _pcenters;
        public SchoolsRefresher Schools => _schools;
        public StationsRefresher Stations => _stations;
        public StationWorkersRefresher StationWorkers => _stationWorkers;
        public ParticipantsExamsRefresher ParticipantsExams => _participantsExamsRefresher;
        public SchoolAddressRefresher SchoolAddress => _schoolAddressRefresher;
        public CurrentRegionAddressRefresher CurrentRegionAddress => _currentRegionAddressRefresher;
        public StationsExamsRefresher StationsExams => _stationsExams;
        public StationExamAuditoryRefresher StationExamAuditory => _stationExamAuditory;
        public ParticipantsExamsOnStationRefresher ParticipantsExamsOnStation => _participantsExamsOnStation;
        public ParticipantsExamsPlacesOnStationRefresher ParticipantsExamsPlacesOnStation => _participantsExamsPlacesOnStation;
        public StationWorkerOnStationRefresher StationWorkerOnStation => _stationWorkerOnStation;
        public StationWorkerOnExamRefresher StationWorkerOnExam => _stationWorkerOnExam;

        #endregion

        /// <summary>
        /// Region requisite ids are refreshed only when dictionary import is allowed, and the sbor
        /// identity action always runs on the current data source. Planning ids are refreshed when
        /// planning import is allowed or when the data source already has planning.
        /// </summary>
        public void UpdateIdentities()
        {
            if (WizardSettings.AllowImportDictionaries)
            {
                // OfType keeps only the requisites that implement IImportEntity, so RefreshDbIds
                // sees import entities alone.
                DataSource.RegionRequisites.OfType<IImportEntity>().RefreshDbIds();
            }

            ((ISborActions)new UpdateIdentitiesSborAction(DataSource)).ExecuteAll();

            if (WizardSettings.AllowImportPlanning || DataSource.HasPlanning)
            {
                DataSource.PlanningRefreshDbIds();
            }
        }

        /// <summary>
        /// Пометка удаленных и сломанных источников данных, в том числе каскадное удаление дочерних записей
        /// </summary>
        public void ProcessDeletedBlockedHiddenAll()
        {
            // Parents run before children: pcenters and governments first, then areas, schools,
            // stations and the rest, so the marks a parent sets are already in place when its
            // children's refresher runs. Schools and stations are also processed from inside
            // Areas, so each runs twice.
            MessageManager.DoProgressStep();
            PCenters.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Governments.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Areas.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Schools.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Stations.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Auditoriums.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            StationWorkers.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Experts.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            Participants.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
            // The link and address refreshers from here on share the single progress step taken
            // after them, so the whole method advances progress eleven times.
            StationWorkerOnStation.ProcessDeletedBlockedHidden();
            ParticipantsExams.ProcessDeletedBlockedHidden();
            StationsExams.ProcessDeletedBlockedHidden();
            StationExamAuditory.ProcessDeletedBlockedHidden();
            ParticipantsExamsOnStation.ProcessDeletedBlockedHidden();
            ParticipantsExamsPlacesOnStation.ProcessDeletedBlockedHidden();
            StationWorkerOnExam.ProcessDeletedBlockedHidden();
            SchoolAddress.ProcessDeletedBlockedHidden();
            CurrentRegionAddress.ProcessDeletedBlockedHidden();
            MessageManager.DoProgressStep();
        }

        /// <summary>
        /// Resolved anew on every access rather than cached in a field.
        /// </summary>
        public static WizardMessageManager MessageManager => WizardManagers.GetManager.Resolve<WizardMessageManager>();

        public static WizardSettingsManager WizardSettings => WizardManagers.GetManager.Resolve<WizardSettingsManager>();

        /// <summary>
        /// The setter replaces the data source on the shared manager, so any code that reads
        /// DataSourceManager.DataSource sees the new one.
        /// </summary>
        public ImportDataSource DataSource
        {
            get { return DataSourceManager.DataSource; }
            set { DataSourceManager.DataSource = value; }
        }

        /// <summary>
        /// AreasRefresher calls the station and school refreshers through this manager's Refreshers
        /// property.
        /// </summary>
        public static WizardDataSourceManager DataSourceManager => WizardManagers.GetManager.Resolve<WizardDataSourceManager>();
    }
}
