/*
 * Builds a de-duplicated copy of an import data source. Each method fills one collection of the
 * destination with the source's matching collection after it has been run through
 * ExcludeDuplicatesByHash, and the whole source is passed along as the argument. The methods share
 * only the two references set in the constructor, and each one touches a single property, so in
 * this class they can run in any order and in any subset. The class implements ISborActions, so a
 * caller that walks that interface makes one call per collection. CurrentRegion is the only member
 * that copies nothing.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class ExcludeDuplicatesSborAction : ISborActions
    {
        /// <summary>
        /// Receives the filtered collections. Each method overwrites one of its properties rather
        /// than adding to it, so whatever that property held before the call is replaced.
        /// </summary>
        private readonly ImportDataSource _destination;
        /// <summary>
        /// Read only. It supplies both the collection being filtered and the argument handed to
        /// ExcludeDuplicatesByHash, so the filter can see the rest of the same source.
        /// </summary>
        private readonly ImportDataSource _source;

        public ExcludeDuplicatesSborAction(ImportDataSource destination, ImportDataSource source)
        {
            _destination = destination;
            _source = source;
        }

        /// <summary>
        /// Left empty, so the destination's CurrentRegion keeps whatever value it already had and
        /// no filtered copy of it is made.
        /// </summary>
        public void CurrentRegion()
        {
        }

        public void RegionSettings()
        {
            // Every method below repeats this pattern: take the source property, call
            // ExcludeDuplicatesByHash with the full source, and assign the result to the
            // destination property of the same name. If destination and source are the same
            // object, the property is replaced by its own filtered result.
            _destination.RegionSettings = _source.RegionSettings.ExcludeDuplicatesByHash(_source);
        }

        public void Address()
        {
            _destination.Address = _source.Address.ExcludeDuplicatesByHash(_source);
        }

        public void Governments()
        {
            _destination.Governments = _source.Governments.ExcludeDuplicatesByHash(_source);
        }

        public void Areas()
        {
            _destination.Areas = _source.Areas.ExcludeDuplicatesByHash(_source);
        }

        public void Schools()
        {
            _destination.Schools = _source.Schools.ExcludeDuplicatesByHash(_source);
        }

        public void Participants()
        {
            _destination.Participants = _source.Participants.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantsExams()
        {
            _destination.ParticipantsExams = _source.ParticipantsExams.ExcludeDuplicatesByHash(_source);
        }

        public void ExamPassports()
        {
            _destination.ExamPassports = _source.ExamPassports.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantProperties()
        {
            _destination.ParticipantProperties = _source.ParticipantProperties.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantsExamsHistory()
        {
            _destination.ParticipantsExamsHistory = _source.ParticipantsExamsHistory.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantsSubjects()
        {
            _destination.ParticipantsSubjects = _source.ParticipantsSubjects.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantsProfilingSubjects()
        {
            // Same step as the others, split across two lines only for length.
            _destination.ParticipantsProfilingSubjects =
                _source.ParticipantsProfilingSubjects.ExcludeDuplicatesByHash(_source);
        }

        public void SchoolParticipants()
        {
            _destination.SchoolParticipants = _source.SchoolParticipants.ExcludeDuplicatesByHash(_source);
        }

        public void PCenters()
        {
            _destination.PCenters = _source.PCenters.ExcludeDuplicatesByHash(_source);
        }

        public void Stations()
        {
            _destination.Stations = _source.Stations.ExcludeDuplicatesByHash(_source);
        }

        public void StationProperties()
        {
            _destination.StationProperties = _source.StationProperties.ExcludeDuplicatesByHash(_source);
        }

        public void Auditoriums()
        {
            _destination.Auditoriums = _source.Auditoriums.ExcludeDuplicatesByHash(_source);
        }

        public void AuditoriumsSubjects()
        {
            _destination.AuditoriumsSubjects = _source.AuditoriumsSubjects.ExcludeDuplicatesByHash(_source);
        }

        public void Places()
        {
            _destination.Places = _source.Places.ExcludeDuplicatesByHash(_source);
        }

        public void CertificateKeys()
        {
            _destination.CertificateKeys = _source.CertificateKeys.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkers()
        {
            _destination.StationWorkers = _source.StationWorkers.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkerProperties()
        {
            _destination.StationWorkerProperties = _source.StationWorkerProperties.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkersSubjects()
        {
            _destination.StationWorkersSubjects = _source.StationWorkersSubjects.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkersAccreditations()
        {
            // As with the others, the result replaces the destination's accreditations outright
            // and is not merged with what was there.
            _destination.StationWorkersAccreditations =
                _source.StationWorkersAccreditations.ExcludeDuplicatesByHash(_source);
        }

        public void Experts()
        {
            _destination.Experts = _source.Experts.ExcludeDuplicatesByHash(_source);
        }

        public void ExpertsSubjects()
        {
            _destination.ExpertsSubjects = _source.ExpertsSubjects.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkerOnStation()
        {
            _destination.StationWorkerOnStation = _source.StationWorkerOnStation.ExcludeDuplicatesByHash(_source);
        }

        public void CurrentRegionAddress()
        {
            _destination.CurrentRegionAddress = _source.CurrentRegionAddress.ExcludeDuplicatesByHash(_source);
        }

        public void SchoolAddress()
        {
            _destination.SchoolAddress = _source.SchoolAddress.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantsExamsOnSchool()
        {
            _destination.ParticipantsExamsOnSchool = _source.ParticipantsExamsOnSchool.ExcludeDuplicatesByHash(_source);
        }

        public void CodeRanges()
        {
            _destination.CodeRanges = _source.CodeRanges.ExcludeDuplicatesByHash(_source);
        }

        public void ReportJournal()
        {
            _destination.ReportJournal = _source.ReportJournal.ExcludeDuplicatesByHash(_source);
        }

        public void ParticipantDocuments()
        {
            _destination.ParticipantDocuments = _source.ParticipantDocuments.ExcludeDuplicatesByHash(_source);
        }

        public void StationWorkerDocuments()
        {
            // Last collection handled here; any collection added to ISborActions needs its own
            // method of this same shape in this class.
            _destination.StationWorkerDocuments = _source.StationWorkerDocuments.ExcludeDuplicatesByHash(_source);
        }
    }
}
