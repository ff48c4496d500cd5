/*
 * Carries out the sbor import step as permanent deletions, with one ISborActions method per table
 * in the shared ImportDataSource. Each non-empty method calls Save on its data-source member and
 * passes a fresh delete-permanently executor written for that table. Most calls give two type
 * arguments, a DTO and a domain type. Schools, Participants, Stations, StationWorkers and Experts
 * also put an import entity type first. Eleven methods have empty bodies, and calling them has no
 * effect.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class DeletePermanentlySborAction : ISborActions
    {
        /// <summary>
        /// Shared by every method. Each method reads only its own member of it, so the methods do
        /// not depend on one another through this class.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        public DeletePermanentlySborAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public void CurrentRegion()
        {
            // The first of the eleven empty members, as are RegionSettings, Governments, Areas and
            // others below. Their tables are left untouched by this action.
            ;
        }

        public void RegionSettings()
        {
            ;
        }

        public void Address()
        {
            // The address table goes through the plain two-type Save, with the Address DTO and the
            // RbdAddress domain type.
            _dataSource.Address.Save<TORNETOR.Client.Dto.AddressDto, RbdAddress>
                (new AddressDeletePermanentlyExecute());
        }

        public void Governments()
        {
            ;
        }

        public void Areas()
        {
            ;
        }

        public void Schools()
        {
            // This Save takes three type arguments: ImportSchoolEntity as the import-side row
            // type, then the DTO and domain type.
            _dataSource.Schools.Save<ImportSchoolEntity, TORNETOR.Client.Dto.SchoolsDto, RbdSchools>
                (new SchoolsDeletePermanentlyExecute());
        }

        public void Participants()
        {
            // Participants use the three-argument form too, with ImportParticipantEntity as the
            // import row type.
            _dataSource.Participants.Save<ImportParticipantEntity, TORNETOR.Client.Dto.ParticipantsDto, RbdParticipants>
                (new ParticipantsDeletePermanentlyExecute());
        }

        public void ParticipantsExams()
        {
            // The participant-linked tables from here down to SchoolParticipants each take their
            // own executor type, and none is shared between tables.
            _dataSource.ParticipantsExams.Save<TORNETOR.Client.Dto.ParticipantsExamsDto, RbdParticipantsExams>
                (new ParticipantsExamsDeletePermanentlyExecute());
        }

        public void ExamPassports()
        {
            _dataSource.ExamPassports.Save<TORNETOR.Client.Dto.ExamPassportDto, RbdExamPassport>
                (new ExamPassportsDeletePermanentlyExecute());
        }

        public void ParticipantProperties()
        {
            _dataSource.ParticipantProperties.Save<TORNETOR.Client.Dto.ParticipantPropertiesDto, RbdParticipantProperties>
                (new ParticipantPropertiesDeletePermanentlyExecute());
        }

        public void ParticipantsExamsHistory()
        {
            ;
        }

        public void ParticipantsSubjects()
        {
            _dataSource.ParticipantsSubjects.Save<TORNETOR.Client.Dto.ParticipantsSubjectDto, RbdParticipantsSubject>
                (new ParticipantsSubjectsDeletePermanentlyExecute());
        }

        public void ParticipantsProfilingSubjects()
        {
            _dataSource.ParticipantsProfilingSubjects.Save<TORNETOR.Client.Dto.ParticipantsProfilingSubjectDto, RbdParticipantsProfilingSubject>
                (new ParticipantsProfilingSubjectsDeletePermanentlyExecute());
        }

        public void SchoolParticipants()
        {
            _dataSource.SchoolParticipants.Save<TORNETOR.Client.Dto.SchoolParticipantDto, RbdSchoolParticipant>
                (new SchoolParticipantsDeletePermanentlyExecute());
        }

        public void PCenters()
        {
            ;
        }

        public void Stations()
        {
            // Stations use the three-argument form with ImportStationEntity, while
            // StationProperties and Auditoriums below use the two-argument form.
            _dataSource.Stations.Save<ImportStationEntity, TORNETOR.Client.Dto.StationsDto, RbdStations>
                (new StationsDeletePermanentlyExecute());
        }

        public void StationProperties()
        {
            _dataSource.StationProperties.Save<TORNETOR.Client.Dto.StationPropertiesDto, RbdStationPropeties>
                (new StationPropertiesDeletePermanentlyExecute());
        }

        public void Auditoriums()
        {
            _dataSource.Auditoriums.Save<TORNETOR.Client.Dto.AuditoriumsDto, RbdAuditoriums>
                (new AuditoriumsDeletePermanentlyExecute());
        }

        public void AuditoriumsSubjects()
        {
            _dataSource.AuditoriumsSubjects.Save<TORNETOR.Client.Dto.AuditoriumsSubjectsDto, RbdAuditoriumsSubjects>
                (new AuditoriumsSubjectsDeletePermanentlyExecute());
        }

        public void Places()
        {
            // The domain type here is RbdcPlaces; the name differs in pattern from the other
            // Rbd-prefixed types and is kept as written.
            _dataSource.Places.Save<TORNETOR.Client.Dto.PlacesDto, RbdcPlaces>
                (new PlacesDeletePermanentlyExecute());
        }

        public void CertificateKeys()
        {
            ;
        }

        public void StationWorkers()
        {
            // The three-argument form with ImportStationWorkerEntity, matching the other
            // entity-level tables.
            _dataSource.StationWorkers.Save<ImportStationWorkerEntity, TORNETOR.Client.Dto.StationWorkersDto, RbdStationWorkers>
                (new StationWorkersDeletePermanentlyExecute());
        }

        public void StationWorkerProperties()
        {
            // The domain type is written qualified from Domain.Certificates, not the imported
            // RBD.Client.Domain namespace.
            _dataSource.StationWorkerProperties.Save<TORNETOR.Client.Dto.StationWorkerPropertyDto, Domain.Certificates.RbdStationWorkerProperties>
                (new StationWorkerPropertiesDeletePermanentlyExecute());
        }

        public void StationWorkersSubjects()
        {
            _dataSource.StationWorkersSubjects.Save<TORNETOR.Client.Dto.StationWorkersSubjectsDto, RbdStationWorkersSubjects>
                (new StationWorkersSubjectsDeletePermanentlyExecute());
        }

        public void StationWorkersAccreditations()
        {
            _dataSource.StationWorkersAccreditations.Save<TORNETOR.Client.Dto.StationWorkersAccreditationDto, RbdStationWorkersAccreditation>
                (new StationWorkersAccreditationsDeletePermanentlyExecute());
        }

        public void Experts()
        {
            // Experts go through the three-argument form, but ExpertsSubjects just below is empty,
            // so expert subjects are not removed by this action.
            _dataSource.Experts.Save<ImportExpertEntity, TORNETOR.Client.Dto.ExpertsDto, RbdExperts>
                (new ExpertsDeletePermanentlyExecute());
        }

        public void ExpertsSubjects()
        {
            ;
        }

        public void StationWorkerOnStation()
        {
            _dataSource.StationWorkerOnStation.Save<TORNETOR.Client.Dto.StationWorkerOnStationDto, RbdStationWorkerOnStation>
                (new StationWorkerOnStationDeletePermanentlyExecute());
        }

        public void CurrentRegionAddress()
        {
            ;
        }

        public void SchoolAddress()
        {
            // SchoolAddress has its own executor, separate from the general Address table above.
            _dataSource.SchoolAddress.Save<TORNETOR.Client.Dto.SchoolAddressDto, RbdSchoolAddress>
                (new SchoolAddressDeletePermanentlyExecute());
        }

        public void ParticipantsExamsOnSchool()
        {
            _dataSource.ParticipantsExamsOnSchool.Save<TORNETOR.Client.Dto.ParticipantsExamsOnSchoolDto, RbdParticipantsExamsOnSchool>
                (new ParticipantsExamsOnSchoolDeletePermanentlyExecute());
        }

        public void CodeRanges()
        {
            ;
        }

        public void ReportJournal()
        {
            ;
        }

        public void ParticipantDocuments()
        {
            _dataSource.ParticipantDocuments.Save<TORNETOR.Client.Dto.ParticipantDocumentsDto, RbdParticipantDocuments>
                (new ParticipantDocumentsDeletePermanentlyExecute());
        }
        public void StationWorkerDocuments()
        {
            // Worker documents follow the same two-argument pattern as ParticipantDocuments, each
            // with its own executor type.
            _dataSource.StationWorkerDocuments.Save<TORNETOR.Client.Dto.StationWorkerDocumentsDto, RbdStationWorkerDocuments>
                (new StationWorkerDocumentsDeletePermanentlyExecute());
        }
    }
}
