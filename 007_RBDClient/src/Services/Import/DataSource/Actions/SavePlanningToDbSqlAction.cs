/*
 * Implements the planning import actions by calling Save on each collection of the shared import
 * data source, passing a new SQL executor built for that collection. Each method handles one
 * collection and does nothing else. The class enforces no order between the calls, so any order
 * the data needs is left to the caller.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Executors.SaveDto.ExecuteBase;
using RBD.Client.Services.Import.Executors.SaveDto.SqlExecute;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Сохранение в БД данных из источника данных, запись SQL командами.
    /// </summary>
    public class SavePlanningToDbSqlAction : IPlanningActions
    {
        /// <summary>
        /// Set once in the constructor and never replaced; every action reads its collection from
        /// it.
        /// </summary>
        private readonly ImportDataSource _dataSource;

        /// <summary>
        /// The argument is stored without a null check, so a null source fails only when an action
        /// first runs.
        /// </summary>
        public SavePlanningToDbSqlAction(ImportDataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public void StationsExams()
        {
            // A new executor is created on every call, so no executor state carries over between
            // calls.
            _dataSource.StationsExams.Save(new StationsExamsSqlExecute());
        }

        public void StationsExamsProperties()
        {
            _dataSource.StationsExamsProperties.Save(new StationsExamsPropertiesSqlExecute());
        }

        public void ExpertsExams()
        {
            _dataSource.ExpertsExams.Save(new ExpertsExamsSqlExecute());
        }

        public void StationExamAuditory()
        {
            _dataSource.StationExamAuditory.Save(new StationExamAuditorySqlExecute());
        }

        public void ParticipantsExamsOnStation()
        {
            _dataSource.ParticipantsExamsOnStation.Save(new ParticipantsExamsOnStationSqlExecute());
        }

        public void ParticipantsExamPlacesOnStation()
        {
            _dataSource.ParticipantsExamPlacesOnStation.Save(new ParticipantsExamPlacesOnStationSqlExecute());
        }

        public void ParticipantsVerbalExamPlacesOnStation()
        {
            // Verbal exam places are saved through their own executor, not the one used for
            // ordinary places.
            _dataSource.ParticipantsVerbalExamPlacesOnStation.Save(new ParticipantsVerbalExamPlacesOnStationSqlExecute());
        }

        public void StationWorkerOnExam()
        {
            _dataSource.StationWorkerOnExam.Save(new StationWorkerOnExamSqlExecute());
        }

        public void AuditoriumBunch()
        {
            _dataSource.AuditoriumBunch.Save(new AuditoriumBunchSqlExecute());
        }

        public void AuditoriumInBunch()
        {
            _dataSource.AuditoriumInBunch.Save(new AuditoriumInBunchSqlExecute());
        }
    }
}
