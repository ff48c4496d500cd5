/*
 * Converts the planning sections of an exported data object into import entities and appends them
 * to the matching lists of a deserialized data holder. Both objects are supplied at construction
 * and kept for the life of the instance. Each method handles one section on its own and passes the
 * holder's Source to the conversion. The shown code imposes no order on the calls.
 */
using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Every method writes only into _deserialized.Data. AddRange appends, so calling a method
    /// twice adds that section's converted records a second time.
    /// </summary>
    public class FillPlanningData : IPlanningActions
    {
        private readonly DeserializedData _deserialized;
        private readonly PlanningExportDataObjectEntity _planning;

        /// <summary>
        /// Neither argument is checked here, so a null holder or export object fails only when a
        /// method first dereferences it.
        /// </summary>
        public FillPlanningData(DeserializedData deserialized, PlanningExportDataObjectEntity planning)
        {
            _deserialized = deserialized;
            _planning = planning;
        }

        public void StationsExams()
        {
            // Existing entries are kept. For example, two station-exam rows in the export plus
            // three already in the target list give five after this call.
            _deserialized.Data.StationsExams.AddRange(_planning.StationsExams.ToImportEntity(_deserialized.Source));
        }

        public void StationsExamsProperties()
        {
            _deserialized.Data.StationsExamsProperties.AddRange(_planning.StationsExamsProperties.ToImportEntity(_deserialized.Source));
        }

        public void ExpertsExams()
        {
            _deserialized.Data.ExpertsExams.AddRange(_planning.ExpertsExams.ToImportEntity(_deserialized.Source));
        }

        public void StationExamAuditory()
        {
            _deserialized.Data.StationExamAuditory.AddRange(_planning.StationExamAuditory.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsExamsOnStation()
        {
            _deserialized.Data.ParticipantsExamsOnStation.AddRange(_planning.ParticipantsExamsOnStation.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsExamPlacesOnStation()
        {
            _deserialized.Data.ParticipantsExamPlacesOnStation.AddRange(_planning.ParticipantsExamPlacesOnStation.ToImportEntity(_deserialized.Source));
        }

        public void ParticipantsVerbalExamPlacesOnStation()
        {
            _deserialized.Data.ParticipantsVerbalExamPlacesOnStation.AddRange(_planning.ParticipantsVerbalExamPlacesOnStation.ToImportEntity(_deserialized.Source));
        }

        public void StationWorkerOnExam()
        {
            _deserialized.Data.StationWorkerOnExam.AddRange(_planning.StationWorkerOnExam.ToImportEntity(_deserialized.Source));
        }

        public void AuditoriumBunch()
        {
            _deserialized.Data.AuditoriumBunch.AddRange(_planning.AuditoriumBunch.ToImportEntity(_deserialized.Source));
        }

        public void AuditoriumInBunch()
        {
            _deserialized.Data.AuditoriumInBunch.AddRange(_planning.AuditoriumInBunch.ToImportEntity(_deserialized.Source));
        }
    }
}
