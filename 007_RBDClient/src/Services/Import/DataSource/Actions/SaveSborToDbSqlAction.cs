/*
 * Implements the ISborActions set by saving each imported collection held in one ImportDataSource.
 * Every method reads a single collection property from that shared source and calls its Save with
 * a DTO type, an Rbd domain type and a newly created executor for that collection. The methods
 * keep no state of their own and do not call one another. The order they run in is therefore set
 * by whoever invokes them, for example through the ExecuteAll extension on ISborActions.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Domain.Reporting;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// There is one public method per collection, named after the ImportDataSource property it
    /// reads; a new ISborActions member needs a method here of the same shape.
    /// </summary>
    public class SaveSborToDbSqlAction: ISborActions
    {
        /// <summary>
        /// Every action reads from this source; it is set once in the constructor and never
        /// replaced, so all calls save from the same loaded import.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        /// <summary>
        /// The source is stored without a check; if it is null, construction succeeds and the first
        /// action call fails with a NullReferenceException.
        /// </summary>
        public SaveSborToDbSqlAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        /// <summary>
        /// Each call creates its own executor instance, and this class holds nothing else that
        /// could carry state between runs of an action.
        /// </summary>
        public void CurrentRegion()
        {
             _dataSource.CurrentRegions.Save<CurrentRegionDto, RbdCurrentRegion>(new CurrentRegionExecute());
        }

        public void RegionSettings()
        {
            _dataSource.RegionSettings.Save<RegionSettingsDto, RbdRegionSettings>(new RegionSettingsExecute());
        }

        public void Address()
        {
            _dataSource.Address.Save<AddressDto, RbdAddress>(new AddressSqlExecute());
        }

        public void Governments()
        {
            _dataSource.Governments.Save<GovernmentsDto, RbdGovernments>(new GovernmentsSqlExecute());
        }

        public void Areas()
        {
            _dataSource.Areas.Save<AreasDto, RbdAreas>(new AreasSqlExecute());
        }

        public void Schools()
        {
            // Schools uses the Save form with three type arguments, whose first is an Import
            // entity type. Only Schools, Participants, Stations, StationWorkers and Experts use
            // this form; every other collection passes just a DTO type and an Rbd type.
            _dataSource.Schools.Save<ImportSchoolEntity, SchoolsDto, RbdSchools>(new SchoolsSqlExecute());
        }

        public void Participants()
        {
            _dataSource.Participants.Save<ImportParticipantEntity, ParticipantsDto, RbdParticipants>(new ParticipantsSqlExecute());
        }

        public void ParticipantsExams()
        {
            _dataSource.ParticipantsExams.Save<ParticipantsExamsDto, RbdParticipantsExams>(new ParticipantsExamsSqlExecute());
        }

        public void ExamPassports()
        {
            _dataSource.ExamPassports.Save<ExamPassportDto, RbdExamPassport>(new ExamPassportsSqlExecute());
        }

        public void ParticipantProperties()
        {
            _dataSource.ParticipantProperties.Save<ParticipantPropertiesDto, RbdParticipantProperties>(new ParticipantPropertiesSqlExecute());
        }

        public void ParticipantsExamsHistory()
        {
             // ParticipantsExamsHistory, like CurrentRegion, RegionSettings, CertificateKeys,
             // CurrentRegionAddress and CodeRanges, is given an executor whose name lacks the Sql
             // suffix; check which executor a line uses before copying it for a new collection.
             _dataSource.ParticipantsExamsHistory.Save<ParticipantsExamsHistoryDto, RbdParticipantsExamsHistory>(new ParticipantsExamsHistoryExecute());
        }

        public void ParticipantsSubjects()
        {
             _dataSource.ParticipantsSubjects.Save<ParticipantsSubjectDto, RbdParticipantsSubject>(new ParticipantsSubjectsSqlExecute());
        }

        public void ParticipantsProfilingSubjects()
        {
           _dataSource.ParticipantsProfilingSubjects.Save<ParticipantsProfilingSubjectDto, RbdParticipantsProfilingSubject>(new ParticipantsProfilingSubjectsSqlExecute());
        }

        public void SchoolParticipants()
        {
            _dataSource.SchoolParticipants.Save<SchoolParticipantDto, RbdSchoolParticipant>(new SchoolParticipantsSqlExecute());
        }

        public void PCenters()
        {
            _dataSource.PCenters.Save<PCentersDto, RbdPCenters>(new PCentersSqlExecute());
        }

        public void Stations()
        {
            _dataSource.Stations.Save<ImportStationEntity, StationsDto, RbdStations>(new StationsSqlExecute());
        }

        public void StationProperties()
        {
            _dataSource.StationProperties.Save<StationPropertiesDto, RbdStationPropeties>(new StationPropertiesSqlExecute());
        }

        public void Auditoriums()
        {
            _dataSource.Auditoriums.Save<AuditoriumsDto, RbdAuditoriums>(new AuditoriumsSqlExecute());
        }

        public void AuditoriumsSubjects()
        {
            _dataSource.AuditoriumsSubjects.Save<AuditoriumsSubjectsDto, RbdAuditoriumsSubjects>(new AuditoriumsSubjectsSqlExecute());
        }

        public void Places()
        {
            _dataSource.Places.Save<PlacesDto, RbdcPlaces>(new PlacesSqlExecute());
        }

        public void CertificateKeys()
        {
            _dataSource.CertificateKeys.Save<CertificateKeysDto, RbdCertificateKeys>(new CertificateKeysExecute());
        }

        public void StationWorkers()
        {
             // StationWorkers has its own method, separate from the StationWorker property,
             // subject, accreditation, on-station and document methods; each reads its own
             // collection, so within this class none of them depends on another having run first.
             _dataSource.StationWorkers.Save<ImportStationWorkerEntity, StationWorkersDto, RbdStationWorkers>(new StationWorkersSqlExecute());
        }

        public void StationWorkerProperties()
        {
            _dataSource.StationWorkerProperties.Save<StationWorkerPropertyDto, RbdStationWorkerProperties>(new StationWorkerPropertiesSqlExecute());
        }

        public void StationWorkersSubjects()
        {
             _dataSource.StationWorkersSubjects.Save<StationWorkersSubjectsDto, RbdStationWorkersSubjects>(new StationWorkersSubjectsSqlExecute());
        }

        public void StationWorkersAccreditations()
        {
             _dataSource.StationWorkersAccreditations.Save<StationWorkersAccreditationDto, RbdStationWorkersAccreditation>(new StationWorkersAccreditationsSqlExecute());
        }

        public void Experts()
        {
            _dataSource.Experts.Save<ImportExpertEntity, ExpertsDto, RbdExperts>(new ExpertsSqlExecute());
        }

        public void ExpertsSubjects()
        {
            _dataSource.ExpertsSubjects.Save<ExpertsSubjectsDto, RbdExpertsSubjects>(new ExpertsSubjectsSqlExecute());
        }

        public void StationWorkerOnStation()
        {
            _dataSource.StationWorkerOnStation.Save<StationWorkerOnStationDto, RbdStationWorkerOnStation>(new StationWorkerOnStationSqlExecute());
        }
        public void CurrentRegionAddress()
        {
            _dataSource.CurrentRegionAddress.Save<CurrentRegionAddressDto, RbdCurrentRegionAddress>(new CurrentRegionAddressExecute());
        }

        public void SchoolAddress()
        {
            _dataSource.SchoolAddress.Save<SchoolAddressDto, RbdSchoolAddress>(new SchoolAddressSqlExecute());
        }

        public void ParticipantsExamsOnSchool()
        {
            _dataSource.ParticipantsExamsOnSchool.Save<ParticipantsExamsOnSchoolDto, RbdParticipantsExamsOnSchool>(new ParticipantsExamsOnSchoolSqlExecute());
        }

        public void CodeRanges()
        {
            _dataSource.CodeRanges.Save<CodeRangesDto, RbdCodeRanges>(new CodeRangesExecute());
        }

        public void ReportJournal()
        {
            _dataSource.ReportJournal.Save<ReportJournalDto, RbdReportJournal>(new ReportJournalSqlExecute());
        }

        public void ParticipantDocuments()
        {
            _dataSource.ParticipantDocuments.Save<ParticipantDocumentsDto, RbdParticipantDocuments>(new ParticipantDocumentsSqlExecute());
        }

        /// <summary>
        /// Last of the actions; like the others it returns nothing and catches nothing, so any
        /// exception from Save or the executor reaches the caller directly.
        /// </summary>
        public void StationWorkerDocuments()
        {
            _dataSource.StationWorkerDocuments.Save<StationWorkerDocumentsDto, RbdStationWorkerDocuments>(new StationWorkerDocumentsSqlExecute());
        }
    }
}
