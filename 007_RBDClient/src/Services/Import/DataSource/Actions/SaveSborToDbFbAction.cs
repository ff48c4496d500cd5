/*
 * Writes each collection held by one ImportDataSource to the database by pairing it with an
 * executor object. Every action method except the empty ReportJournal reads one property of the
 * shared data source and passes a freshly constructed executor to that property's Save. Most
 * collections get an executor from the FbExecute namespace. A few get executors without the Fb
 * suffix: current region, region settings, exam history, certificate keys, current region address
 * and code ranges. The class keeps no state besides the data source reference and imposes no order
 * on the calls.
 */
using TORNETOR.Client.Dto;
using NHibernate.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Certificates;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.SaveDto;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using RBD.Client.Services.Import.Executors.SaveDto.FbExecute;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Each ISborActions method maps to one imported collection, so a caller chooses what is
    /// persisted by choosing which methods to invoke.
    /// </summary>
    public class SaveSborToDbFbAction : ISborActions
    {
        /// <summary>
        /// This is the only field. It is assigned once in the constructor, so every call reads
        /// collections from the same loaded import.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        /// <summary>
        /// The argument is stored without a null check, so a null data source only fails when an
        /// action method first dereferences it.
        /// </summary>
        public SaveSborToDbFbAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public void CurrentRegion()
        {
            // A new executor is built on every call, so no executor state carries over between
            // repeated calls or between collections.
            _dataSource.CurrentRegions.Save(new CurrentRegionExecute());
        }

        public void RegionSettings()
        {
            _dataSource.RegionSettings.Save(new RegionSettingsExecute());
        }

        public void Address()
        {
            _dataSource.Address.Save(new AddressFbExecute());
        }

        public void Governments()
        {
            _dataSource.Governments.Save(new GovernmentsFbExecute());
        }

        public void Areas()
        {
            _dataSource.Areas.Save(new AreasFbExecute());
        }

        public void Schools()
        {
            _dataSource.Schools.Save(new SchoolsFbExecute());
        }

        public void Participants()
        {
            // Participants and the participant-related collections below are separate Save calls,
            // each with its own executor, so persisting one does not persist the others.
            _dataSource.Participants.Save(new ParticipantsFbExecute());
        }

        public void ParticipantsExams()
        {
            _dataSource.ParticipantsExams.Save(new ParticipantsExamsFbExecute());
        }

        public void ExamPassports()
        {
            _dataSource.ExamPassports.Save(new ExamPassportsFbExecute());
        }

        public void ParticipantProperties()
        {
            _dataSource.ParticipantProperties.Save(new ParticipantPropertiesFbExecute());
        }

        public void ParticipantsExamsHistory()
        {
            // Exam history is paired with a non-Fb executor, unlike the other participant
            // collections around it.
            _dataSource.ParticipantsExamsHistory.Save(new ParticipantsExamsHistoryExecute());
        }

        public void ParticipantsSubjects()
        {
            _dataSource.ParticipantsSubjects.Save(new ParticipantsSubjectsFbExecute());
        }

        public void ParticipantsProfilingSubjects()
        {
            _dataSource.ParticipantsProfilingSubjects.Save(new ParticipantsProfilingSubjectsFbExecute());
        }

        public void SchoolParticipants()
        {
            _dataSource.SchoolParticipants.Save(new SchoolParticipantsFbExecute());
        }

        public void PCenters()
        {
            _dataSource.PCenters.Save(new PCentersFbExecute());
        }

        public void Stations()
        {
            _dataSource.Stations.Save(new StationsFbExecute());
        }

        public void StationProperties()
        {
            _dataSource.StationProperties.Save(new StationPropertiesFbExecute());
        }

        public void Auditoriums()
        {
            _dataSource.Auditoriums.Save(new AuditoriumsFbExecute());
        }

        public void AuditoriumsSubjects()
        {
            _dataSource.AuditoriumsSubjects.Save(new AuditoriumsSubjectsFbExecute());
        }

        public void Places()
        {
            _dataSource.Places.Save(new PlacesFbExecute());
        }

        public void CertificateKeys()
        {
            // Certificate keys also use a non-Fb executor, from the shared executor namespace
            // rather than FbExecute.
            _dataSource.CertificateKeys.Save(new CertificateKeysExecute());
        }

        public void StationWorkers()
        {
            _dataSource.StationWorkers.Save(new StationWorkersFbExecute());
        }

        public void StationWorkerProperties()
        {
            _dataSource.StationWorkerProperties.Save(new StationWorkerPropertiesFbExecute());
        }

        public void StationWorkersSubjects()
        {
            _dataSource.StationWorkersSubjects.Save(new StationWorkersSubjectsFbExecute());
        }

        public void StationWorkersAccreditations()
        {
            _dataSource.StationWorkersAccreditations.Save(new StationWorkersAccreditationsFbExecute());
        }

        public void Experts()
        {
            _dataSource.Experts.Save(new ExpertsFbExecute());
        }

        public void ExpertsSubjects()
        {
            _dataSource.ExpertsSubjects.Save(new ExpertsSubjectsFbExecute());
        }

        public void StationWorkerOnStation()
        {
            _dataSource.StationWorkerOnStation.Save(new StationWorkerOnStationFbExecute());
        }

        public void CurrentRegionAddress()
        {
            // The region address uses the non-Fb CurrentRegionAddressExecute, while the school
            // address below uses an Fb executor.
            _dataSource.CurrentRegionAddress.Save(new CurrentRegionAddressExecute());
        }

        public void SchoolAddress()
        {
            _dataSource.SchoolAddress.Save(new SchoolAddressFbExecute());
        }

        public void ParticipantsExamsOnSchool()
        {
            _dataSource.ParticipantsExamsOnSchool.Save(new ParticipantsExamsOnSchoolFbExecute());
        }

        public void CodeRanges()
        {
            // Code ranges are saved through a non-Fb executor.
            _dataSource.CodeRanges.Save(new CodeRangesExecute());
        }

        public void ReportJournal()
        {
        }

        public void ParticipantDocuments()
        {
            // Documents are saved separately from their owners, so calling this does not save
            // Participants itself.
            _dataSource.ParticipantDocuments.Save(new ParticipantDocumentsFbExecute());
        }

        public void StationWorkerDocuments()
        {
            // Worker documents follow the same pattern and are separate from the StationWorkers
            // save.
            _dataSource.StationWorkerDocuments.Save(new StationWorkerDocumentsFbExecute());
        }
    }
}
