/*
 * Writes planning data from an import data source to the database, one collection per method, each
 * through its own Fb executor. The class holds only the data source, so the order in which
 * collections are saved is set by whoever calls the IPlanningActions methods.
 */
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Actions;
using RBD.Client.Services.Import.Executors.SaveDto.FbExecute;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class SavePlanningToDbFbAction:IPlanningActions
    {
        /// <summary>
        /// Shared by all methods; each one saves one of its planning collections.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        public SavePlanningToDbFbAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public void StationsExams()
        {
             // A new executor is created on each call, so no executor state carries over between
             // collections or repeated calls.
             _dataSource.StationsExams.Save(new StationsExamsFbExecute());
        }

        public void StationsExamsProperties()
        {
             _dataSource.StationsExamsProperties.Save(new StationsExamsPropertiesFbExecute());
        }

        public void ExpertsExams()
        {
             _dataSource.ExpertsExams.Save(new ExpertsExamsFbExecute());
        }
        
        public void StationExamAuditory()
        {
             _dataSource.StationExamAuditory.Save(new StationExamAuditoryFbExecute());
        }

        public void ParticipantsExamsOnStation()
        {
             _dataSource.ParticipantsExamsOnStation.Save(new ParticipantsExamsOnStationFbExecute());
        }

        public void ParticipantsExamPlacesOnStation()
        {
             _dataSource.ParticipantsExamPlacesOnStation.Save(new ParticipantsExamPlacesOnStationFbExecute());
        }

        public void ParticipantsVerbalExamPlacesOnStation()
        {
             _dataSource.ParticipantsVerbalExamPlacesOnStation.Save(new ParticipantsVerbalExamPlacesOnStationFbExecute());
        }

        public void StationWorkerOnExam()
        {
             _dataSource.StationWorkerOnExam.Save(new StationWorkerOnExamFbExecute());
        }

        public void AuditoriumBunch()
        {
             // Bunches and the auditoriums in them are saved by two separate methods, and nothing
             // here makes one wait for the other.
             _dataSource.AuditoriumBunch.Save(new AuditoriumBunchFbExecute());
        }

        public void AuditoriumInBunch()
        {
             _dataSource.AuditoriumInBunch.Save(new AuditoriumInBunchFbExecute());
        }
    }
}
