/*
 * Thirty-five parameterless void steps, covering schools, participants, stations, workers and
 * experts together with their properties, subjects, documents and addresses. As in the other
 * action interfaces, nothing goes in or comes out, so all effects stay inside the implementation.
 * Any order between dependent sets is up to the caller.
 */
using RBD.Client.Helpers;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public interface ISborActions
    {
        void CurrentRegion();
        void RegionSettings();
        void Address();
        void Governments();
        void Areas();
        void Schools();
        void Participants();
        void ParticipantsExams();
        void ExamPassports();
        void ParticipantProperties();
        void ParticipantsExamsHistory();
        void ParticipantsSubjects();
        void ParticipantsProfilingSubjects();
        void SchoolParticipants();
        void PCenters();
        void Stations();
        void StationProperties();
        void Auditoriums();
        void AuditoriumsSubjects();
        void Places();
        void CertificateKeys();
        void StationWorkers();
        void StationWorkerProperties();
        void StationWorkersSubjects();
        void StationWorkersAccreditations();
        void Experts();
        void ExpertsSubjects();
        void StationWorkerOnStation();
        void CurrentRegionAddress();
        void SchoolAddress();
        /// <summary>
        /// ParticipantsExamsOnSchool is a separate call from ParticipantsExams, so invoking one
        /// does not cover the other.
        /// </summary>
        void ParticipantsExamsOnSchool();
        void CodeRanges();
        void ReportJournal();
        void ParticipantDocuments();
        void StationWorkerDocuments();
    }
}
