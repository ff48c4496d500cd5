/*
 * Copies the collections of one exported data object into the matching lists of a deserialized
 * import result, converting each item into its import entity as it goes. Every conversion is
 * handed the same Source from the deserialized result, so all rows added through one instance
 * carry that origin. Each interface method handles one kind of data on its own. The class keeps no
 * progress state, so the caller chooses which methods run and in what order, and nothing here
 * clears a target list before appending to it.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Implements ISborActions by filling rather than saving: each method reads from the export
    /// object and writes only into the deserialized data.
    /// </summary>
    public class FillSborData:ISborActions
    {
        /// <summary>
        /// Target of every method: its Data lists receive the converted rows, and its Source is
        /// passed to each conversion.
        /// </summary>
        private readonly DeserializedData _deserialized;
        /// <summary>
        /// Source snapshot, only read by the methods here.
        /// </summary>
        private readonly ExportDataObjectEntity _sbor;

        /// <summary>
        /// Both references are stored as given with no null check, so a null argument surfaces only
        /// when a method first dereferences it.
        /// </summary>
        public FillSborData(DeserializedData deserialized, ExportDataObjectEntity sbor)
        {
            _deserialized = deserialized;
            _sbor = sbor;
        }

        /// <summary>
        /// CurrentRegion is a single object rather than a collection, so it is converted once and
        /// added as one entry with Add instead of AddRange.
        /// </summary>
        public void CurrentRegion()
        {
            // The converted region is tagged with the same Source as every collection below.
            var currentregion = _sbor.CurrentRegion.ToImportEntity(_deserialized.Source);
            _deserialized.Data.CurrentRegions.Add(currentregion);
        }

        /// <summary>
        /// Like the methods below, this converts the whole collection in one call and appends the
        /// results, and nothing here guards against running it twice on the same instance.
        /// </summary>
        public void RegionSettings()
        {
            _deserialized.Data.RegionSettings.AddRange(_sbor.RegionSettings.ToImportEntity(_deserialized.Source));
        }

        public void Address()
        {
            _deserialized.Data.Address.AddRange(_sbor.Address.ToImportEntity(_deserialized.Source));
        }

        public void Governments()
        {
            _deserialized.Data.Governments.AddRange(_sbor.Governments.ToImportEntity(_deserialized.Source));
        }

        public void Areas()
        {
            _deserialized.Data.Areas.AddRange(_sbor.Areas.ToImportEntity(_deserialized.Source));
        }

        public void Schools()
        {
            // Schools, Participants, Stations, StationWorkers and Experts name the DTO type and
            // the import entity type explicitly as type arguments, which fixes the conversion
            // used; the other collections leave these types to inference.
            _deserialized.Data.Schools.AddRange(_sbor.Schools.ToImportEntity<TORNETOR.Client.Dto.SchoolsDto, ImportSchoolEntity>(_deserialized.Source));
        }

        public void Participants()
        {
            _deserialized.Data.Participants.AddRange(_sbor.Participants.ToImportEntity<TORNETOR.Client.Dto.ParticipantsDto, ImportParticipantEntity>(_deserialized.Source));
        }

        public void ParticipantsExams()
        {
            _deserialized.Data.ParticipantsExams.AddRange(_sbor.ParticipantsExams.ToImportEntity(_deserialized.Source));
        }

        public void ExamPassports()
        {
            _deserialized.Data.ExamPassports.AddRange(_sbor.ExamPassports.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantProperties()
        {
            _deserialized.Data.ParticipantProperties.AddRange(_sbor.ParticipantProperties.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsExamsHistory()
        {
            _deserialized.Data.ParticipantsExamsHistory.AddRange(_sbor.ParticipantsExamsHistory.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsSubjects()
        {
            _deserialized.Data.ParticipantsSubjects.AddRange(_sbor.ParticipantsSubjects.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsProfilingSubjects()
        {
            _deserialized.Data.ParticipantsProfilingSubjects.AddRange(_sbor.ParticipantsProfilingSubjects.ToImportEntity(_deserialized.Source));
        }

        public void SchoolParticipants()
        {
            _deserialized.Data.SchoolParticipants.AddRange(_sbor.SchoolParticipants.ToImportEntity(_deserialized.Source));
        }

        public void PCenters()
        {
            _deserialized.Data.PCenters.AddRange(_sbor.PCenters.ToImportEntity(_deserialized.Source));
        }

        public void Stations()
        {
            _deserialized.Data.Stations.AddRange(_sbor.Stations.ToImportEntity<TORNETOR.Client.Dto.StationsDto, ImportStationEntity>(_deserialized.Source));
        }

        public void StationProperties()
        {
            _deserialized.Data.StationProperties.AddRange(_sbor.StationProperties.ToImportEntity(_deserialized.Source));
        }

        public void Auditoriums()
        {
            _deserialized.Data.Auditoriums.AddRange(_sbor.Auditoriums.ToImportEntity(_deserialized.Source));
        }

        public void AuditoriumsSubjects()
        {
            _deserialized.Data.AuditoriumsSubjects.AddRange(_sbor.AuditoriumsSubjects.ToImportEntity(_deserialized.Source));
        }

        public void Places()
        {
            _deserialized.Data.Places.AddRange(_sbor.Places.ToImportEntity(_deserialized.Source));
        }

        public void CertificateKeys()
        {
            _deserialized.Data.CertificateKeys.AddRange(_sbor.CertificateKeys.ToImportEntity(_deserialized.Source));
        }

        public void StationWorkers()
        {
            _deserialized.Data.StationWorkers.AddRange(_sbor.StationWorkers.ToImportEntity<TORNETOR.Client.Dto.StationWorkersDto, ImportStationWorkerEntity>(_deserialized.Source));
        }

        public void StationWorkerProperties()
        {
            _deserialized.Data.StationWorkerProperties.AddRange(_sbor.StationWorkerProperties.ToImportEntity(_deserialized.Source));
        }

        public void StationWorkersSubjects()
        {
            _deserialized.Data.StationWorkersSubjects.AddRange(_sbor.StationWorkersSubjects.ToImportEntity(_deserialized.Source));
        }

        public void StationWorkersAccreditations()
        {
            _deserialized.Data.StationWorkersAccreditations.AddRange(_sbor.StationWorkersAccreditations.ToImportEntity(_deserialized.Source));
        }

        public void Experts()
        {
            _deserialized.Data.Experts.AddRange(_sbor.Experts.ToImportEntity<TORNETOR.Client.Dto.ExpertsDto, ImportExpertEntity>(_deserialized.Source));
        }

        public void ExpertsSubjects()
        {
            _deserialized.Data.ExpertsSubjects.AddRange(_sbor.ExpertsSubjects.ToImportEntity(_deserialized.Source));
        }

        /// <summary>
        /// Each link collection is converted on its own, without checking that the stations or
        /// workers it refers to were filled first.
        /// </summary>
        public void StationWorkerOnStation()
        {
            _deserialized.Data.StationWorkerOnStation.AddRange(_sbor.StationWorkerOnStation.ToImportEntity(_deserialized.Source));
        }

        public void CurrentRegionAddress()
        {
            // Address links for the current region and for schools are separate collections from
            // Address, each appended by its own method.
            _deserialized.Data.CurrentRegionAddress.AddRange(_sbor.CurrentRegionAddress.ToImportEntity(_deserialized.Source));
        }

        public void SchoolAddress()
        {
            _deserialized.Data.SchoolAddress.AddRange(_sbor.SchoolAddress.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsExamsOnSchool()
        {
            _deserialized.Data.ParticipantsExamsOnSchool.AddRange(_sbor.ParticipantsExamsOnSchool.ToImportEntity(_deserialized.Source));
        }

        public void CodeRanges()
        {
            _deserialized.Data.CodeRanges.AddRange(_sbor.CodeRanges.ToImportEntity(_deserialized.Source));
        }

        public void ReportJournal()
        {
        }

        public void ParticipantDocuments()
        {
            // Participant and station worker documents are filled by separate methods, each
            // converting only its own list.
            _deserialized.Data.ParticipantDocuments.AddRange(_sbor.ParticipantDocuments.ToImportEntity(_deserialized.Source));
        }

        public void StationWorkerDocuments()
        {
            _deserialized.Data.StationWorkerDocuments.AddRange(_sbor.StationWorkerDocuments.ToImportEntity(_deserialized.Source));
        }
    }
}
