/*
 * Ten parameterless void steps, one per planning data set. No step hands a result to the next;
 * everything passes through the implementation's state.
 */
using RBD.Client.Helpers;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public interface IPlanningActions
    {
        void StationsExams();
        void StationsExamsProperties();
        void ExpertsExams();
        void StationExamAuditory();
        void ParticipantsExamsOnStation();
        void ParticipantsExamPlacesOnStation();
        void ParticipantsVerbalExamPlacesOnStation();
        void StationWorkerOnExam();
        void AuditoriumBunch();
        void AuditoriumInBunch();
    }
}
