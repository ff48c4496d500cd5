/*
 * Carries out the planning import step as permanent deletions against the shared ImportDataSource,
 * one method per planning table. Each non-empty method calls Save on the matching data-source
 * member, with type arguments giving the DTO and domain type, and passes in a new
 * delete-permanently executor for that table. ExpertsExams, ParticipantsExamPlacesOnStation,
 * ParticipantsVerbalExamPlacesOnStation and AuditoriumInBunch have empty bodies and touch nothing.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class DeletePermanentlyPlanningAction : IPlanningActions
    {
        /// <summary>
        /// The data source is supplied once at construction, and every method saves through it.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        public DeletePermanentlyPlanningAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public void StationsExams()
        {
            _dataSource.StationsExams.Save<TORNETOR.Client.Dto.StationsExamsDto, RbdStationsExams>
                (new StationsExamsDeletePermanentlyExecute());
        }
        public void StationsExamsProperties()
        {
            _dataSource.StationsExamsProperties.Save<TORNETOR.Client.Dto.StationsExamsPropertiesDto, RbdStationsExamsProperties>
                (new StationsExamsPropertiesDeletePermanentlyExecute());
        }
        public void ExpertsExams()
        {
            // The empty statement leaves this interface member a no-op, so calling it changes
            // nothing for this table.
            ;
        }

        public void StationExamAuditory()
        {
            _dataSource.StationExamAuditory.Save<TORNETOR.Client.Dto.StationExamAuditoryDto, RbdStationExamAuditory>
                (new StationExamAuditoryDeletePermanentlyExecute());
        }

        public void ParticipantsExamsOnStation()
        {
            _dataSource.ParticipantsExamsOnStation.Save<TORNETOR.Client.Dto.ParticipantsExamsOnStationDto, RbdParticipantsExamsOnStation>
                (new ParticipantsExamsOnStationDeletePermanentlyExecute());
        }

        public void ParticipantsExamPlacesOnStation()
        {
            ;
        }

        public void ParticipantsVerbalExamPlacesOnStation()
        {
            ;
        }

        public void StationWorkerOnExam()
        {
            _dataSource.StationWorkerOnExam.Save<TORNETOR.Client.Dto.StationWorkerOnExamDto, RbdStationWorkerOnExam>
                (new StationWorkerOnExamDeletePermanentlyExecute());
        }

        public void AuditoriumBunch()
        {
            // The domain type here is written qualified from the Domain.Stations namespace, unlike
            // the others, which come from the imported RBD.Client.Domain namespace.
            _dataSource.AuditoriumBunch.Save<TORNETOR.Client.Dto.AuditoriumBunchDto, Domain.Stations.OrlAuditoriumBunch>
                (new AuditoriumBunchDeletePermanentlyExecute());
        }

        public void AuditoriumInBunch()
        {
            ;
        }
    }
}
